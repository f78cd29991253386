/*
 * Sets the flag that makes SpotsDistanceController refresh its fields once.
 */
using UnityEngine;

public class SettingOpend : MonoBehaviour {

	public void Settingopend ()
	{
		SpotsDistanceController.OnOpen = true;
	}
}
