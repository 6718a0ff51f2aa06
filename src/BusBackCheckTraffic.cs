/*
 * Adds Bus_front_collision to this object at start and checks stop lines as the bus leaves them.
 * On leaving a SignalStop trigger it aims from the bus toward the signal post and logs when that
 * direction matches the bus's heading. Otherwise, if the bus's TrafficRule says it is at a traffic
 * light, it takes bus health.
 */
using UnityEngine;

public class BusBackCheckTraffic : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Adding it here lets trigger contacts on this object also reach
        // Bus_front_collision.OnTriggerEnter.
        gameObject.AddComponent<Bus_front_collision>();
	}

    private void OnTriggerExit(Collider trig)
    {
        if (trig.transform.tag == "SignalStop")
        {
            GameObject signalPost = trig.transform.parent.gameObject;
            GameObject trafficSystem = signalPost.transform.parent.gameObject;
            GameObject postModel = signalPost.transform.FindChild("polySurface1").gameObject;
            Debug.Log(signalPost.name + " " + trafficSystem.name + " " + postModel);
            var forward = GameObject.FindGameObjectWithTag("PlayerBus").transform.TransformDirection(Vector3.forward);
            // The post's local offset is added to the traffic system's world position to give a
            // target point, then normalized into a unit direction from the bus.
            var toTarget = (trafficSystem.transform.position + signalPost.transform.localPosition - GameObject.FindGameObjectWithTag("PlayerBus").transform.position).normalized;
            Debug.Log(trafficSystem.transform.position + signalPost.transform.localPosition);
            Debug.Log(Vector3.Dot(forward, toTarget));
            // For two unit vectors the dot product is 1 only when they point the same way.
            if (Vector3.Dot(forward, toTarget) == 1)
            {
                Debug.Log("wronggggggggggggggggggg laneeeeeeeeeeeeeeeeeeee");
            }
            else if (GameObject.FindGameObjectWithTag("PlayerBus").GetComponent<TrafficRule>().on_signal != OnSignal.trafficLight 
                        && GameObject.FindGameObjectWithTag("PlayerBus").GetComponent<TrafficRule>().on_signal != OnSignal.trafficBoard)
            {
               
            }
            else if (GameObject.FindGameObjectWithTag("PlayerBus").GetComponent<TrafficRule>().on_signal == OnSignal.trafficLight)
            {
                // Each such exit without divider_detected costs 5 health and sets isSignalBroken.
                if(!GameControlManager.divider_detected)
                {   
                     BusHealth.bus_health -= 5;
                     GameControlManager.isSignalBroken = true;
                }
            }
        }
    }
}
