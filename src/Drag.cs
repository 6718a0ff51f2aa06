using UnityEngine;

/// <summary>
/// Logs up and down swipes from a mouse press and release; nothing else reacts to them.
/// </summary>
public class Drag : MonoBehaviour {
		private Vector2 firstPressPos;
		private Vector2 secondPressPos;
		private Vector2 currentSwipe;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			//Save began touch 2d point
			firstPressPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		}
		
		//Mouse button up
		if (Input.GetMouseButtonUp(0))
		{


			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);	
			
			//create vector from the two points
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			//normalize the 2d vector
			currentSwipe.Normalize();

			//swipe upwards
			if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
			{
				Debug.Log("Swiping Up");
			}
			//swipe down
			if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
			{
				
				Debug.Log("Swiping Down");
			}

		}

	}

}
