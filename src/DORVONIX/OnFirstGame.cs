/*
 * On Start, fires onfirstGame and then onStart while a PlayerPrefs flag keyed by the GameObject
 * name plus "firstGame" is unset or positive; the flag stays true until firstGame is set to false.
 */
using UnityEngine;
using UnityEngine.Events;

namespace DORVONIX
{
	public class OnFirstGame : MonoBehaviour
	{
		public bool firstGame {
			get {
				return PlayerPrefs.GetInt (name + "firstGame", 1) > 0;
			}
			set {
				PlayerPrefs.SetInt (name + "firstGame", value ? 1 : 0);
			}
		}

		public UnityEvent onStart, onfirstGame;

		// Use this for initialization
		void Start ()
		{
			if (firstGame) {
				print (string.Format ("firstGame:{0}", name));
				onfirstGame.Invoke ();
			}
			
			onStart.Invoke ();
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
	}

}
