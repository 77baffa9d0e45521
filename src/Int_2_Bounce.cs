using UnityEngine;

/// <summary>
/// Makes an object pulse: after initialDelay seconds its scale swells by scaleMultiplier and back
/// once every time frames (at 60 frames a second), e.g. time 60 gives one pulse a second.
/// </summary>
public class Int_2_Bounce : MonoBehaviour {

	public float time = 60;
	public float scaleMultiplier = 0.25f;
	public float initialDelay = 0;
	private Vector3 startScale;
	private float clock;

	void Start () {
		startScale = transform.localScale;
		clock = 0;
	}

	void Update () {
		clock += Time.deltaTime;
		if (clock < initialDelay)
			return;
		float pulse = Mathf.Abs(Mathf.Sin((clock - initialDelay) * 60f / time * Mathf.PI));
		transform.localScale = startScale * (1 + scaleMultiplier * pulse);
	}
}
