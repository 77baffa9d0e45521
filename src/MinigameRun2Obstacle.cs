/*
 * Controls the spike Animator's playback speed; Update overwrites it every frame with the shared
 * spikeSpeed, so a speed set by turnOn, comeback, setDelay or stopAnime lasts only until the next
 * Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MinigameRun2Obstacle : MonoBehaviour {

	void Start () {
	
	}

	public void turnOn()
	{
		GetComponent<Animator>().speed = 1;
		Debug.Log(name+" turnOn");
	}

	public void comeback()
	{
		GetComponent<Animator>().speed = -1;
		Debug.Log(name+" comeback");
	}

	public void setDelay()
	{
		GetComponent<Animator>().speed = 1;
		Debug.Log(name+"Set delay");
	}

	public void stopAnime()
	{
		GetComponent<Animator>().speed = 0;
	}
	
	void Update () {
		GetComponent<Animator>().speed = minigameRun2GameSystem.spikeSpeed;
	}
}
