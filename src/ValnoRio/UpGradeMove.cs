/*
 * Slides one task row's first child up into place. SetPos stores the speed and drops the child by
 * the given distance. Handle lets Update move it up each frame; once it passes y 0 it snaps to
 * zero, stops, and calls Handle on its MoveTest so the next row starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ValnoRio
{
    public class UpGradeMove : MonoBehaviour
    {
        int id;
        GameObject moveGo;
        float speed = 2000;
        float speed222 = 100;
        private bool IsMove = false;
        private void Awake()
        {
            moveGo = transform.GetChild(0).gameObject;
        }
        MoveTest moveTest;

        public void UpMove(int id,MoveTest moveTest)
        {
            this.id = id;
            this.moveTest = moveTest;
        }
        public void SetPos(float pos,float speed)
        {
            this.speed = speed;
            speed222 = pos;
            moveGo.transform.localPosition = new Vector3(0,- speed222);
        }
        public void Handle()
        {
            IsMove = true;
        }
        private void Update()
        {
            if (!IsMove)
                return;
            moveGo.transform.localPosition += new Vector3(0, Time.deltaTime * speed);
            // Overshoot is clamped: at 1300 a second and 20 ms a frame the step is 26, so a y of
            // -10 becomes 16 and is then reset to 0.
            if (moveGo.transform.localPosition.y > 0)
            {
                moveGo.transform.localPosition = Vector3.zero;
                moveTest.Handle();
                IsMove = false;
            }
        }
    }
}
