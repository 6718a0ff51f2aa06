using UnityEngine;

public class BusHealth : MonoBehaviour {

	public static int bus_health;
	public GameObject HealthBar;
	void Start () {

		// The health value is static, so it is shared by all instances and reset to 100 by each
		// Start.
		bus_health = 100;
		}
	
	// Update is called once per frame
	void Update () {
		
		// The bar's x scale is health over 100, for example 40 gives 0.4; below 0 it stays empty.
		HealthBar.transform.localScale = new Vector3(Mathf.Max(0f, (float)bus_health/100) , 1 , 1);
		
		if(bus_health <= 0){
			
			GameControlManager.isLevelFailed = true;
			
		}
		
		
	}
}
