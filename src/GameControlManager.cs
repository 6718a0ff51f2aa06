using UnityEngine;

/// <summary>
/// The level's own flow, on the object named "GameManager": the picked bus, the level's flags and the
/// bus stops, served in the order of AllBusStop.
/// </summary>
public class GameControlManager : MonoBehaviour {

	public static bool isLevelFailed;
	public static bool isSignalBroken;
	public static bool isAmbulanceBehind;
	public static bool divider_detected;
	public static bool BusParked;
	public static bool CloseDoor;
	public int ActiveBusNumber;
	public GameObject[] AllBusStop;
	public int NumberOfBusStop;
	public int BusStopCompleted;

	void Awake () {
		// Set before the other scripts' Start read it.
		ActiveBusNumber = BusSelectionManager.selected_bus;
	}

	void Start () {
		// The flags belong to one level.
		isLevelFailed = false;
		isSignalBroken = false;
		isAmbulanceBehind = false;
		divider_detected = false;
		BusParked = false;
		CloseDoor = false;
	}

	void Update () {
		// Only the stop being served is active; after the last stop none is.
		for (int i = 0; i < AllBusStop.Length; i++)
			AllBusStop[i].GetComponent<ParkingInfo>().isActive = i == BusStopCompleted && i < NumberOfBusStop;

		if (BusStopCompleted >= NumberOfBusStop)
			return;

		// The bus is in the bay while its box touches both ends of it, and parked while it stands still there.
		ParkingInfo stop = AllBusStop[BusStopCompleted].GetComponent<ParkingInfo>();
		Bounds bus = GameObject.FindGameObjectWithTag("PlayerBus").collider.bounds;
		ParkingInfo.turnGreen = bus.Intersects(stop.FrontCollider.collider.bounds) && bus.Intersects(stop.BackCollider.collider.bounds);
		BusParked = ParkingInfo.turnGreen && MoveBus.currentSpeed == 0;
	}

	void LateUpdate () {
		// The stop's last passenger is inside and ParkingInfo has seen CloseDoor this frame: the stop is served.
		if (CloseDoor && BusStopCompleted < NumberOfBusStop) {
			AllBusStop[BusStopCompleted].GetComponent<ParkingInfo>().isActive = false;
			BusStopCompleted++;
			BusParked = false;
			CloseDoor = false;
			ParkingInfo.turnGreen = false;
		}
	}
}
