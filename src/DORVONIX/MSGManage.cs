/*
 * Shows short floating messages. show and show2 each clone a prefab under parentTra, set its child
 * Text, move it up one unit over a second with iTween and destroy it after one second. They differ
 * only in the prefab they use and in show also printing to the console. The returned Text belongs
 * to that short-lived object and is gone a second later.
 */
using UnityEngine;
using UnityEngine.UI;
namespace DORVONIX
{
    public class MSGManage : MonoBehaviour {

        public GameObject preMSG;
        public GameObject preMSG2;
        public GameObject bagItem_pre;
        public Transform parentTra;
        void Start () {}

        void Update () {}

        public Text show(string content)
        {
            print(content);
            GameObject gObject = GameObject.Instantiate(this.preMSG);
            // The clone is placed at world z 1 before parenting, and SetParent keeps its world
            // position by default. localScale is reset afterwards so the parent's scale does not
            // carry over.
            gObject.transform.position = new Vector3(0,0,1);
            gObject.transform.SetParent(this.parentTra);
            gObject.transform.localScale = new Vector3(1,1,1);


            Text text = gObject.GetComponentInChildren<Text>();
            text.text = content;
            text.color = Color.white;

            // The target y is read before the tween starts, so it is one unit above the start in
            // world space.
            iTween.MoveTo(gObject,iTween.Hash(
                "y",gObject.transform.position.y + 1,
                "time",1.0f
                ));
            StartCoroutine(
                SetTimeOut.CallWithDelay(
                    1.0f,
                    ()=>{
                        GameObject.DestroyImmediate(gObject);
                    }
                )
            );
            return gObject.GetComponentInChildren<Text>();
            
        }

        public Text show2(string content)
        {
            GameObject gObject = GameObject.Instantiate(this.preMSG2);
            gObject.transform.position = new Vector3(0,0,1);
            gObject.transform.SetParent(this.parentTra);
            gObject.transform.localScale = new Vector3(1,1,1);


            Text text = gObject.GetComponentInChildren<Text>();
            text.text = content;
            text.color = Color.white;

            iTween.MoveTo(gObject,iTween.Hash(
                "y",gObject.transform.position.y + 1,
                "time",1.0f
            ));

            StartCoroutine(
                SetTimeOut.CallWithDelay(
                    1.0f,
                    ()=>{
                        GameObject.DestroyImmediate(gObject);
                    }
                )
            );
            
            return gObject.GetComponentInChildren<Text>();
        }

        public void destroyGameObject(GameObject gameObject)
        {
            GameObject.DestroyImmediate(gameObject);
        }

        /// <summary>
        /// Moves this manager's own RectTransform up by speed units, not any message.
        /// </summary>
        public void moveUP(float speed)
        {
            this.GetComponent<RectTransform>().Translate(Vector3.up*speed);
        }
        
    }
}
