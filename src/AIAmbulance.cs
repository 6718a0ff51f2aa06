using UnityEngine;
public enum AmbulanceState {move,stop};
// AI code for vehicles - ambulance
public class AIAmbulance : MonoBehaviour {
	/// <summary>
	/// Recomputed every frame from the flags below, so a value set in the inspector does not last.
	/// </summary>
	public AmbulanceState state;
    public GameObject[] Waypoints; // list of waypoints to follow
    public int index; // waypoint index
    public float speed; // move speed of the Vehicle
    public bool OnRedSignal; // If car is on red signal
    public bool VehicleAhead; // if any vehicle is ahead
    public string WaypointTagName; // waypoint gameObject must have tag names
    public GameObject frontPoint1; // front ray start point
    public GameObject frontPoint2; // front ray start point

	// Use this for initialization
	void Start () {
        OnRedSignal = false;
        VehicleAhead = false;
	}
	
	// Update is called once per frame
	void Update () {

        // front ray
        RaycastHit rayHit1;
        // A vehicle hit by either ray sets VehicleAhead; the second ray clears it only when the first
        // ray hit nothing this frame. isAmbulanceBehind holds only while a ray hits the bus.
        GameControlManager.isAmbulanceBehind = false;
        if (Physics.Raycast(frontPoint1.transform.position, transform.forward, out rayHit1, 10.0f))
        {
            if (rayHit1.collider.transform.tag == "PlayerBus")
            {
                GameControlManager.isAmbulanceBehind = true;
            }

            if ((rayHit1.collider.transform.tag == "PlayerBus") || (rayHit1.collider.transform.tag == "AICar"))
                VehicleAhead = true;
           else
                VehicleAhead = false;
        }

        // second front ray
        RaycastHit rayHit2;
        if (Physics.Raycast(frontPoint2.transform.position, transform.forward, out rayHit2, 10.0f))
        {
            if (rayHit2.collider.transform.tag == "PlayerBus")
            {
                GameControlManager.isAmbulanceBehind = true;
            }

            if ((rayHit2.collider.transform.tag == "PlayerBus") || (rayHit2.collider.transform.tag == "AICar"))
                VehicleAhead = true;
           else if (rayHit1.collider == null)
               VehicleAhead = false;
        }

        // if no ray has hit 
        if (!Physics.Raycast(frontPoint1.transform.position, transform.forward, out rayHit1, 10.0f) && !Physics.Raycast(frontPoint2.transform.position, transform.forward, out rayHit2, 10.0f))
        {
            VehicleAhead = false;
            GameControlManager.isAmbulanceBehind = false;
        }

        // set state
        if (VehicleAhead == true)
            state = AmbulanceState.stop;
        else if (OnRedSignal == true)
            state = AmbulanceState.stop;
        else
            state = AmbulanceState.move;

        // A stopped ambulance still turns toward its waypoint below.
        if (state == AmbulanceState.move)
        {
            // speed is distance per frame along local z; it is not scaled by Time.deltaTime.
            transform.Translate(new Vector3(0, 0, speed));
        }
        // smoothly rotate the car while reaching the waypoint
        Quaternion targetRotation = Quaternion.LookRotation(Waypoints[index].transform.position - transform.position);
        // At 60 fps the factor is about 0.083, so each frame covers roughly 8% of the remaining
        // turn.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 5f);
	}

    // check collision with trigger waypoints
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == WaypointTagName)
        {
            // Wraps to 0 after the last waypoint, so the route is a loop. Any trigger with the tag
            // advances it, whichever waypoint it is.
            if (index < Waypoints.Length - 1)
            {
                index++;
            }
            else
            {
                index = 0;
            }
        }
    }

    // check collision with traffic signals
    void OnTriggerStay(Collider col)
    {
        if (col.transform.name == "SignalStop")
        {
            // Any colour other than green stops. The flag changes only inside a SignalStop
            // trigger, so it keeps its last value after leaving.
            if (col.transform.parent.GetComponent<SignalPost>().SignalLight != Signal.Green)
            {
                OnRedSignal = true;
            }
            else
            {
                OnRedSignal = false;
            }
        }
    }
}
