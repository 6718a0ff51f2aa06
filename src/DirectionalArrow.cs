/*
 * Points this object each frame at the bus stop indexed by the GameManager's completed-stop count.
 */
using UnityEngine;

public class DirectionalArrow : MonoBehaviour {

	public GameObject targetGameObject;
	public Transform Arrow;
	public GameObject[] AllBusStop;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		int busStopCompleted=GameObject.Find("GameManager").GetComponent<GameControlManager>().BusStopCompleted;
		
		// Once every stop is done, the last target stays, and the arrow keeps facing it.
		if(busStopCompleted<GameObject.Find("GameManager").GetComponent<GameControlManager>().NumberOfBusStop)
		{
			targetGameObject = AllBusStop[busStopCompleted];
		}
		transform.LookAt (targetGameObject.transform);
	}
	
}
