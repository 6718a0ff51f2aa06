/*
 * Walks a pedestrian across the road when its signal post shows red, and reports the crossing
 * through TrafficSignal.is_character_moving. Reaching a RoadEnd trigger stops the pedestrian and
 * turns it around for the opposite trip. Touching the player bus while walking removes it and
 * fails the level.
 */
using UnityEngine;
using System.Collections;

public enum WalkingPeopleStatus {walk,idle};
public class WalkingPeopleAI : MonoBehaviour {

	public WalkingPeopleStatus walking_people_status;
	public GameObject ParentTrafficSystem;
	public GameObject SignalPost;
	public int start_rotation;
	public bool move;
	public int signalID;

	public int i;

	public bool coveredonce;


	IEnumerator ClearCoveredOnce(float timer ){

		yield return new WaitForSeconds(timer);
		coveredonce = false;


	}
	void Start () {

		move = false ;

	}
	
	void FixedUpdate () {

		if(SignalPost.GetComponent<SignalPost>().SignalLight == Signal.Red && !coveredonce){
			
			
			Debug.Log("siganal_light" + SignalPost.GetComponent<SignalPost>().SignalLight);
			
			// i counts the red steps, and move is set only when i reaches 1, so one crossing
			// starts per red phase until currentSignal 1 resets the count.
			i++;
			if(i == 1){
				
				move =  true ;
				
				TrafficSignal.is_character_moving = true;	
			}
		}
		
		if(ParentTrafficSystem.GetComponent<TrafficSignal>().currentSignal == 1){
			i = 0;
		}
		
		
		
		switch(walking_people_status){
		case WalkingPeopleStatus.walk : 
			animation.Play("Walk");
			break;
		case WalkingPeopleStatus.idle :
			animation.Play("Idle");
			break;
			
		}
		if(move){
			walking_people_status = WalkingPeopleStatus.walk;
			
			// The pedestrian moves a fixed 0.014 units per physics step along local forward.
			transform.Translate(new Vector3(0 , 0,0.014f));
			
			
			
			
		}
		else{
			
			// Only the step that ends this pedestrian's crossing clears the shared flag.
			if(walking_people_status == WalkingPeopleStatus.walk)
				TrafficSignal.is_character_moving = false ;
			walking_people_status = WalkingPeopleStatus.idle;
			
		}
		
		
		
	}
	void OnTriggerEnter(Collider Col){
		
		if(Col.transform.tag == "RoadEnd"){
			
			coveredonce = true;
			move = false;
			// Example: start_rotation 90 faces -90 now and stores -90, so the next arrival faces
			// 90.
			transform.localRotation = Quaternion.Euler(new Vector3(0,-start_rotation,0));
			
			start_rotation = -start_rotation;
			
			
			// coveredonce blocks a new crossing for 60 s, or until the pedestrian leaves the
			// RoadEnd trigger.
			StartCoroutine(ClearCoveredOnce(60));
		}
		
		
		
		
		if(Col.transform.tag == "PlayerBus" && move == true){
			Destroy(gameObject);
			GameControlManager.isLevelFailed = true;
		}
	}
	void OnTriggerExit(Collider Col){
		if(Col.transform.tag == "RoadEnd"){
			coveredonce = false;
		}
		
		
	}
	
}
