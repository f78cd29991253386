/*
 * One event record that FirebaseScript serializes with JsonUtility; its public field names become
 * the stored JSON keys.
 */
using UnityEngine;

public class UserData
{
	public string userId;
	public string deviceId;
	public string plateform;
	public string instalation;
	public string triggerName;
	public string dateTime;
	public double timeStamp;
	public int count;
	public string trackerid;

	public UserData()
	{ }


	/// <summary>
	/// Leaves userId, dateTime and timeStamp unset; the write methods fill them.
	/// </summary>
	public UserData(string deviceId, string plateform, string instalation, string triggerName, int count,string trackerid)
	{
		this.deviceId = deviceId;
		this.plateform = plateform;
		this.instalation = instalation;
		this.triggerName = triggerName;
		this.count = count;
		this.trackerid = trackerid;


	}
}
