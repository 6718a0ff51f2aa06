using UnityEngine;

public enum OnSignal {trafficLight,trafficBoard};

public class TrafficRule : MonoBehaviour {
    /// <summary>
    /// Read from the PlayerBus by BusBackCheckTraffic to decide whether leaving a stop costs
    /// health.
    /// </summary>
    public OnSignal on_signal;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
