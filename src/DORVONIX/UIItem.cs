using UnityEngine;

namespace DORVONIX {
    public class UIItem : MonoBehaviour {
        Vector3 initposition;
        // Start is called before the first frame update
        void Start() {
            // World position at Start, restored by resumePosition.
            initposition = transform.position;
        }

        // Update is called once per frame
        void Update() {

        }


        public void resumePosition() {
            transform.position = initposition;
        }

        public void setCurrentUI() {
            // Translate uses local space, so this matches the parent's x only when the object is
            // unrotated.
            transform.Translate(new Vector3(-transform.position.x + transform.parent.position.x, 0, 0));
        }
    }

}
