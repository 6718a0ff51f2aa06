/*
 * Draws an on-screen steering wheel and turns one finger's drag around its centre into a steering
 * angle. Awake sizes the wheel rect, plus a slightly larger touch rect, by screen size. Update
 * adds the angular change between frames to finalangle and spins it back to zero once the finger
 * is released. OnGUI draws the wheel rotated by finalangle and publishes x as a fraction of a full
 * turn.
 */
using UnityEngine;

public class SteeringControl : MonoBehaviour
{
	public Texture2D wheel;
	public Rect rect;
	public Rect touchrect;
	public Vector2 pivotpoint;
	public int fingerid=-1;
	public float wheelFreeSpeed=250f;
	public float factor=1f;
	
	
	public Vector2 tpos1;
	public Vector2 tpos2;
	public float angletpos1;
	public float angletpos1final;
	public float angletpos2;
	public float angletpos2final;
	public float angletpos3final;
	public static float finalangle=0;
	public bool returning=false;

	public static float x;
	public static float PlayerCarHandling;
    private float guiRatio;
    private float sWidth;
    private Vector3 GUIsF ;

	void Awake()
	{
		Input.multiTouchEnabled=true;
		
		// Later blocks overwrite earlier ones, so the last match wins. At 1280x720 the 854x480
		// block's inner test fails, and the 1024x600 block sets the 450-pixel wheel.
		if(Screen.width>480 || Screen.height>320)
		{
			rect= new Rect(20,Screen.height-300,280,280);
			touchrect= new Rect(10,Screen.height-315,300,300);
		}
		if ((Screen.width > 854)||(Screen.height > 480))
		{
			if ((Screen.width < 1025)||(Screen.height < 601))
			{
				rect = new Rect(20,Screen.height-320,230,230);
				touchrect= new Rect(10,Screen.height-330,240,240);
				

			}
		}
		
		if ((Screen.width > 1024)||(Screen.height > 600))
		{
			if ((Screen.width < 1281)||(Screen.height < 801))
			{
				rect = new Rect(20,Screen.height-400,450,450);
				touchrect= new Rect(10,Screen.height-410,455,455);
				

			}
		}
		
		
		
		if ((Screen.width > 1281)||(Screen.height > 800))
		{
			rect = new Rect(20,Screen.height-500,500,500);
			touchrect= new Rect(10,Screen.height-510,510,510);

		}
		
		if ((Screen.width < 481)||(Screen.height < 321))
		{
			rect = new Rect(20,Screen.height-300,280,280);
			touchrect= new Rect(10,Screen.height-315,310,310);
		}

        sWidth = Screen.width;
        guiRatio = sWidth / 1920;
        GUIsF = new Vector3(guiRatio, guiRatio, 1);


		
	}

	void Start ()
	{
		finalangle=0;
	}

    
    void Update ()
    {
		// GUI y grows downward, which is why touch positions are flipped with Screen.height below.
		pivotpoint=new Vector2(rect.x+rect.width/2,rect.y+rect.height/2);

		if(returning)
		{
			// Example: with wheelFreeSpeed 250 at 60 fps, finalangle moves back toward zero by
			// about 4.17 degrees per frame.
			finalangle=Mathf.MoveTowards(finalangle, 0f, Time.deltaTime * wheelFreeSpeed);
		}

		for (int ntouch = 0; ntouch < Input.touchCount; ntouch++)
		{
			Touch touch = Input.GetTouch(ntouch);
			
			Vector2 guiTouchPos = new Vector2(touch.position.x,Screen.height - touch.position.y);

			if (touch.phase == TouchPhase.Began && touchrect.Contains(guiTouchPos))
			{
				returning=false;
				tpos1=guiTouchPos;
				fingerid=touch.fingerId;
				Vector2 touchdirection=tpos1-pivotpoint;
				angletpos1=Mathf.Atan2(touchdirection.y, touchdirection.x)*Mathf.Rad2Deg;

				if(angletpos1<0)
				{
					angletpos1=360+angletpos1;
				}

				angletpos1final=angletpos1;
			}

			if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
			{
				if(touchrect.Contains(guiTouchPos) && touch.fingerId==fingerid)
				{

					tpos2=guiTouchPos;
					Vector2 touchdirection=tpos2-pivotpoint;
					angletpos2=Mathf.Atan2(touchdirection.y, touchdirection.x)*Mathf.Rad2Deg;

					if(angletpos2<0)
					{
						angletpos2=360+angletpos2;
					}

					angletpos2final=angletpos2;
					// The delta is wrapped into -180..180 so that crossing the 0/360 seam counts
					// as a small turn: going from 350 to 10 degrees, the raw -340 becomes +20.
					angletpos3final=angletpos2final-angletpos1final;

					if (angletpos3final>180)
					{angletpos3final=angletpos3final-360;}
					if(angletpos3final <-180)
					{angletpos3final=angletpos3final+360;}

					finalangle=finalangle+angletpos3final*factor;
					// The current angle becomes the next frame's reference, so finalangle
					// accumulates past one revolution, up to the ±360 clamp.
					angletpos1final=angletpos2final;

					finalangle=Mathf.Clamp(finalangle, -360, 360);
				}
			}

			if(touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
			{
				if(touch.fingerId==fingerid && !touchrect.Contains(guiTouchPos))
				{
					fingerid=-1;
					returning=true;

				}
				if(fingerid<0 && touchrect.Contains(guiTouchPos))
				{
					
					returning=false;
					fingerid=touch.fingerId;
				}
			}

			if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
			{
				// Because of the second clause, any touch ending inside touchrect releases the
				// wheel, whichever finger it is.
				if((touch.fingerId==fingerid && touchrect.Contains(guiTouchPos)) || touchrect.Contains(guiTouchPos))
				{
					fingerid=-1;
					returning=true;
				}
			}
			
		}
	}
	
	void OnGUI()
	{
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(finalangle,pivotpoint);
		GUI.DrawTexture(rect,wheel,ScaleMode.ScaleToFit, true, 0);
		GUI.matrix = matrixBackup;
		// The clamp keeps x within -1..1; a finalangle of 180 gives an x of 0.5.
		x = finalangle/360;

	}
}
