using UnityEngine;

public class SpeedoMeter : MonoBehaviour {

	public GameObject SpeedText;
	public static float speed=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		SpeedText.GetComponent<tk2dTextMesh>().text=speed.ToString()+"Km/Hr";
		// Maps 0 to 100 km/h onto the needle range; for example 50 gives t 0.5 and an angle of -89
		// degrees.
		float t =speed/100;
		
		float Angle=Mathf.Lerp(12.0f,-190,t);
		
		// Eases the needle toward its target each frame instead of snapping.
		transform.localRotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,Angle),Time.deltaTime);
	
	}
}
