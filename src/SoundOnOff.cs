using UnityEngine;

public class SoundOnOff : MonoBehaviour {
	public GameObject sound;
	public GameObject music;
	/// <summary>
	/// Read by other scripts; refreshed every frame from the toggle sprites.
	/// </summary>
	public static bool is_sound_playing;
	public static bool is_music_playing;
	// Use this for initialization
	void Start () {
		is_sound_playing=true;
		is_music_playing=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Sprite 25 on the sound toggle means sound is on; any other sprite means off.
		if(sound.GetComponent<tk2dSprite>().spriteId==25)//Actual Sound Playing
			is_sound_playing=true;
		else
			is_sound_playing=false;
		// Sprite 3 on the music toggle means music is on.
		if(music.GetComponent<tk2dSprite>().spriteId==3)//Actual Sound Playing
			is_music_playing=true;
		else
			is_music_playing=false;
	}
}
