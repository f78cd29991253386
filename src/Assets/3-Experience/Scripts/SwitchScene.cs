using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class SwitchScene : MonoBehaviour
{
	void Start()
	{
		StartCoroutine(LoadYourAsyncScene());
	}

	void Awake()
	{
		Screen.orientation = ScreenOrientation.Portrait;
	}
	void OnDisable()
	{
		Screen.orientation = ScreenOrientation.AutoRotation;

	}

	void Update()
	{
		// Portrait is forced every frame while the next scene loads.
		Screen.orientation = ScreenOrientation.Portrait;

	}


	IEnumerator LoadYourAsyncScene()
	{
		// The Application loads the Scene in the background as the current Scene runs.
		// This is particularly good for creating loading screens.

		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("3-GroundPlane");

		// Wait until the asynchronous scene fully loads
		while (!asyncLoad.isDone)
		{
			yield return null;
		}
		// Auto-rotation comes back once loading is done. OnDisable restores it as well if the
		// object is disabled first.
		Screen.orientation = ScreenOrientation.AutoRotation;
	}


}
