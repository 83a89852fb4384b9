/*
 * Keeps a clock read from a server: GetTime downloads time.txt from host, parses it as whole
 * seconds and turns it into a DateTime with fromTimedelta. time stays at T1970 until the first
 * successful fetch, which is what isinited checks, so onInited fires once and onTimer fires after
 * every success. The static now reads time from the first NetWorkTime found, and saveTime/getTime
 * keep DateTime values in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.Networking;
using System;

namespace DORVONIX
{
	public class NetWorkTime : MonoBehaviour
	{
		
		[HideInInspector]
		public DateTime time= T1970;
		public static DateTime T1970 {
			get {
				return new DateTime (1970, 1, 1);
			}
		}
		public static DateTime now {
			get {
				return FindObjectOfType<NetWorkTime> ().time;
			}
		}
		public bool isinited{ get { return time != T1970; } }
		public UnityEvent onInited;
		public UnityEvent onTimer;
		public bool debugMode=false;
		/// <summary>
		/// The host time.txt is fetched from, with no scheme.
		/// </summary>
		public string host = "203.0.113.10";

		void Start ()
		{
			// GetTime is started again through SetTimeOut.CallWithDelayEver with a 1-second delay;
			// a failed request only logs and leaves time unchanged.
			StartCoroutine (SetTimeOut.CallWithDelayEver (1f, () => {
				StartCoroutine (GetTime ());
			}));
		}
		// Update is called once per frame
		void Update ()
		{
			
		}

		IEnumerator GetTime ()
		{
			using UnityWebRequest www = UnityWebRequest.Get (host + "/time.txt");
			yield return www.SendWebRequest ();

			if (www.isHttpError || www.isNetworkError) {
				Debug.Log (www.error);
			} else {
				bool isfirst = false;
				if (!isinited)
					isfirst = true;
				string str = www.downloadHandler.text; 
				time = fromTimedelta (int.Parse (str));
				if (isfirst)
					onInited.Invoke ();
				onTimer.Invoke ();
			}
		}

		public static void saveTime (string key, System.DateTime time)
		{
			PlayerPrefs.SetString (key, time.ToBinary ().ToString ());
		}

		public static System.DateTime getTime (string key, System.DateTime defaultValue)
		{
			string str = PlayerPrefs.GetString (key, string.Empty);
			
			if (!string.IsNullOrEmpty (str)) {
				return System.DateTime.FromBinary (Convert.ToInt64 (str));
			}
			return defaultValue;
		}

		 

		public static DateTime fromTimedelta (int timedelta)
		{
			// Seconds count from eight hours after T1970, so 3600 gives T1970 plus nine hours;
			// nowTimedelta uses the same start.
			DateTime start = new DateTime (1970, 1, 1, 8, 0, 0);
			return start.AddSeconds (timedelta);
		}

		 public static double nowTimedelta ()
		{
			DateTime start = new DateTime (1970, 1, 1, 8, 0, 0);
			TimeSpan timeSpan = DateTime.Now - start;
			return timeSpan.TotalSeconds;
		}


	}

}
