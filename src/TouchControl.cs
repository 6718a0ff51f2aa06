/*
 * Reads the accelerate, brake and gear buttons and writes the result to static driving flags. A
 * mouse click on the gear toggles forward_movement. The touch pass runs first, then the mouse
 * pass. Both write moveCar (1 forward, -1 reverse, 0 idle), MoveBus.brake and
 * MoveBus.deaccelerate.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {

	public bool forward_movement;	
	public GUITexture Accelerate;
	public GUITexture Brake;
	public GUITexture Gear;
	public Texture2D ForwarGear;
	public Texture2D ReverseGear;
	public static int moveCar=0;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	
	void Start () {

		forward_movement=true;
		TouchControl.moveCar=0;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(forward_movement)
		{
			Gear.texture=ForwarGear;

		}
		else
		{
			Gear.texture=ReverseGear;
		}
		//Check for Click on Gear for changing Gear Status!!
		if(Input.GetMouseButtonDown(0) && Gear.HitTest(Input.mousePosition) )
		{
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			Debug.Log(firstPressPos);
			if(forward_movement) forward_movement = false;
			else forward_movement = true;
		}

		AndroidControl();
		// UnityControl runs last, so when no mouse button is held it resets moveCar and brake even
		// if AndroidControl set them this frame.
		UnityControl();
		
		
	}

	void UnityControl()
	{
		if(Input.GetMouseButton(0))
		{
			if(Accelerate.HitTest(Input.mousePosition) )
			{
				MoveBus.deaccelerate=false;
				if(forward_movement)
				{ Debug.Log("Bus Accelerate");   moveCar=1;}
				if(!forward_movement)
				{moveCar=-1;}

			}
			
			if(Brake.HitTest(Input.mousePosition) )
			{
				MoveBus.brake = true;
			}
		}
		else
		{
			moveCar=0;
			MoveBus.brake = false;
			MoveBus.deaccelerate=true;
		}
	}
	
	void AndroidControl()
	{
		for (int i = 0; i<Input.touchCount; i ++)
		{
			Touch touch = Input.GetTouch(i);
			
			if(touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
			{
				if(Accelerate.HitTest(touch.position))
				{
					Debug.Log("apasa acceler");
					MoveBus.deaccelerate=false;
					if(forward_movement)
					{moveCar=1;}
					if(!forward_movement)
					{moveCar=-1;}
				}
				
				if(Brake.HitTest(touch.position))
				{
					MoveBus.brake = true;
				}
			}
			//If nothing is touched
			else
			{
				// A touch in the Ended or Canceled phase takes this branch and resets all three
				// values, even while another finger holds a pedal.
				moveCar=0;
				MoveBus.brake = false;
				MoveBus.deaccelerate=true;
			}
		}
	}
}
