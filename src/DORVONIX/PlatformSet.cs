using UnityEngine;

namespace DORVONIX
{
	public enum playformType
	{
		google,
		taptap,
		haoyou,
	}

	/// <summary>
	/// Holds only a platform choice from the inspector and has no behaviour of its own.
	/// </summary>
	public class PlatformSet : MonoBehaviour
	{
		public playformType type;
		// Use this for initialization
		void Start ()
		{

		}
		
		// Update is called once per frame
		void Update ()
		{

		}
	}


}
