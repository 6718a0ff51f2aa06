using UnityEngine;

public class testRender: MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Hides this mesh once the bus is parked and never shows it again.
		if(GameControlManager.BusParked)
		{
			GetComponent<MeshRenderer>().enabled=false;
		}
	}
}
