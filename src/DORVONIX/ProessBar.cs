/*
 * Drives a fill Image from two Texts that store the total and current counts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DORVONIX
{
	public class ProessBar : MonoBehaviour
	{
		public Image image;
		public Text total_txt, current_txt;
		public bool isupdate = false;

		public int total {
			get {
				
				return int.Parse (total_txt.text);
			}
			set {
				total_txt.text = value.ToString ();
			}

		}

		public int current {

			get {
				return int.Parse (Util.get (current_txt.text, "\\d+", 0));
			}
			set {
				// Clamped to 0..total before fill = current/total; with total 50, setting 80 shows
				// 50 and a full bar.
				value = Mathf.Clamp (value, 0, total);
				current_txt.text = value.ToString ();
				image.fillAmount = current * 1f / total;
			}
		}

		// Use this for initialization
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			// Assigning current again refreshes the text and fill after total changes.
			if (isupdate)
				current = current;
		}
	}

}
