// Stand-in for Ferr2D Terrain Tools: Ferr2DT_PathTerrain, the terrain built on the Ferr2D_Path of its object (collider only).
using UnityEngine;

public class Ferr2DT_PathTerrain : MonoBehaviour
{
	// Rebuilds the object's BoxCollider2D around the path's vertices.
	public void RecreateCollider()
	{
		Ferr2D_Path path = GetComponent<Ferr2D_Path>();
		if (path.pathVerts.Count == 0) return;
		Vector2 size;
		Vector2 centre = Ferr2D_Path.Centre(path.pathVerts, out size);
		BoxCollider2D box = GetComponent<BoxCollider2D>();
		if (box == null) box = gameObject.AddComponent<BoxCollider2D>();
		box.size = size;
		box.offset = centre;
	}
}
