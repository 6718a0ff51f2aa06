/*
 * Shows a signal state by swapping materials on three lamp objects each frame. The lamp matching
 * SignalLight gets its On material and the other two get their Off material. TrafficSignal and
 * TrafficSystemZebraCrossing set SignalLight from outside, and this Update only mirrors it.
 */
using UnityEngine;

public enum Signal {Green,Yellow,Red};

public class SignalPost : MonoBehaviour {
	public Signal SignalLight;
	public Material GreenOff;
	public Material GreenOn;
	public Material YellowOff;
	public Material YellowOn;
	public Material RedOff;
	public Material RedOn;
	public GameObject GreenLight;
	public GameObject YellowLight;
	public GameObject RedLight;
	Vector3 source_position;

	void Start()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if(SignalLight == Signal.Green)
		{
			GreenLight.renderer.material=GreenOn;
			RedLight.renderer.material=RedOff;
			YellowLight.renderer.material=YellowOff;

		}
		if (SignalLight == Signal.Yellow)
		{
			GreenLight.renderer.material=GreenOff;
			RedLight.renderer.material=RedOff;
			YellowLight.renderer.material=YellowOn;
			
		}
		
		if (SignalLight == Signal.Red)
		{
			GreenLight.renderer.material=GreenOff;
			RedLight.renderer.material=RedOn;
			YellowLight.renderer.material=YellowOff;
			
		}

	}
}
