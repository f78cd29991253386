/*
 * Turns the object tagged "dig" about its vertical axis on each call; RotateLeft and RotateRight
 * differ only in direction.
 */
using UnityEngine;

public class ResetScene : MonoBehaviour
{
	public static bool reset = false;
	public GameObject respawnPrefab;
	public GameObject[] respawns;
	public int roationspeed = 100;

	public void RotateLeft()
	{
		Debug.LogError("mouse down on right");
		respawnPrefab = GameObject.FindGameObjectWithTag("dig");
		Debug.Log("object  " + respawnPrefab);
		// At roationspeed 100 and a 0.02 s frame, one call turns it 2 degrees.
		respawnPrefab.transform.Rotate(Vector3.up * roationspeed * Time.deltaTime);

	}

	public void RotateRight()
	{
		respawnPrefab = GameObject.FindGameObjectWithTag("dig");
		Debug.Log("object  " + respawnPrefab);
		respawnPrefab.transform.Rotate(-Vector3.up * roationspeed * Time.deltaTime);


	}   

}
