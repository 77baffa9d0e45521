using UnityEngine;

/// <summary>
/// Starts and stops the Animator by setting its speed; Pause keeps the current frame.
/// </summary>
public class BasicAnimationScript : MonoBehaviour {

	public BasicAnimationScript()
	{
		
	}

	public void Play()
	{
		Animator animator = GetComponent<Animator>();
		animator.speed = 1;
	}

	public void Pause()
	{
		Animator animator = GetComponent<Animator>();
		animator.speed = 0;
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
