/*
 * Empty component handed to SubPanel constructors as their control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UISubControl : MonoBehaviour
{
   
}
