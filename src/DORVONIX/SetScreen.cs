using UnityEngine;
using UnityEngine.UI;

namespace DORVONIX
{
	public class SetScreen : MonoBehaviour
	{
		public int _Txtwith = 640;
		public int _Txtheight = 960;
		// Use this for initialization
		void Start ()
		{
			// Always windowed; the defaults give 640 by 960.
			Screen.SetResolution (_Txtwith, _Txtheight, false);
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
	}

}
