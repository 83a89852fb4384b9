/*
 * Plays a sprite list on an Image by stepping frame from Update, counting Update calls rather than
 * seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DORVONIX {
    public class UIAnamtion : MonoBehaviour {
        public List<Sprite> sprites;
        public int frameRate = 20;

        Image image;
        private int currentTime = 0;
        public bool isloop;
        public int frame{
            get{
return sprites.IndexOf(image.sprite);
            }
            set{
                // Wraps with modulo; reaching the last sprite hides the GameObject unless isloop
                // is set, which also stops Update.
                value %= sprites.Count;
                image.sprite = sprites[value];
                if (value == sprites.Count-1)
                    gameObject.SetActive(isloop);
            }
        }
        // Start is called before the first frame update
        void Start() {
            image = GetComponent<Image>();
        }

        // Update is called once per frame
        void Update() {
            // After the first step, the next one comes every frameRate+1 calls, which is 21 at the
            // default.
            if(currentTime> frameRate) {
                frame++;
                currentTime = 0   ;
            }
            currentTime++;
        }
    }

}
