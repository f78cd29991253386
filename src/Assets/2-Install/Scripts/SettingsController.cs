/*
 * Locks portrait and builds the label "Release <version> (<buildCode>)": Awake writes the first
 * part, Start appends the code.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{
	public Text AppVersion;
	public int buildCode;
	void Awake()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		AppVersion.text = "Release " + Application.version;
	}

	// Use this for initialization
	void Start()
	{
		AppVersion.text = AppVersion.text + " (" + buildCode + ")";
	}

}
