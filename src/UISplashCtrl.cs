/*
 * Holds the progress slider that UISplashPanel drives.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISplashCtrl : UIControl
{
    public Slider slider;
}
