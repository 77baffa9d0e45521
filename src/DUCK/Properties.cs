using UnityEngine;

namespace DUCK {
	/// <summary>
	/// Carries a custom tag for an object (e.g. "ground" on the floors of run 4), read through
	/// EasyAccessG1.G1_GetTag.
	/// </summary>
	public class Properties : MonoBehaviour {
		public string tagName;
	}
}
