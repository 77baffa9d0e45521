using UnityEngine;

namespace DUCK {
	public class EasyAccessG1 {
		/// <summary>
		/// The custom tag of the object's Properties component.
		/// </summary>
		public static string G1_GetTag(GameObject go)
		{
			return go.GetComponent<Properties>().tagName;
		}
	}
}
