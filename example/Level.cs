/*
 * Assembles the playable level from bare GameObjects: Build lays the ground and divider, then adds
 * the bus, the two stops, the game manager, the HUD, the camera, the junction and zebra crossing,
 * two AI vehicles and the railway, and returns the bus for the host to drive. The helpers Make,
 * Box and Mesh create every object, so each position passed is local to the given parent. The
 * order of Build's calls matters: the bus's children must exist before any passenger looks them
 * up, the lamp materials before any signal post, and BusHealth before the HUD gives it a health
 * bar.
 */
using UnityEngine;

/// <summary>
/// Builds one level in code, as its scene would hold it, with every script of src/ on the objects
/// the scripts look up. The road runs along +z with a divider down its middle; traffic keeps left,
/// so the bus's lane is at x = -3.5. Art is a blank placeholder: plain materials and textures.
/// </summary>
public static class Level
{
	/// <summary>Empties the scene and builds the level for the bus picked (1-9); returns the bus.</summary>
	public static GameObject Build(int selectedBus)
	{
		PlayerLoop.Clear();
		// Must come before everything below: BusStop reads selected_bus to choose between
		// passengers and a student, and GameControlManager.Awake copies it into ActiveBusNumber.
		BusSelectionManager.selected_bus = selectedBus;

		// A solid 60 x 1 x 400 box centred 0.5 below zero, so its top is the road surface at y =
		// 0, reaching from z = -150 to z = 250.
		Box(Make("Ground", null, 0, -0.5f, 50), 60, 1, 400, false);
		// A solid strip 0.5 wide along x = 0, one unit tall, covering z = -60 to 140.
		Box(Make("Divider", null, 0, 0.5f, 40), 0.5f, 1, 200, false).tag = "Divider";

		// Built before any passenger, because Passenger finds BoardingPoint, InsideAngle and
		// InsideBus among the bus's children and has nothing to use if they are missing.
		GameObject bus = Bus(selectedBus);
		// Kept in a static field that Post reads by index, so it must be filled before the first
		// Post call; the six names are in the on/off order that Post assigns.
		lamps = System.Array.ConvertAll(new[] { "GreenOn", "GreenOff", "YellowOn", "YellowOff", "RedOn", "RedOff" }, n => new Material { name = n });
		// Each stop's passengers get this array before it is full; they keep the same array
		// object, so both entries are there by the time the level runs.
		GameObject[] stops = new GameObject[2];
		// The id equals the index in the array, which is the order GameControlManager serves stops
		// through BusStopCompleted.
		stops[0] = BusStop("BusStop1", 0, 40, bus, stops);
		stops[1] = BusStop("BusStop2", 1, 120, bus, stops);

		// The host finds this object by the name GameManager to print stop progress.
		GameObject manager = Make("GameManager", null, 0, 0, 0);
		GameControlManager control = manager.AddComponent<GameControlManager>();
		control.AllBusStop = stops;
		// Matches the array length; GameControlManager activates stop i only while i equals
		// BusStopCompleted and is below this count, so a smaller value would end the route early.
		control.NumberOfBusStop = 2;
		manager.AddComponent<DetectWorngLane>();
		manager.AddComponent<DeleteAllPrefs>();

		// One passenger rides in the bus and steps out at OutsideBus.
		Passenger("AlightingPassenger1", bus.transform, 0.5f, 1, -2, -90, "AlightingPassenger", bus, stops, 0);

		// Called after Bus, because Hud fetches the BusHealth component that Bus adds.
		Hud(bus, stops);
		// The camera starts where the SmoothFollow settings below would put it: above the bus's
		// lane at x = -3.5, height 5, and 10 units behind the bus at z = 0.
		SmoothFollow follow = Make("Main Camera", null, -3.5f, 5, -10).AddComponent<SmoothFollow>();
		follow.target = bus.transform;
		follow.distance = 10;
		follow.height = 5;
		follow.heightDamping = 2;
		follow.rotationDamping = 3;

		// The junction: post 0 stops the bus's lane before the pedestrian crossing, post 1 the other lane.
		GameObject junction = Make("TrafficSignal", null, 0, 0, 84);
		TrafficSignal signal = junction.AddComponent<TrafficSignal>();
		signal.NumberOfSingal = 2;
		// Posts are children of the junction at z = 84, so their offsets add to it: post 1 stands
		// at (-8, 80) and its SignalStop at local x 4.5 lands on x = -3.5, the bus's lane; post 2
		// at (8, 88) is turned 180 degrees, so the same offset lands on x = 3.5. The count 2 above
		// matches this array.
		signal.AllSignalPost = new[] { Post("SignalPost1", junction, -8, -4, 0, true), Post("SignalPost2", junction, 8, 4, 180, true) };
		// A lamp with its own material at world (-8, 4, 84), beside post 1.
		Mesh(Make("BlinkLight", junction.transform, -8, 4, 0)).AddComponent<Blink>();

		GameObject zebra = Make("ZebraCrossing", null, 0, 0, 100);
		TrafficSystemZebraCrossing crossing = zebra.AddComponent<TrafficSystemZebraCrossing>();
		crossing.NumberOfSingal = 2;
		// Zebra posts get no stop line: stopLine false leaves out the polySurface1 child and the
		// SignalStop trigger.
		crossing.AllSignalPost = new[] { Post("ZebraPost1", zebra, -8, -1, 0, false), Post("ZebraPost2", zebra, 8, 1, 180, false) };

		// Bound to the junction's post 0, which governs the bus's lane, and placed at x = -9.5 on
		// the junction's z = 84, not at the zebra crossing.
		Pedestrian("Pedestrian", -9.5f, signal.AllSignalPost[0], junction);
		// Triggers tagged RoadEnd at x = -10.5 and 10.5 on the junction's line, beyond the posts
		// at x = ±8.
		Box(Make("RoadEndLeft", null, -10.5f, 1, 84), 1, 2, 3, true).tag = "RoadEnd";
		Box(Make("RoadEndRight", null, 10.5f, 1, 84), 1, 2, 3, true).tag = "RoadEnd";

		Vehicle(false);
		Vehicle(true);
		Railway();

		// A trigger 7 wide across the bus's lane (x = -7 to 0) at z = 60, between the first stop
		// and the junction.
		Box(Make("CheckPoint", null, -3.5f, 1, 60), 7, 2, 1, true).gameObject.AddComponent<TestCollision>();
		Mesh(Make("ParkHereSign", null, -9, 2, 34)).AddComponent<testRender>();
		return bus;
	}

