/*
 * Keeps a fixed pool of Text rows as a scrolling log. addContent fills the first hidden row; when
 * every row is already in use, it hides and blanks the whole pool before writing, so the log
 * restarts from the top. clear, which init runs at Start, does the same wipe and also resets the
 * round counter, which addContent's own wipe leaves running.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DORVONIX
{
    public class TextControl : MonoBehaviour
    {
        public List<Text> content_texts;
        public Scrollbar scrollbar;
        public RectTransform LayoutGroupRect;
        public bool isPrint;

        private Text _currentText;
        int numOfRound=1;
        public void addContent(string value)
        {
            // A row counts as free when its GameObject is inactive. After the wipe below every row
            // is inactive, so the repeated call takes the else branch whenever the pool holds a
            // row.
            Text text = content_texts.Find((Text item) => { return !item.gameObject.activeSelf; });
            if(text==null)
            {
                foreach (Text item in content_texts)
                {
                    item.gameObject.SetActive(false);
                    item.text = "";
                }
                addContent(value);
                return;
            }
            else
            {
                text.text = value;
                _currentText = text;
                if(isPrint)
                    print(string.Format("{0}:{1}", numOfRound, value));
                numOfRound++;
                text.gameObject.SetActive(true);
                // Rebuilds the layout at once so the newly shown row gets its size and position in
                // the same frame.
                LayoutRebuilder.ForceRebuildLayoutImmediate(LayoutGroupRect);
            }

        }
        public Text currentText
        {
            get {return _currentText; }
        }
	    // Use this for initialization
        void Start()
        {
            // Any movement of the scrollbar is snapped back to 0.
            scrollbar.onValueChanged.AddListener((num =>
            {
                scrollbar.value = 0;
            }));
            init();
        }
        public void init()
        {
            clear();
        }
        public void clear()
        {
            foreach (Text text in content_texts)
            {
                text.gameObject.SetActive(false);
                text.text = "";
            }
            numOfRound = 1;
        }
	    // Update is called once per frame
        void Update() {
	
        }
    }
}
