using UnityEngine;

public class AudioController : MonoBehaviour {

	public AudioSource footstep; //Footstep sound of the hero
	public AudioSource cry; //Sound of the hero taking damage
	public AudioSource dash; //Sound of a dash
	public AudioSource[] songs; //Songs, played by number

	public static AudioSource footstepAudio;
	public static AudioSource cryAudio;
	public static AudioSource dashAudio;
	static AudioSource[] songAudio;

	//Hands the sounds of the scene to the scripts
	void Awake () {
		// Set in Awake so other scripts can use them from Start on; each scene load replaces them
		footstepAudio = footstep;
		cryAudio = cry;
		dashAudio = dash;
		songAudio = songs;
	}

	public static void PlaySong(int song)
	{
		// song must be an index into songs, 0 to 4 in Gameplay
		songAudio[song].Play();
	}

	public static void StopSong(int song)
	{
		songAudio[song].Stop();
	}
}
