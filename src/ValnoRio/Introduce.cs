/*
 * Wires an info popup on Start: openBtn shows panel and close hides it, while each audioBtn click
 * flips whether audioIma is active. baseInro, advanceIntro, panel1 and panel2 get no listeners
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace ValnoRio
{
    public class Introduce : MonoBehaviour
    {
        public Button close;
        public Button baseInro;
        public Button advanceIntro;
        public GameObject panel;
        public GameObject panel1;
        public GameObject panel2;
        public Button openBtn;
        public Button audioBtn;
        public Image audioIma;
        private void Start()
        {
            close.onClick.AddListener(() => { panel.SetActive(false); });
            openBtn.onClick.AddListener(()=> { panel.SetActive(true); });
            audioBtn.onClick.AddListener(()=> { audioIma.gameObject.SetActive(!audioIma.gameObject.activeSelf); });        }
    }
}
