using UnityEngine;

public class Blink : MonoBehaviour {

	private int frames=0;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The renderer shows for 20 frames and hides for 20, so the blink rate depends on frame
		// rate.
		frames++;
		if(frames>20){
			GetComponent<MeshRenderer>().enabled=false;
			if(frames>40){
				GetComponent<MeshRenderer>().enabled=true;
				frames=0;
			}
		}	
		}
}
