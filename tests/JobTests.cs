using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job: each builds the example's level, plays it with the player's input and the host's
/// moves, and reads what the scripts computed.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Each PlayerLoop.Frame adds 1/60 s to Time.time, so Frames(60) is one second of game time and
	/// Frames(1810) is about 30.17 s.
	/// </summary>
	static void Frames(int count) { for (; count > 0; count--) PlayerLoop.Frame(1 / 60f); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Sets the world position, so an object with a parent gets whatever local position puts it at
	/// these coordinates.
	/// </summary>
	static void Place(string name, float x, float y, float z) { Find(name).transform.position = new Vector3(x, y, z); }
	static void Mouse(bool down, float x, float y) { Input.SetMouseButton(down, new Vector3(x, y, 0)); }

	static void Pedestrian2(float x) { Level.Pedestrian("Pedestrian2", x, Find("SignalPost1"), Find("TrafficSignal")); }

	/// <summary>
	/// The stub wheels never compute rpm, so the tests set all four to stand for the speed the
	/// physics would give; 0 stands for wheels at rest.
	/// </summary>
	static void Rpm(MoveBus bus, float rpm)
	{
		foreach (WheelCollider wheel in new[] { bus.FL_Wheel, bus.FR_Wheel, bus.RL_Wheel, bus.RR_Wheel }) wheel.rpm = rpm;
	}

	/// <summary>
	/// Standard error goes to a string buffer while play runs and is put back in finally, so an
	/// assertion failing inside play does not leave the capture in place. Splitting on the platform
	/// newline gives one element per written line, which lets Assert.Contains match a whole line
	/// exactly.
	/// </summary>
	static string[] LogOf(Action play)
	{
		StringWriter log = new StringWriter();
		TextWriter standardError = Console.Error;
		Console.SetError(log);
		try { play(); }
		finally { Console.SetError(standardError); }
		return log.ToString().Split(Environment.NewLine);
	}

	[Fact]
	public void AcceleratingCoastingBrakingReversingAndTopSpeed()
	{
		MoveBus bus = Level.Build(1).GetComponent<MoveBus>();
		Mouse(true, 1150, 100); // the Accelerate button
		Frames(3);
		Assert.Equal(300, bus.RL_Wheel.motorTorque);
		Assert.Equal(300, bus.RR_Wheel.motorTorque);
		Rpm(bus, 400); // 75 km/h, past MaxForwardSpeed
		Frames(2);
		Assert.Equal(0, bus.RL_Wheel.motorTorque);
		Rpm(bus, 0);
		Mouse(false, 1150, 100);
		Frames(3);
		Assert.Equal(0, bus.RL_Wheel.motorTorque);
		Assert.Equal(20, bus.RL_Wheel.brakeTorque);
		Assert.Equal(20, bus.RR_Wheel.brakeTorque);
		Input.SetKey(KeyCode.Space, true);
		Frames(1);
		Assert.Equal(50, bus.RL_Wheel.brakeTorque);
		Input.SetKey(KeyCode.Space, false);
		// Gear is held for one frame and released before Accelerate is pressed again, so the last
		// three frames see only Accelerate held.
		Mouse(true, 1150, 560); // the Gear button
		Frames(1);
		Mouse(false, 1150, 560);
		Mouse(true, 1150, 100);
		Frames(3);
		Assert.Equal(-300, bus.RR_Wheel.motorTorque);
	}

	[Fact]
	public void DraggingTheWheelSteersAndReleasedItReturns()
	{
		MoveBus bus = Level.Build(1).GetComponent<MoveBus>();
		Input.SetTouch(0, TouchPhase.Began, new Vector2(245, 380)); // near the top of the wheel, above its centre at (245, 175)
		Frames(1);
		// The touch starts 205 px straight above the centre and moves to 100 px straight left of
		// it, a 90 degree counterclockwise sweep, which the assertions read as -0.25 of a turn.
		Input.SetTouch(0, TouchPhase.Moved, new Vector2(145, 175)); // a quarter turn round
		Frames(3);
		Assert.Equal(-0.25f, SteeringControl.x, 3);
		Assert.Equal(-7.5f, bus.FL_Wheel.steerAngle, 3);
		Assert.Equal(-7.5f, bus.FR_Wheel.steerAngle, 3);
		Input.SetTouch(0, TouchPhase.Ended, new Vector2(145, 175));
		// Ten frames after release the wheel is only partway back, between -0.2 and -0.01.
		// Assert.Equal on a float without a precision then needs exactly 0 twenty frames later.
		Frames(10);
		Assert.InRange(SteeringControl.x, -0.2f, -0.01f);
		Frames(20);
		Assert.Equal(0, SteeringControl.x);
	}

	[Fact]
	public void TheSpeedometerShowsTheWheelsSpeed()
	{
		Rpm(Level.Build(1).GetComponent<MoveBus>(), 100); // 19 km/h, shown times 5
		Frames(2);
		Assert.Equal("95Km/Hr", Find("SpeedText").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void TheCameraSwingsRoundBehindTheBus()
	{
		// The bus sits at z 40 facing +x. After 5 frames the camera is still between z 30.5 and
		// 39. After 240 more frames, four seconds, it rests at x -13.5, which is 10 units behind
		// the bus's -3.5, at height 5 and at the bus's z.
		GameObject bus = Level.Build(1);
		bus.transform.position = new Vector3(-3.5f, 0, 40);
		bus.transform.rotation = Quaternion.Euler(0, 90, 0);
		Transform camera = Find("Main Camera").transform;
		Frames(5);
		Assert.InRange(camera.position.z, 30.5f, 39);
		Frames(240);
		Assert.Equal(-13.5f, camera.position.x, 1);
		Assert.Equal(5, camera.position.y, 1);
		Assert.Equal(40, camera.position.z, 1);
	}

	[Fact]
	public void TheAntiRollBarPushesTheWheelsOfARolledBusApart()
	{
		// PlayerLoop.Frame clears every Rigidbody's forces at its start, so after one frame the
		// list holds only that frame's four AddForceAtPosition calls. The first is applied at the
		// front-left wheel, and the second pushes along y with the same size the other way.
		GameObject bus = Level.Build(1);
		bus.transform.rotation = Quaternion.Euler(0, 0, 3); // the left wheels sit lower
		Frames(1);
		var forces = bus.rigidbody.forces;
		Assert.Equal(4, forces.Count);
		Assert.Equal(bus.GetComponent<MoveBus>().FL_Wheel.transform.position, forces[0].position);
		Assert.True(forces[0].force.y > 1000);
		Assert.Equal(-forces[0].force.y, forces[1].force.y, 3);
	}

	[Fact]
	public void ABusWithItsFrontWheelsOffTheGroundForOver100FramesFails()
	{
		// At height 10 the ground lies beyond the downward ray each WheelCollider casts, so every
		// wheel reads as off the ground. Frame 100 still passes and frame 101 fails.
		Level.Build(1).transform.position = new Vector3(-3.5f, 10, 0);
		Frames(100);
		Assert.False(GameControlManager.isLevelFailed);
		Frames(1);
		Assert.True(GameControlManager.isLevelFailed);
	}

	[Fact]
	public void TheAICarDrivesItsLoopAndStopsForTheBusARedLightAndPeople()
	{
		// Each section sets one obstacle in the car's path and checks both its state and that it
		// stays at z 39. Afterwards the obstacle is moved out of the way (bus to z 0, passenger to
		// -8.5, 1, 38), so the next check sees only its own case.
		GameObject bus = Level.Build(1);
		AIVehicle car = Find("AICar1").GetComponent<AIVehicle>();
		Frames(60);
		Assert.Equal(39, car.transform.position.z, 1);

		bus.transform.position = new Vector3(-3.5f, 0, 52);
		Frames(30);
		Assert.Equal(CarState.stop, car.state);
		Assert.Equal(39, car.transform.position.z, 1);
		bus.transform.position = new Vector3(-5.5f, 0, 52); // ahead of the left ray only
		Place("BusStop1Passenger1", -2.7f, 1, 45); // a passenger ahead of the right ray
		Frames(2);
		Assert.Equal(CarState.stop, car.state);
		Place("BusStop1Passenger1", -8.5f, 1, 38);

		bus.transform.position = new Vector3(-3.5f, 0, 0);
		Place("Pedestrian", -3.5f, 0, 44);
		Pedestrian2(-3f);
		Place("Pedestrian2", -3f, 0, 44);
		Frames(30);
		Assert.True(car.WalkingPeopleAhead);
		Assert.Equal(39, car.transform.position.z, 1);
		Place("Pedestrian", -9.5f, 0, 84);
		Frames(2);
		Assert.Equal(CarState.stop, car.state); // the other pedestrian is still ahead
		Place("Pedestrian2", 9.5f, 0, 84);
		Frames(2);
		Assert.Equal(CarState.move, car.state);

		// After 20 frames here the car has moved on to index 1. The loop then sets it onto
		// waypoints 1 to 5 in turn with one frame each, and reaching the last one wraps the index
		// to 0.
		car.transform.position = new Vector3(-3.5f, 0, 166);
		car.transform.rotation = Quaternion.identity;
		Frames(20);
		Assert.Equal(1, car.index);
		for (int i = 1; i < 6; i++)
		{
			car.transform.position = car.Waypoints[i].transform.position;
			Frames(1);
		}
		Assert.Equal(0, car.index); // wraps after the last waypoint

		car.transform.position = new Vector3(3.5f, 0, 90); // on the other lane's stop line, red from the start
		car.transform.rotation = Quaternion.Euler(0, 180, 0);
		Frames(30);
		Assert.True(car.OnRedSignal);
		Assert.Equal(90, car.transform.position.z, 1);
	}

	[Fact]
	public void TheAmbulanceReportsTheBusAheadOfIt()
	{
		GameObject bus = Level.Build(1);
		bus.transform.position = new Vector3(3.5f, 0, 45); // in the ambulance's lane, within its rays
		Frames(1);
		Assert.True(GameControlManager.isAmbulanceBehind);
		Assert.Equal(AmbulanceState.stop, Find("Ambulance").GetComponent<AIAmbulance>().state);
		bus.transform.position = new Vector3(5.3f, 0, 45); // ahead of the first ray only
		Place("BusStop1Passenger1", 2.7f, 1, 50); // a passenger ahead of the second
		Frames(1);
		Assert.Equal(AmbulanceState.stop, Find("Ambulance").GetComponent<AIAmbulance>().state);
		// The bus leaves the ambulance's lane, and one frame later the static flag is false again.
		bus.transform.position = new Vector3(-3.5f, 0, 0);
		Frames(1);
		Assert.False(GameControlManager.isAmbulanceBehind);
	}

	[Fact]
	public void TheLightsCycleRoundTheJunctionsPosts()
	{
		// At 60 frames a second the checks fall after 1507 frames (about 25.1 s), 1807 (about 30.1
		// s) and 3607 (about 60.1 s). Assert.Same requires the renderer to hold the very material
		// object stored on the post, not merely an equal one.
		Level.Build(1);
		Place("Pedestrian", 10.5f, 0, 84); // resting at the far kerb, so it holds no light red
		SignalPost post0 = Find("SignalPost1").GetComponent<SignalPost>(), post1 = Find("SignalPost2").GetComponent<SignalPost>();
		Frames(2);
		Assert.Equal(Signal.Green, post0.SignalLight);
		Assert.Equal(Signal.Red, post1.SignalLight);
		Assert.Same(post0.GreenOn, post0.GreenLight.renderer.material);
		Assert.Same(post1.RedOn, post1.RedLight.renderer.material);
		Frames(1505);
		Assert.Equal(Signal.Yellow, post0.SignalLight);
		Assert.Same(post0.YellowOn, post0.YellowLight.renderer.material);
		Assert.Same(post0.GreenOff, post0.GreenLight.renderer.material);
		Frames(300);
		Assert.Equal(Signal.Red, post0.SignalLight);
		Assert.Equal(Signal.Green, post1.SignalLight);
		Assert.Same(post1.GreenOn, post1.GreenLight.renderer.material);
		Frames(1800);
		Assert.Equal(0, Find("TrafficSignal").GetComponent<TrafficSignal>().currentSignal); // back to post 0 after the last

		Assert.Equal(Signal.Green, Find("ZebraPost1").GetComponent<SignalPost>().SignalLight);
		Assert.Equal(Signal.Red, Find("ZebraPost2").GetComponent<SignalPost>().SignalLight);
	}

	[Fact]
	public void APedestrianCrossesOnRedTurnsAtTheKerbAndFailsTheLevelWhenHit()
	{
		Level.Build(1);
		WalkingPeopleAI walker = Find("Pedestrian").GetComponent<WalkingPeopleAI>();
		Pedestrian2(10.5f); // waiting at the far kerb
		Frames(1810); // post 0 turns red at 30 s
		Assert.True(walker.move);
		Assert.True(TrafficSignal.is_character_moving);
		Assert.InRange(walker.transform.position.x, -9.45f, -9);
		// Setting the walker on the far kerb stands for the rest of its crossing. Thirty frames
		// later it must be idle and facing 270 degrees, with start_rotation -90 for the crossing
		// back.
		walker.transform.position = new Vector3(9.5f, 0, 84);
		Frames(30);
		Assert.False(walker.move);
		Assert.Equal(WalkingPeopleStatus.idle, walker.walking_people_status);
		Assert.Equal(270, walker.transform.eulerAngles.y, 1);
		Assert.Equal(-90, walker.start_rotation); // the next crossing goes back

		// Rebuilding the level replaces the scene objects, so the walker is looked up again before
		// the second run.
		GameObject bus = Level.Build(1);
		walker = Find("Pedestrian").GetComponent<WalkingPeopleAI>();
		Frames(1810);
		bus.transform.position = walker.transform.position;
		Frames(1);
		// The stub's == treats a destroyed object as null, so this passes once the walker is
		// destroyed, where Assert.Null would test only the reference.
		Assert.True(walker == null);
		Assert.True(GameControlManager.isLevelFailed);
	}

	[Fact]
	public void TheTrainClosesTheGatesShuttlesAndFailsTheLevelOnTheBus()
	{
		GameObject bus = Level.Build(1);
		TrainMovement train = Find("Train").GetComponent<TrainMovement>();
		RaiwayCrossingGate gate = Find("Gate1").GetComponent<RaiwayCrossingGate>();
		Frames(100); // the train on the sensor
		Assert.Equal(RailwayCrossingState.Closed, gate.rail_cross_status);
		Assert.InRange(gate.Gate1.transform.eulerAngles.x, 1, 80);

		// After 590 frames (about 9.8 s) the train must be stopped, and after 20 more it is moving
		// back, shown by x dropping below 52.
		train.transform.position = new Vector3(52, 1.5f, 150); // at Terminal2
		Frames(590);
		Assert.Equal(TrainState.Stop, train.train_state);
		Frames(20);
		Assert.Equal(TrainState.MoveBackward, train.train_state);
		Assert.True(train.transform.position.x < 52);

		// Bus and train are set on the same point, so their colliders overlap when the next frame
		// checks triggers.
		bus.transform.position = new Vector3(-3.5f, 0, 150);
		train.transform.position = new Vector3(-3.5f, 1.5f, 150);
		Frames(1);
		Assert.True(GameControlManager.isLevelFailed);
	}

	[Fact]
	public void CrossingTheStopLineCostsHealthUntilTheLevelFails()
	{
		GameObject bus = Level.Build(1);
		// Each round sets the front trigger on the stop line for one frame and then moves it away
		// to z 90. PlayerLoop sends OnTriggerEnter only for a pair that was not touching the frame
		// before, so staying on the line would only repeat OnTriggerStay. The first crossing
		// leaves 95 health and a 0.95 bar, and twenty crossings at 5 each bring it to 0.
		for (int i = 1; i <= 20; i++)
		{
			bus.transform.position = new Vector3(-3.5f, 0, 75); // the front trigger on the stop line
			Frames(1);
			bus.transform.position = new Vector3(-3.5f, 0, 90);
			Frames(1);
			if (i > 1) continue;
			Assert.Equal(95, BusHealth.bus_health);
			Assert.True(GameControlManager.isSignalBroken);
			Assert.Equal(0.95f, Find("HealthBar").transform.localScale.x, 3);
			Assert.False(GameControlManager.isLevelFailed);
		}
		Assert.Equal(0, BusHealth.bus_health);
		Assert.True(GameControlManager.isLevelFailed);
	}

	[Fact]
	public void TheWrongLaneTakesTheDividerBesideBothWheels()
	{
		GameObject bus = Level.Build(1);
		bus.transform.position = new Vector3(3.5f, 0, -62); // only the front wheel is beside the divider
		Frames(1);
		Assert.False(MoveBus.is_wrongLane);
		bus.transform.position = new Vector3(3.5f, 0, 0);
		Frames(1);
		Assert.True(MoveBus.is_wrongLane);
		bus.transform.position = new Vector3(-3.5f, 0, 0); // back in its lane, where the rays hit nothing
		Frames(1);
		Assert.False(MoveBus.is_wrongLane);
	}

	[Fact]
	public void PassengersBoardAtTheStopAndTheNextStopBecomesActive()
	{
		Level.Build(1).transform.position = new Vector3(-3.5f, 0, 40);
		Frames(2);
		Assert.True(GameControlManager.BusParked);
		Assert.True(ParkingInfo.turnGreen);
		Assert.False(Find("BusStop1").GetComponent<ParkingInfo>().BusParkingSpot.GetComponent<MeshRenderer>().enabled);
		PassengerAI[] boarding = { Find("BusStop1Passenger1").GetComponent<PassengerAI>(), Find("BusStop1Passenger2").GetComponent<PassengerAI>() };
		// About 6.7 s lets both passengers reach the climb. Each is then set inside the bus by
		// hand, with one frame apiece, and one frame more completes the stop.
		Frames(400);
		foreach (PassengerAI passenger in boarding)
		{
			Assert.Equal(PassengerState.Climb, passenger.passengerState);
			passenger.transform.position = Find("InsideBus").transform.position; // as the climb would
			Frames(1);
		}
		Frames(1);
		Assert.Equal(1, Find("GameManager").GetComponent<GameControlManager>().BusStopCompleted);
		Assert.False(GameControlManager.BusParked);
		Assert.True(Find("BusStop2").GetComponent<ParkingInfo>().isActive);
		Assert.Same(Find("BusStop2"), Find("Arrow").GetComponent<DirectionalArrow>().targetGameObject);

		// Bus 9 is the school bus, as the theory below names it. Its first stop boards a single
		// passenger, the stop's school_student.
		Level.Build(9);
		Frames(1);
		ParkingInfo stop = Find("BusStop1").GetComponent<ParkingInfo>();
		Assert.Equal(1, stop.NumberOfPassengers);
		Assert.Same(stop.school_student, stop.PassengersToBoard[0]);
	}

	[Fact]
	public void AnAlightingPassengerStepsOutAndWalksToTheStop()
	{
		Level.Build(1).transform.position = new Vector3(-3.5f, 0, 40);
		PassengerAI rider = Find("AlightingPassenger1").GetComponent<PassengerAI>();
		// The first frame runs Awake and Start with the rider where the level built it. It is then
		// set at the bus's exit, and 150 frames (2.5 s) take it off the bus, with no parent, to
		// the stop.
		Frames(1);
		rider.transform.position = Find("OutsideBus").transform.position;
		Frames(1);
		Assert.Equal(PassengerState.Walk, rider.passengerState);
		Assert.True(rider.move_towards_BusStop);
		Frames(150);
		Assert.True(rider.transform.parent == null);
		Assert.Equal(PassengerState.Idle, rider.passengerState);
		Assert.InRange(rider.transform.position.x, -7, -6.5f); // at the stop's side collider
	}

	[Fact]
	public void RunningOverAPassengerFailsTheLevel()
	{
		Level.Build(1).transform.position = new Vector3(-8.5f, 0, 32.5f); // the front trigger over a waiting passenger
		Frames(10);
		Assert.True(GameControlManager.isLevelFailed);
		Assert.True(Find("Passengerkilled").animation.IsPlaying("killpromtdown"));
		Assert.False(Find("GameManager").GetComponent<GameControlManager>().enabled);
	}

	[Fact]
	public void TheToggleSpritesSetSoundAndMusic()
	{
		Level.Build(1);
		// The first frame lets the scripts start and read the built sprites. The ids set by hand
		// after it are read in the next frame.
		Frames(1);
		Assert.True(SoundOnOff.is_sound_playing);
		Assert.False(SoundOnOff.is_music_playing);
		Find("SoundToggle").GetComponent<tk2dSprite>().spriteId = 26;
		Find("MusicToggle").GetComponent<tk2dSprite>().spriteId = 3;
		Frames(1);
		Assert.False(SoundOnOff.is_sound_playing);
		Assert.True(SoundOnOff.is_music_playing);
	}

	[Theory]
	[InlineData(1, "SingleDeckerBus", "FL_Wheel", -1)]
	[InlineData(5, "DoubleDeckerBus", "FL_Wheel1", -2)]
	[InlineData(9, "schoolbus", "FL_Wheel", -1)]
	public void EachBusFindsItsOwnBodyAndWheels(int picked, string name, string frontWheel, float centreOfMass)
	{
		// Each row names the body, the front wheel and the centre-of-mass height the scripts must
		// find for that bus after one frame. The double decker's front wheel has its own name, and
		// its centre of mass sits lower, at -2.
		GameObject bus = Level.Build(picked);
		Frames(1);
		DetectWorngLane lane = Find("GameManager").GetComponent<DetectWorngLane>();
		Assert.Equal(name, lane.Bus.name);
		Assert.Equal(frontWheel, lane.fl_wheel.name);
		Assert.Equal(centreOfMass, bus.rigidbody.centerOfMass.y);
		Assert.Equal(picked, Find("GameManager").GetComponent<GameControlManager>().ActiveBusNumber);
	}

	[Fact]
	public void TheSmallSceneScriptsBlinkLogPlayAndHide()
	{
		GameObject bus = Level.Build(1);
		MeshRenderer blink = Find("BlinkLight").GetComponent<MeshRenderer>();
		// Assertions inside play still run through LogOf's finally. The blink light is off after
		// 21 frames and on again 20 frames later. The mouse then goes down at y 200 and up at y
		// 400, a drag the log records as Swiping Up.
		string[] log = LogOf(() =>
		{
			Frames(21);
			Assert.False(blink.enabled);
			Frames(20);
			Assert.True(blink.enabled);
			Mouse(true, 600, 200);
			Frames(1);
			Mouse(false, 600, 400);
			Frames(1);
			bus.transform.position = new Vector3(-3.5f, 0, 60); // into the check point
			Frames(1);
		});
		Assert.Contains("Swiping Up", log);
		Assert.Contains("SingleDeckerBus", log);
		Assert.True(Find("Conductor").animation.IsPlaying("Climbing"));
		bus.transform.position = new Vector3(-3.5f, 0, 40);
		Frames(2);
		Assert.False(Find("ParkHereSign").GetComponent<MeshRenderer>().enabled);
	}
}
