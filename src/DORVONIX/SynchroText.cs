/*
 * Builds its own Text from the texts of target and target2, in the format picked by whichever
 * synchroFormat or percentDisplay method is called. Update raises onupdate every frame while
 * target is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace DORVONIX
{
	public class SynchroText : MonoBehaviour
	{
		public string connect12 = "/";

		public Text target, target2;
		public string target2_pattern;
		public int target2_i;

		public UnityEvent onupdate;
		Text text;
		// Use this for initialization
		void Start ()
		{
			// text is set here, so the format methods need Start to have run first.
			text = GetComponent<Text> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
			if(target!=null)
			onupdate.Invoke ();
		}

		 

		public void synchroFormat(){
			text.text = target.text;
		}

		public void synchroFormat1(){
			text.text = string.Format("{0}{1}{2}", target.text, connect12,Util.get(target2.text, target2_pattern, target2_i));
		}
		public void synchroFormat3(){
			text.text = string.Format("{0} {1}级", target.text, target2.text);
		}		
		public void synchroFormat2(){
			text.text = string.Format("{0}{1}{2}", target.text, connect12, target2.text);
		}
		
		public void synchroFormat4()
		{
			text.text =  Util.get(target2.text, target2_pattern, target2_i);
		}

		public void synchroFormat5()
		{
			text.text =connect12+ target.text;
		}
		public void percentDisplay(){
			// The ratio times 100 is truncated, so 3 of 4 gives "75%".
			text.text = string.Format ("{0}%", (int)(float.Parse (target.text) *1f/ float.Parse (target2.text) *100f));
		}
	}

}
