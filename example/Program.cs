/*
 * Drives the level from standard input. Main checks the bus number, sets the screen to 1280 x 720,
 * builds the level, and then hands each non-empty line, split on spaces, to Run. Run changes input
 * or object state between frames, and advances the player loop only on the frames command, which
 * also prints a one-line report of the bus and the level's flags. Bad arguments of the caught
 * kinds print the usage and reading goes on; the loop ends at end of input.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity does for these scripts: builds the level for the bus picked and runs
/// the player loop on the player's input, typed one command a line.
/// </summary>
public static class Program
{
	const string Usage = "commands: frames N | key UpArrow|DownArrow|Space down|up | mouse down|up X Y | touch ID began|moved|stationary|ended X Y | place NAME X Y Z | rpm N | show NAME";

	public static int Main(string[] args)
	{
		int picked;
		// Accepts exactly one argument, an integer from 1 to 9; anything else, such as 0, 10 or
		// abc, prints the usage and exits with code 2.
		if (args.Length != 1 || !int.TryParse(args[0], out picked) || picked < 1 || picked > 9)
		{
			Console.WriteLine("usage: dotnet run --project example -- BUS   (BUS: the bus picked, 1-4 single decker, 5-8 double decker, 9 school bus)");
			return 2;
		}
		// Set before Build so that the HUD's pixel rectangles fit the screen they are laid out
		// for.
		Screen.width = 1280;
		Screen.height = 720;
		GameObject bus = Level.Build(picked);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// Missing words raise IndexOutOfRangeException, unparsable numbers FormatException,
			// and unknown enum names ArgumentException; these print the usage for that line only,
			// while other exceptions end the program.
			try { Run(words, bus); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad arguments for " + words[0] + "; " + Usage);
			}
		}
		return 0;
	}

	static void Run(string[] w, GameObject bus)
	{
		MoveBus move = bus.GetComponent<MoveBus>();
		switch (w[0])
		{
			case "frames":
				// Advances N fixed steps of 1/60 second; an N of zero or less runs no steps but
				// still prints the report.
				for (int i = int.Parse(w[1]); i > 0; i--) PlayerLoop.Frame(1 / 60f);
				GameControlManager control = GameObject.Find("GameManager").GetComponent<GameControlManager>();
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
					"t={0:F2} bus={1} speed={2} motor={3} brake={4} steer={5} health={6} wrongLane={7} signalBroken={8} ambulanceBehind={9} parked={10} stops={11}/{12} failed={13}",
					Time.time, bus.transform.position, GameObject.Find("SpeedText").GetComponent<tk2dTextMesh>().text, move.RL_Wheel.motorTorque,
					move.RL_Wheel.brakeTorque, move.FL_Wheel.steerAngle, BusHealth.bus_health, MoveBus.is_wrongLane, GameControlManager.isSignalBroken,
					GameControlManager.isAmbulanceBehind, GameControlManager.BusParked, control.BusStopCompleted, control.NumberOfBusStop, GameControlManager.isLevelFailed));
				break;
			case "key":
				// Key names must match a KeyCode exactly (UpArrow, DownArrow, Space), while touch
				// phases below are matched ignoring case.
				Input.SetKey(Enum.Parse<KeyCode>(w[1]), Down(w[2]));
				break;
			case "mouse":
				Input.SetMouseButton(Down(w[1]), new Vector3(Number(w[2]), Number(w[3]), 0));
				break;
			case "touch":
				Input.SetTouch(int.Parse(w[1]), Enum.Parse<TouchPhase>(w[2], true), new Vector2(Number(w[3]), Number(w[4])));
				break;
			case "place":
				GameObject placed = Named(w[1]);
				if (placed) placed.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
				break;
			case "rpm":
				// Sets the same rpm on all four wheel colliders.
				foreach (WheelCollider wheel in new[] { move.FL_Wheel, move.FR_Wheel, move.RL_Wheel, move.RR_Wheel }) wheel.rpm = Number(w[1]);
				break;
			case "show":
				GameObject shown = Named(w[1]);
				if (!shown) break;
				Console.WriteLine(shown.name + " at " + shown.transform.position);
				// Lists the public fields that each script's own class declares, reading static
				// ones with no instance; inherited fields are left out.
				foreach (MonoBehaviour script in shown.GetComponents<MonoBehaviour>())
					foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
						Console.WriteLine("  " + script.GetType().Name + "." + f.Name + " = " + Format(f.GetValue(f.IsStatic ? null : script)));
				break;
			default:
				Console.WriteLine("unknown command " + w[0] + "; " + Usage);
				break;
		}
	}

	static bool Down(string state)
	{
		// Accepts only the exact words down and up; anything else raises FormatException, which
		// Main reports as bad arguments.
		if (state != "down" && state != "up") throw new FormatException();
		return state == "down";
	}

	/// <summary>
	/// Uses the invariant culture, so 1.5 parses with a dot whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Named(string name)
	{
		GameObject found = GameObject.Find(name);
		// A Unity object tests false when it is null, so a missing name prints a note and the
		// caller skips the command.
		if (!found) Console.WriteLine("no object named " + name);
		return found;
	}

	static string Format(object value)
	{
		if (value == null) return "null";
		if (value is UnityEngine.Object o) return o ? o.name : "null";
		// Arrays print element by element through Format, so AllBusStop shows as [BusStop1,
		// BusStop2].
		if (value is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
