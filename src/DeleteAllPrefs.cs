/*
 * Erases every saved PlayerPrefs key and value when the object starts.
 */
using UnityEngine;

public class DeleteAllPrefs : MonoBehaviour {

	void Start () {
		PlayerPrefs.DeleteAll();
	}
}