	/// <summary>A pedestrian at x on the junction's crossing, who crosses while the post shows red.</summary>
	public static void Pedestrian(string name, float x, GameObject post, GameObject junction)
	{
		// Yaw 90 turns the walker's forward from +z to +x, across the road; start_rotation below
		// holds the same angle.
		GameObject walker = Make(name, null, x, 0, junction.transform.position.z, 90);
		walker.tag = "WalkingPeople";
		// The 1.8-tall trigger is raised by half its height so that it stands on y = 0.
		Box(walker, 0.5f, 1.8f, 0.5f, true).center = new Vector3(0, 0.9f, 0);
		walker.AddComponent<Rigidbody>();
		walker.AddComponent<Animation>();
		WalkingPeopleAI people = walker.AddComponent<WalkingPeopleAI>();
		people.SignalPost = post;
		people.ParentTrafficSystem = junction;
		people.start_rotation = 90;
	}

	static GameObject Bus(int selectedBus)
	{
		// 1-4 give a single decker, 5-8 a double decker and 9 or more a school bus; for example, 6
		// sets doubleDecker and 9 sets school.
		bool doubleDecker = selectedBus >= 5 && selectedBus <= 8, school = selectedBus >= 9;
		GameObject bus = Make(school ? "schoolbus" : doubleDecker ? "DoubleDeckerBus" : "SingleDeckerBus", null, -3.5f, 0, 0);
		bus.tag = "PlayerBus";
		// A solid 2.5 x 2.6 x 10 box with its centre raised to 2.1, so it spans y = 0.8 to 3.4 and
		// z = -5 to 5 about the bus; the stop bays and the front trigger are sized against this
		// length.
		Box(bus, 2.5f, 2.6f, 10, false).center = new Vector3(0, 2.1f, 0);
		bus.AddComponent<Rigidbody>();

		// Child 0 holds the wheel colliders, child 1 is the body.
		Transform wheels = Make(school ? "Wheel Transform" : "WheelTransform", bus.transform, 0, 0, 0).transform;
		Mesh(Make("Body", bus.transform, 0, 2.1f, 0));
		MoveBus move = bus.AddComponent<MoveBus>();
		// Wheel colliders sit at x = ±1.1 and z = ±3.5, 0.6 up with radius 0.5; the mesh
		// transforms below share those places but hang from the bus, not from the wheel holder.
		move.FL_Wheel = Wheel(doubleDecker ? "FL_Wheel1" : "FL_Wheel", wheels, -1.1f, 3.5f);
		move.FR_Wheel = Wheel("FR_Wheel", wheels, 1.1f, 3.5f);
		move.RL_Wheel = Wheel("RL_Wheel", wheels, -1.1f, -3.5f);
		move.RR_Wheel = Wheel("RR_Wheel", wheels, 1.1f, -3.5f);
		move.FL_WheelTransform = Make("FL_WheelMesh", bus.transform, -1.1f, 0.6f, 3.5f).transform;
		move.FR_WheelTransform = Make("FR_WheelMesh", bus.transform, 1.1f, 0.6f, 3.5f).transform;
		move.RL_WheelTransform = Make("RL_WheelMesh", bus.transform, -1.1f, 0.6f, -3.5f).transform;
		move.RR_WheelTransform = Make("RR_WheelMesh", bus.transform, 1.1f, 0.6f, -3.5f).transform;
		move.SteeringWheel1 = Make("SteeringWheel1", bus.transform, -0.8f, 1.8f, 4.2f);
		// Tuning values read by MoveBus; the reverse limit is given as a negative speed.
		move.EngineTorque = 300;
		move.HandelingCapacity = 30;
		move.MaxForwardSpeed = 60;
		move.MaxReverseSpeed = -20;
		bus.AddComponent<TrafficRule>();
		bus.AddComponent<BusHealth>();
		// Two AntiRollBar components sit on one object, one for the front axle and one for the
		// rear, each given the left and right wheel of its pair.
		AntiRollBar front = bus.AddComponent<AntiRollBar>(), rear = bus.AddComponent<AntiRollBar>();
		front.wheelL = move.FL_Wheel;
		front.wheelR = move.FR_Wheel;
		rear.wheelL = move.RL_Wheel;
		rear.wheelR = move.RR_Wheel;

		// A trigger 1 long from z = 5 to 6, just ahead of the front face of the bus box.
		Box(Make("FrontTrigger", bus.transform, 0, 1.5f, 5.5f), 2.5f, 2, 1, true).gameObject.AddComponent<BusBackCheckTraffic>();
		// x = -1.8 is just outside the bus's left side at -1.25, the kerb side when traffic keeps
		// left; Passenger finds BoardingPoint, InsideBus and InsideAngle by these names.
		Box(Make("BoardingPoint", bus.transform, -1.8f, 1, 3), 1, 2, 1, true);
		Box(Make("InsideBus", bus.transform, -0.5f, 1, 3), 0.8f, 2, 0.8f, true);
		Make("InsideAngle", bus.transform, 0, 1, 2);
		// On the same side as the door, at z = -2, where the alighting passenger is placed.
		Box(Make("OutsideBus", bus.transform, -1.8f, 1, -2), 1, 2, 1, true);
		// Animation and testAnim both go on the Conductor object; .gameObject steps back from the
		// component to that object.
		Make("Conductor", bus.transform, 0.5f, 1.5f, 4).AddComponent<Animation>().gameObject.AddComponent<testAnim>();
		return bus;
	}

