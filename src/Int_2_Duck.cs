using UnityEngine;

/// <summary>
/// A duck or alien counted in int 2; the game system removes a round's ducks after an answer.
/// </summary>
public class Int_2_Duck : MonoBehaviour {

	public void remove()
	{
		Destroy(gameObject);
	}
}
