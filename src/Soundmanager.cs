using UnityEngine;

/// <summary>
/// One sound manager lives through every scene: the first one kept, a later copy removes itself.
/// Clips are loaded from Resources/Sound.
/// </summary>
public class Soundmanager : MonoBehaviour {

	public static Soundmanager instance;
	public AudioSource sfx, sfxLoop;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void playSFX(string name){
		sfx.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
	}

	public void playSfXLoop(string name){
		sfxLoop.clip = Resources.Load<AudioClip>("Sound/" + name);
		sfxLoop.loop = true;
		sfxLoop.Play();
	}

	public void stopSfXLoop(){
		sfxLoop.Stop();
	}
}
