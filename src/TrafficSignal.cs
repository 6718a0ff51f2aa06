/*
 * Cycles green through a list of signal posts on a timer. Each frame every post is red except
 * currentSignal, which is green; all posts go red while is_character_moving is set. At 25 seconds
 * the current post turns yellow. At 30 seconds green moves to the next index, wrapping after
 * NumberOfSingal - 1.
 */
using UnityEngine;

public class TrafficSignal : MonoBehaviour {
	

	public int NumberOfSingal;
	public GameObject[] AllSignalPost;
	public int currentSignal;
	public float timer;
	public static bool is_character_moving=false;
	// Use this for initialization
	void Start () 
	{
		AllSignalPost[currentSignal].GetComponent<SignalPost>().SignalLight=Signal.Green;
		is_character_moving=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(is_character_moving==true)
		{
			for(int i=0;i<AllSignalPost.Length;i++)
			{
				AllSignalPost[i].GetComponent<SignalPost>().SignalLight=Signal.Red;
			}
		}
		else
		{
			
			for(int i=0;i<AllSignalPost.Length;i++)
			{
				if(currentSignal==i)
				{
					AllSignalPost[i].GetComponent<SignalPost>().SignalLight=Signal.Green;
				}
				else
				{
					AllSignalPost[i].GetComponent<SignalPost>().SignalLight=Signal.Red;
				}
			}
		}

		timer+=Time.deltaTime;
		if (timer>=25)
		{
			AllSignalPost[currentSignal].GetComponent<SignalPost>().SignalLight=Signal.Yellow;
			if(timer>=30)
			{


				if(currentSignal==NumberOfSingal-1)
				currentSignal=0;
				else
				currentSignal++;
			
			timer=0;
			}
		}
	
	}

	
}
