// Stand-in for Ferr2D Terrain Tools: Ferr2D_Path, a terrain's path vertices in the object's local space.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Ferr2D_Path : MonoBehaviour
{
	public List<Vector2> pathVerts = new List<Vector2>();

	// Moves the transform to the centre of the vertices' bounds and shifts the vertices back, so
	// that they stay where they were in the world.
	public void ReCenter()
	{
		if (pathVerts.Count == 0) return;
		Vector2 c = Centre(pathVerts, out _);
		transform.position = transform.TransformPoint(new Vector3(c.x, c.y, 0));
		for (int i = 0; i < pathVerts.Count; i++)
			pathVerts[i] = new Vector2(pathVerts[i].x - c.x, pathVerts[i].y - c.y);
	}

	// Centre and size of the vertices' bounds.
	internal static Vector2 Centre(List<Vector2> verts, out Vector2 size)
	{
		float x0 = verts[0].x, x1 = x0, y0 = verts[0].y, y1 = y0;
		foreach (Vector2 v in verts) {
			x0 = Math.Min(x0, v.x); x1 = Math.Max(x1, v.x);
			y0 = Math.Min(y0, v.y); y1 = Math.Max(y1, v.y);
		}
		size = new Vector2(x1 - x0, y1 - y0);
		return new Vector2((x0 + x1) / 2, (y0 + y1) / 2);
	}
}
