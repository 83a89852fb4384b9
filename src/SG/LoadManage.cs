/*
 * Shows loading progress while scene index 1 loads in the background, holding activation until the
 * displayed percentage reaches 100. num is both the percent label and the ProessBar value, and it
 * is read back from the label's digits.
 */
using UnityEngine;
using System.Collections;
using DORVONIX;
using UnityEngine.UI;

namespace SG
{
    public class LoadManage : MonoBehaviour
    {
        public Text loadState_txt;
        public Text num_txt;
        public ProessBar proessBar;
        public int num {
            get {
                return int.Parse(Util.get(num_txt.text, "\\d+", 0));
            }
            set {
                num_txt.text = string.Format("{0}%", value);
                proessBar.current = value;

            }
        }

        void Start()
        {
            startLoad();
        }
        AsyncOperation op;

        int currentNUM;
        public void startLoad() {
            StartCoroutine(loadScene(1));
        }

        public IEnumerator loadScene(int scene)
        {
            op = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(scene);
            // With activation held, Unity stops progress at 0.9, so the loop below ends there.
            op.allowSceneActivation = false;

            while (op.progress < 0.9f)
            {
                currentNUM = (int)(op.progress * 100);
                // The displayed num climbs one per frame toward the real progress: at 0.45 it
                // counts up to 45.
                while (num < currentNUM)
                {
                    yield return new WaitForEndOfFrame();
                    num++;
                }
                yield return null;
            }
            currentNUM = 100;
            while (num < currentNUM)
            {
                num++;
                yield return new WaitForEndOfFrame();
            }
            op.allowSceneActivation = true;


        }

        void Update()
        {
        }
    }

}
