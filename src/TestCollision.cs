using UnityEngine;

public class TestCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Logs every collider that enters this trigger.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        Debug.Log(col.transform.name);
    }
}
