using UnityEngine;

public class SoundFX : MonoBehaviour {

	public static SoundFX sound;
	// Named clip slots; the other slots are played by index.
	public enum SoundType { win = 2, offFan = 3 }
	AudioSource source;
	public AudioClip[] fx;

	// Use this for initialization
	void Start () {
		// Null until Start runs. With several instances, the last one started wins.
		sound = this;
		source = this.gameObject.GetComponent<AudioSource> ();	
	}
		

	public void PlaySound(int i){
		source.clip = fx [i];			
		source.Play ();
	}

	public void PlaySound(SoundType type){
		PlaySound ((int)type);
	}

	public void StopSound(){
		source.Stop ();
	}

	public void PauseSound(){
		source.Pause ();
	}
}
