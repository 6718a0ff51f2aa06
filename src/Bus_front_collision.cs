/*
 * Fails the level when a collider named ROOTJ enters, then after 0.1 s plays a prompt animation
 * and disables the GameManager's GameControlManager.
 */
using UnityEngine;
using System.Collections;

public class Bus_front_collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	private void OnTriggerEnter(Collider passengertrig)
	{
		Debug.Log ("collisionnnnnnnnnnnnn");
		if(passengertrig.gameObject.name=="ROOTJ")
		{
			Debug.Log ("Deadddddddddddd");
			// The flag lets only the first hit start the coroutine.
			if(!GameControlManager.isLevelFailed)	{
				GameControlManager.isLevelFailed=true;
				StartCoroutine("Play_killed_anim",.1f);
			}
		}
		
		
		
	}
	
	private IEnumerator Play_killed_anim(float time)
	{
				Debug.Log ("playing animation");
				yield return new WaitForSeconds(time);
				
				
				GameObject.Find("Passengerkilled").animation.Play("killpromtdown");
				GameObject.Find("GameManager").GetComponent<GameControlManager>().enabled = false;
	}
	
	

}
