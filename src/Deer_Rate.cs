using UnityEngine;

public class Deer_Rate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	//back to levelFinishs
	public void mm() {
		 // Returns to the level-finish screen and hides this prompt.
		 GameObject.Find("UIGameOver").transform.GetChild(0).gameObject.SetActive(true);
		 gameObject.SetActive(false);
	}

	public void Rate_US(){
		Application.OpenURL ("market://details?id="+GameManager.DeerGames);
	}


}
