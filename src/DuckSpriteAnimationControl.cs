using UnityEngine;

/// <summary>
/// Acting of one duck rig. setPlay switches the duck to an acting and, when the duck has an
/// Animator, plays the state of the same name. showWing and showHurtEye are flags its callers set
/// for the wing and the hurt eye.
/// </summary>
public class DuckSpriteAnimationControl : MonoBehaviour {

	public enum ActingList {
		stand, run, jumpWing, fall, lookUp, lookDown, flyUpLoop, diveLoop, diveLoop_still,
		climbRope_up, climbRope_down, climbRope_still
	}

	public ActingList acting = ActingList.stand;
	public bool showWing = false;
	public bool showHurtEye = false;
	private bool played = false;

	/// <summary>
	/// mode 0 is a looping acting: asking again for the one running changes nothing. mode 1 is a
	/// one-shot: asked again, it starts over once it has played through. A null duck (not found
	/// yet on the first frames) is ignored.
	/// </summary>
	public static void setPlay(GameObject duck, ActingList act, int mode = 0)
	{
		if (duck == null)
			return;
		DuckSpriteAnimationControl ctrl = duck.GetComponent<DuckSpriteAnimationControl>();
		if (ctrl == null)
			ctrl = duck.AddComponent<DuckSpriteAnimationControl>();
		Animator anim = duck.GetComponent<Animator>();
		if (ctrl.played && ctrl.acting == act
			&& (mode == 0 || anim == null || anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1f))
			return;
		ctrl.played = true;
		ctrl.acting = act;
		if (anim != null)
			anim.Play(act.ToString(), -1, 0f);
	}
}