	static WheelCollider Wheel(string name, Transform parent, float x, float z)
	{
		WheelCollider wheel = Make(name, parent, x, 0.6f, z).AddComponent<WheelCollider>();
		wheel.radius = 0.5f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}

	/// <summary>A stop on the left kerb at z; its bay on the bus's lane fits the bus between its two end triggers.</summary>
	static GameObject BusStop(string name, int id, float z, GameObject bus, GameObject[] stops)
	{
		// The stop stands at x = -8, so children at local x 4.5 fall on x = -3.5, the bus's lane.
		GameObject stop = Make(name, null, -8, 0, z);
		ParkingInfo info = stop.AddComponent<ParkingInfo>();
		info.BusStopId = id;
		info.NumberOfPassengers = 2;
		info.BusParkingSpot = Mesh(Make("ParkingSpot", stop.transform, 4.5f, 0.01f, 0));
		// The end triggers span local z = 4 to 6 and -6 to -4. GameControlManager counts the bus
		// in the bay while its 10-long box touches both, which means its centre is within 1 of the
		// stop's z: at the stop at z = 40, between 39 and 41.
		info.FrontCollider = Box(Make("FrontCollider", stop.transform, 4.5f, 1, 5), 3, 2, 2, true).gameObject;
		info.BackCollider = Box(Make("BackCollider", stop.transform, 4.5f, 1, -5), 3, 2, 2, true).gameObject;
		// A 12-long trigger at world x = -7.5 to -7, between the kerb and the lane, tagged
		// SideCollider.
		Box(Make("SideCollider", stop.transform, 0.75f, 1, 0), 0.5f, 2, 12, true).tag = "SideCollider";

		// A school bus's route has students waiting; the others have the stop's passengers.
		bool school = BusSelectionManager.selected_bus >= 9;
		// Every stop gets both the passengers and the student; only one set is active, and the
		// other stays in the scene switched off.
		info.PassengersToBoard = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Local z = i * 3 - 2 puts the two passengers at -2 and 1 along the kerb, both waiting
			// to board at this stop's id.
			info.PassengersToBoard[i] = Passenger(name + "Passenger" + (i + 1), stop.transform, -0.5f, 1, i * 3 - 2, 90, "BoardingPassenger", bus, stops, id);
			info.PassengersToBoard[i].SetActive(!school);
		}
		// The student stands between them at z = -0.5.
		info.school_student = Passenger(name + "Student", stop.transform, -0.5f, 1, -0.5f, 90, "BoardingPassenger", bus, stops, id);
		info.school_student.SetActive(school);
		return stop;
	}

	/// <summary>A passenger with a box, a kinematic body and a "ROOTJ" joint box; the bus's door and inside points at every index.</summary>
	static GameObject Passenger(string name, Transform parent, float x, float y, float z, float yaw, string tag, GameObject bus, GameObject[] stops, int stopId)
	{
		GameObject p = Make(name, parent, x, y, z, yaw);
		p.tag = tag;
		Box(p, 0.5f, 1.8f, 0.5f, false);
		p.AddComponent<Rigidbody>();
		p.AddComponent<Animation>();
		PassengerAI ai = p.AddComponent<PassengerAI>();
		Transform door = bus.transform.FindChild("BoardingPoint"), angle = bus.transform.FindChild("InsideAngle");
		GameObject inside = bus.transform.FindChild("InsideBus").gameObject;
		// All three slots hold the same door, inside point and angle, so any index PassengerAI
		// uses reaches this bus's one door.
		ai.BoardingPoints = new[] { door, door, door };
		ai.InsideBus = new[] { inside, inside, inside };
		ai.InsideBusAngle = new[] { angle, angle, angle };
		ai.AllBusStop = stops;
		ai.BusStopId = stopId;
		ai.WalkingSpeed = 0.03f;
		// Only boarding passengers get the ROOTJ child, a small solid box 0.2 below the
		// passenger's origin; the alighting one has none.
		if (tag == "BoardingPassenger")
			Box(Make("ROOTJ", p.transform, 0, -0.2f, 0), 0.3f, 0.3f, 0.3f, false);
		return p;
	}

	static GameObject Post(string name, GameObject system, float x, float z, float yaw, bool stopLine)
	{
		// Made as a child of its system, so x and z are offsets from it, and yaw turns the post
		// together with its children.
		GameObject post = Make(name, system.transform, x, 0, z, yaw);
		SignalPost lights = post.AddComponent<SignalPost>();
		lights.GreenOn = lamps[0];
		lights.GreenOff = lamps[1];
		lights.YellowOn = lamps[2];
		lights.YellowOff = lamps[3];
		lights.RedOn = lamps[4];
		lights.RedOff = lamps[5];
		// Lamp objects are stacked at heights 3, 3.4 and 3.8, each with its own material, so each
		// lamp's material can be set apart from the others.
		lights.GreenLight = Mesh(Make("GreenLight", post.transform, 0, 3, 0));
		lights.YellowLight = Mesh(Make("YellowLight", post.transform, 0, 3.4f, 0));
		lights.RedLight = Mesh(Make("RedLight", post.transform, 0, 3.8f, 0));
		if (stopLine)
		{
			Make("polySurface1", post.transform, 0, 2, 0);
			// A 7 x 2 x 1 trigger whose centre at local x 4.5 makes it reach from 1 to 8 out from
			// the post, covering one lane.
			Box(Make("SignalStop", post.transform, 4.5f, 1, 0), 7, 2, 1, true).tag = "SignalStop";
		}
		return post;
	}

	/// <summary>
	/// Filled in Build before the first Post; every post shares these six materials.
	/// </summary>
	static Material[] lamps;

	/// <summary>The AI car or the ambulance, on a closed loop of waypoint triggers round both lanes.</summary>
	static void Vehicle(bool ambulance)
	{
		// Both vehicles are tagged AICar, but their waypoints carry different tags, so each
		// follows its own loop.
		string name = ambulance ? "Ambulance" : "AICar1", tag = ambulance ? "AmbulanceWaypoint" : "Waypoint";
		// The car starts in the bus's lane at z = 30 facing +z; the ambulance starts in the other
		// lane at z = 60, turned 180 to face -z.
		GameObject car = ambulance ? Make(name, null, 3.5f, 0, 60, 180) : Make(name, null, -3.5f, 0, 30);
		car.tag = "AICar";
		Box(car, 2, 1.8f, 4.5f, false).center = new Vector3(0, 0.9f, 0);
		car.AddComponent<Rigidbody>();
		// Up its lane to the end ahead, round through a point on the divider's line, and back down the other lane.
		float x = car.transform.position.x, ahead = ambulance ? -90 : 170, back = ambulance ? 190 : -70, turn = ambulance ? -8 : 8;
		// For the car, x = -3.5 gives (-3.5, 170), (0, 178), (3.5, 170), (3.5, -70), (0, -78),
		// (-3.5, -70). For the ambulance, x = 3.5 and the values change sides: (3.5, -90), (0,
		// -98), (-3.5, -90), (-3.5, 190), (0, 198), (3.5, 190).
		float[,] loop = { { x, ahead }, { 0, ahead + turn }, { -x, ahead }, { -x, back }, { 0, back - turn }, { x, back } };
		GameObject[] waypoints = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			waypoints[i] = Make(name + "Waypoint" + i, null, loop[i, 0], 0, loop[i, 1]);
			waypoints[i].tag = tag;
			// Waypoints are 1 x 2 x 1 triggers, raised so that they stand on the road.
			Box(waypoints[i], 1, 2, 1, true).center = new Vector3(0, 1, 0);
		}
		// Two points 0.8 to either side of centre and 2.4 ahead, just past the front face of the
		// car box at 2.25.
		GameObject ray1 = Make("FrontPoint1", car.transform, -0.8f, 0.9f, 2.4f), ray2 = Make("FrontPoint2", car.transform, 0.8f, 0.9f, 2.4f);
		if (ambulance)
		{
			AIAmbulance ai = car.AddComponent<AIAmbulance>();
			ai.Waypoints = waypoints;
			ai.WaypointTagName = tag;
			ai.speed = 0.2f;
			ai.frontPoint1 = ray1;
			ai.frontPoint2 = ray2;
			// The ambulance returns here; only the AI car gets the PeopleCheck trigger below.
			return;
		}
		AIVehicle vehicle = car.AddComponent<AIVehicle>();
		vehicle.Waypoints = waypoints;
		vehicle.WaypointTagName = tag;
		vehicle.speed = 0.15f;
		vehicle.frontPoint1 = ray1;
		vehicle.frontPoint2 = ray2;
		// A 5-long trigger from z = 2.5 to 7.5 in front of the car.
		Box(Make("PeopleCheck", car.transform, 0, 0.9f, 5), 2, 1.8f, 5, true).gameObject.AddComponent<CheckCollisionWithPeople>();
	}

	/// <summary>The track crosses the road at z = 150; the train shuttles between its two terminals.</summary>
	static void Railway()
	{
		// Yaw 90 turns the train so that its 20-long box lies along x, the track's direction,
		// starting at x = -50.
		GameObject train = Make("Train", null, -50, 1.5f, 150, 90);
		Box(train, 3, 3, 20, true);
		train.AddComponent<Rigidbody>();
		train.AddComponent<TrainMovement>();
		// The terminals at x = -62 and 62 lie beyond the edges of the ground at ±30.
		Box(Make("Terminal1", null, -62, 1.5f, 150), 2, 3, 4, true);
		Box(Make("Terminal2", null, 62, 1.5f, 150), 2, 3, 4, true);
		// The two sensors, each 26 wide, cover x = -25 to 1 and -1 to 25, overlapping by 2 at the
		// road's middle.
		Box(Make("sensor", null, -12, 1.5f, 150), 26, 3, 4, true);
		Box(Make("sensor2", null, 12, 1.5f, 150), 26, 3, 4, true);
		foreach (string name in new[] { "Gate1", "Gate2" })
		{
			// Gate1 stands at (-9, 146) before the track and Gate2 at (9, 154) after it, each with
			// two barrier children 1 unit to either side.
			GameObject gate = Make(name, null, name == "Gate1" ? -9 : 9, 0, name == "Gate1" ? 146 : 154);
			RaiwayCrossingGate barriers = gate.AddComponent<RaiwayCrossingGate>();
			barriers.Gate1 = Make("Barrier1", gate.transform, -1, 1, 0);
			barriers.Gate2 = Make("Barrier2", gate.transform, 1, 1, 0);
			barriers.Gate1.transform.rotation = Quaternion.Euler(90, 0, 0);
			barriers.Gate2.transform.rotation = Quaternion.Euler(-90, 0, 0);
		}
	}

	/// <summary>The 1280x720 screen's buttons, wheel, speedometer, sound toggles, health bar and stop arrow.</summary>
	static void Hud(GameObject bus, GameObject[] stops)
	{
		GameObject hud = Make("HUD", null, 0, 0, 0);
		TouchControl touch = hud.AddComponent<TouchControl>();
		// pixelInset counts from the bottom left, so on the 1280 x 720 screen Accelerate covers x
		// 1100-1240 and y 40-180, Brake covers x 940-1080 beside it, and Gear covers x 1100-1220
		// and y 520-640.
		touch.Accelerate = Button("Accelerate", hud, 1100, 40, 140);
		touch.Brake = Button("Brake", hud, 940, 40, 140);
		touch.Gear = Button("Gear", hud, 1100, 520, 120);
		touch.ForwarGear = new Texture2D(1, 1) { name = "ForwardGear" };
		touch.ReverseGear = new Texture2D(1, 1) { name = "ReverseGear" };
		hud.AddComponent<Drag>();
		Make("SteeringWheel", hud.transform, 0, 0, 0).AddComponent<SteeringControl>().wheel = new Texture2D(1, 1);

		// The host finds this object by the name SpeedText to read the speed on its tk2dTextMesh.
		GameObject speedText = Make("SpeedText", hud.transform, 0, 0, 0);
		speedText.AddComponent<tk2dTextMesh>();
		Make("Speedometer", hud.transform, 0, 0, 0).AddComponent<SpeedoMeter>().SpeedText = speedText;

		SoundOnOff sound = Make("SoundSettings", hud.transform, 0, 0, 0).AddComponent<SoundOnOff>();
		sound.sound = Make("SoundToggle", hud.transform, 0, 0, 0);
		sound.sound.AddComponent<tk2dSprite>().spriteId = 25;
		sound.music = Make("MusicToggle", hud.transform, 0, 0, 0);
		sound.music.AddComponent<tk2dSprite>().spriteId = 4;

		bus.GetComponent<BusHealth>().HealthBar = Make("HealthBar", hud.transform, 0, 0, 0);
		DirectionalArrow arrow = Make("Arrow", hud.transform, 0, 0, 0).AddComponent<DirectionalArrow>();
		arrow.AllBusStop = stops;
		arrow.Arrow = arrow.transform;
		Make("Passengerkilled", hud.transform, 0, 0, 0).AddComponent<Animation>();
	}

	static GUITexture Button(string name, GameObject hud, float x, float y, float size)
	{
		GUITexture button = Make(name, hud.transform, 0, 0, 0).AddComponent<GUITexture>();
		// x and y are the lower-left corner; the button is square, with size pixels on each side.
		button.pixelInset = new Rect(x, y, size, size);
		return button;
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z, float yaw = 0)
	{
		GameObject o = new GameObject(name);
		// The parent is set before the local pose, so x, y, z and yaw are relative to the parent;
		// with a null parent they are world values.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		// Only yaw about y is set; pitch and roll stay zero.
		o.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return o;
	}

	static BoxCollider Box(GameObject o, float x, float y, float z, bool trigger)
	{
		// The box keeps its default centre, so callers raise it with .center when the object's
		// origin is at its base.
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static GameObject Mesh(GameObject o)
	{
		// Each rendered object gets a fresh material named after it, so no two objects share one.
		o.AddComponent<MeshRenderer>().material = new Material { name = o.name };
		return o;
	}
}
