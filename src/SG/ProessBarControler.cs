/*
 * Only holds progress-bar settings: a fixed total, total and current Texts each with a pattern and
 * index, and a fill Image; Start and Update are empty.
 */
using UnityEngine;
using DORVONIX;
using UnityEngine.UI;

namespace SG
{
    public class ProessBarControler : MonoBehaviour
    {

        public int totalFix = 0;
        public Text total_txt;
        public string total_pattern;
        public int total_i;


        public Text current_txt;
        public string current_pattern;
        public int current_i;
        public Image imageFill;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

    }

}
