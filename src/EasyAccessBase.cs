using UnityEngine;

/// <summary>
/// Small GameObject helpers shared by the minigames.
/// </summary>
public class EasyAccessBase {

	/// <summary>
	/// The value at x on the line through (x1,y1) and (x2,y2), e.g. (0,30)-(255,255) at 255 gives 255.
	/// </summary>
	public static float G0_FindLinear(float x1, float y1, float x2, float y2, float x)
	{
		return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
	}
	/// <summary>
	/// World width and height of the object's renderer bounds.
	/// </summary>
	public static Vector2 G0_getSize(GameObject go)
	{
		Vector3 size = go.GetComponent<Renderer>().bounds.size;
		return new Vector2(size.x, size.y);
	}
	public static void G0_setAlpha(GameObject go, float alpha)
	{
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		Color c = sr.color;
		c.a = alpha;
		sr.color = c;
	}
	/// <summary>
	/// Moves the object to world x, y; z is kept.
	/// </summary>
	public static void G0_setPosition(GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, go.transform.position.z);
	}
	public static void G0_setSpeedX(GameObject go, float speedX)
	{
		Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
		Vector2 v = rb.velocity;
		v.x = speedX;
		rb.velocity = v;
	}
}
