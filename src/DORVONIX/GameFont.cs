/*
 * Shows an integer as a row of digit sprites and reads it back from them. The value setter maps
 * each character to a sprite by name and hides unused Image slots. The getter walks the active
 * slots up to the first hidden one and parses the rebuilt string, with the NEGATIVE and POSITIVE
 * sprites standing for the signs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace DORVONIX
{
	public class GameFont : MonoBehaviour
	{
		static string NEGATIVE = "negative";
		static string POSITIVE = "positive";
		public bool isShowPositive;
		public List<Sprite> font_sprites;
		public Image[] images;

		public int value {
			get {
				return int.Parse (getStringBySpriteName ());
			}
			set {
				
				string str = value.ToString ();
				if (value >0 && isShowPositive)
					str = "+" + str;
					
				// Characters beyond images.Length are dropped; -5 with three images shows the
				// negative and 5 sprites and hides slot 2.
				for (int i = 0; i < images.Length; i++) {
					if (i < str.Length) {
						images [i].sprite = getSpriteByName (str.Substring (i, 1));
						images [i].gameObject.SetActive (true);
					} else
						images [i].gameObject.SetActive (false);
				}
			}
		}

		Sprite getSpriteByName (string value)
		{
			if (value == "-")
				value = NEGATIVE;
			if (value == "+")
				value = POSITIVE;
			foreach (Sprite item in font_sprites) {
				if (item.name == value) {
					return item;
				}
			}
			return null;
		}


		string getStringBySpriteName ()
		{
			string str = "";
			for (int i = 0; i < images.Length; i++) {
				if (!images [i].gameObject.activeSelf ) {
					break;
				}
				if (images [i].sprite.name == NEGATIVE)
					str += "-";
				else if (images [i].sprite.name == POSITIVE)
					str += "+";
				else
					str += images [i].sprite.name;
			}
			return str;
		}

		// Use this for initialization
		void Start ()
		{			
			foreach (Image item in images) {
				item.gameObject.SetActive (false);
			}
		}

		public void printvalue ()
		{
			print (value);
		}
		// Update is called once per frame
		void Update ()
		{
			
		}
	}

}
