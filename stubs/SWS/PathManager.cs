// Stand-in for Simple Waypoint System: PathManager, the holder of a path's waypoints.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;
	}
}
