using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


/// <summary>
/// Freezes the game each time the pause menu opens. Every button restores timeScale 1 before
/// going on.
/// </summary>
public class DeerPause : MonoBehaviour {

	// Runs each time the pause menu is shown.
	void OnEnable () {
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickResumeBtn(){
		Time.timeScale = 1;
		GameObject.Find("DeerControl").transform.Find("Canvas").gameObject.SetActive (true);
		GameObject.Find("UIPause").transform.Find("Canvas").gameObject.SetActive (false);
	}

	public void OnClickRestart(){
		Time.timeScale = 1;
		Application.LoadLevel ("DeerPlay");
	}

	public void OnClickMainMenu(){
		Time.timeScale = 1;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

		ShowUnityVidAd();
		StartCoroutine(activeMenu ());
	}

	IEnumerator activeMenu(){
		// WaitForSeconds uses scaled time, so the timeScale reset above must happen first or this
		// would never finish.
		yield return new WaitForSeconds (2); 
		Application.LoadLevel ("DeerMenu");
	}

	public void ShowUnityVidAd()
	{

		if (Advertisement.IsReady())

		{
			Advertisement.Show();


		}
	}

}
