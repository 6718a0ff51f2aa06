using UnityEngine;

/// <summary>
/// Trigger area that stops the AIVehicle on this object or a parent while pedestrians are inside
/// it.
/// </summary>
public class CheckCollisionWithPeople : MonoBehaviour {

    int peopleInside; // pedestrians now inside the area

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // check if walking people enetered the area
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "WalkingPeople")
        {
            peopleInside++;
            GetComponentInParent<AIVehicle>().WalkingPeopleAhead = true;
        }
    }

    // check if walking people exits from the area
    void OnTriggerExit(Collider col)
    {
        if (col.transform.tag == "WalkingPeople" && --peopleInside == 0)
        {
            GetComponentInParent<AIVehicle>().WalkingPeopleAhead = false;
        }
    }
}
