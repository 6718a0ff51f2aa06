using UnityEngine;

public class testAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Plays the "Climbing" clip once when the object starts.
		animation.Play("Climbing");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
