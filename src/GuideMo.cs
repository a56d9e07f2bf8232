/*
 * Moves the start-game button found by path under this step and places the Three/Image pointer on
 * it. Next hides the step and the button, shows the next step and brings the grandparent to the
 * front.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideMo : MonoBehaviour
{
    
    GameObject game;

    public string path = "Canvas/MainPanel/StartGame/StartGame_Button";
   
    public GameObject nextGma;

    void Start()
    {
     
        game = GameObject.Find(path);
        game.transform.SetParent(transform);
      
        transform.Find("Three/Image").gameObject.transform.position= game.transform.position;
     

    }

    void Next() {
        gameObject.SetActive(false);
        game.SetActive(false);
        nextGma.SetActive(true);
        // The last sibling draws on top of the other children under the same parent.
        transform.parent.parent.SetAsLastSibling();

    }
}
