/*
 * Holds one shared static integer array, which starts out empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class swim4Design  {
	public static int[] startlist = new int[0];
}
