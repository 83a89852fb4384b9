/*
 * Tracks which listed UIItem panel is current, by name. setCurrentUIByName resets every panel's
 * position, makes the matching panel current, then raises onSwitchUI, which listeners such as the
 * item list use to refresh. The current panel is looked up again from currentUIName on each read.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

namespace DORVONIX
{
    public class UIControle : MonoBehaviour
    {
        private void Start()
        {

        }

        public string local {
            // Hands local_txt's text to Util.get and Util.set with a pattern for a trailing run of
            // CJK ideographs.
            get{ return Util.get(this.local_txt.text , "[\\u4e00-\\u9fa5]+$" , 0);}
            set{ this.local_txt.text = Util.set(this.local_txt.text ,"[\\u4e00-\\u9fa5]+$", 0, value );}
        }


        public List<UIItem> uiItems;
        public void init()
        {

        }

        public UnityEvent onSwitchUI;
        public Text local_txt;
        void Update()
        {

        }
    
        public UIItem currentUI
        {
            set{
                this.currentUIName = value.name;
                value.setCurrentUI();
            }
            get{
                foreach(UIItem a in this.uiItems)
                {
                    if(a.name == this.currentUIName) return a;
                }
                // With no name match, the getter returns emptyitem.
                return this.emptyitem;
            }
        }
        
        public T getUIData<T>()
        {
            // Scans panels in list order and returns the first T found, or default(T).
            foreach(UIItem a in this.uiItems)
            {
                T b = a.GetComponent<T>();
                if(b != null) return b;
            }
            return default(T);
        }

        public UIItem emptyitem;
        public void setCurrentUIByName(string uiname)
        {
            foreach(UIItem a in this.uiItems)
            {
                a.resumePosition();
                if(a.name == uiname) currentUI = a;

            }
            // Raised even when no panel has the given name, after every panel's position has been
            // reset.
            this.onSwitchUI.Invoke();
            
        }
        public bool ishome
        {
            get{
                // ishome is false only while the current panel's name contains eventPlane.
                if(!this.currentUI)return true;
                return ! this.currentUI.name.Contains("eventPlane");
            }
        }
        public string currentUIName;
    }
}
