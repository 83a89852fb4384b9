using UnityEngine;

namespace SG
{
	// Determines how the pool is resized when max amount is reached.
	public enum PoolInflationType
	{
		INCREMENT,
		DOUBLE
	}


	/// <summary>
	/// Allows only one per GameObject and stays hidden from the Add Component menu.
	/// </summary>
	[DisallowMultipleComponent]
	[AddComponentMenu("")]
	public class PoolObject : MonoBehaviour
	{
		public string poolName;
		public bool isPooled;
	}

}
