using UnityEngine;

public class DestroyAfter : MonoBehaviour {
	public float LifeTime;
	// Use this for initialization
	void Start () {

		 // Destroys the object LifeTime seconds after it starts; 0 destroys it at the end of the
		 // frame.
		 Object.Destroy(this.gameObject, LifeTime);
		
	}
		
}
