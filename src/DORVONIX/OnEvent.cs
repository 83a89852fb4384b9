/*
 * Raises UnityEvents at Awake (onAwake, then onAfterAwake) and at Start, and polls observeObject
 * each frame to fire onActive or onDeactive when its activeSelf changes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace DORVONIX
{
	public class OnEvent : MonoBehaviour
	{
		
		
		public GameObject observeObject;
		public bool preActive=false;
		public UnityEvent onActive, onDeactive, onStart, onAwake, onAfterAwake;
		// Use this for initialization
		void Start ()
		{
			onStart.Invoke ();
		}
		
		void Awake ()
		{
			onAwake.Invoke ();
			onAfterAwake.Invoke ();
		}

		// Update is called once per frame
		void Update ()
		{
			if (observeObject == null)
				return;
			// preActive starts false, so an object that is already active fires onActive on the
			// first Update.
			if (observeObject.activeSelf != preActive) {
				preActive = observeObject.activeSelf;
				if (preActive) {
					onActive.Invoke ();
				} else {
					onDeactive.Invoke ();
				}
			}
		}
	}
}
