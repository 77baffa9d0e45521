// Stand-in for Simple Waypoint System: splineMove, moving its object along a path's waypoints (linear between them).
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public float speed = 5f;
		// inspector: start moving on Start
		public bool onStart = false;

		bool moving;
		bool paused;
		int next;

		void Start()
		{
			if (onStart) StartMove();
		}

		// Places the object on the first waypoint and heads for the next one.
		public void StartMove()
		{
			transform.position = pathContainer.waypoints[0].position;
			next = 1;
			moving = true;
		}

		// Stops until Resume (the game pauses with 0 seconds only).
		public void Pause(float seconds = 0)
		{
			paused = true;
		}

		public void Resume()
		{
			paused = false;
		}

		void Update()
		{
			if (paused) return;
			if (!moving) return;
			Transform[] pts = pathContainer.waypoints;
			float step = speed * Time.deltaTime;
			Vector3 pos = transform.position;
			while (next < pts.Length) {
				Vector3 target = pts[next].position;
				float dist = Vector3.Distance(pos, target);
				if (dist > step) {
					pos += (target - pos) * (step / dist);
					break;
				}
				pos = target;
				step -= dist;
				next++;
			}
			transform.position = pos;
			if (next >= pts.Length) moving = false;
		}
	}
}
