using UnityEngine;

public class AudioController : MonoBehaviour {

	public static AudioController instance;

	public AudioSource audiosource;
	//连击6和12时的声音
	public AudioClip upAD;
	//穿过树的声音
	public AudioClip tiggerAD;

	void Awake () {
		instance = this;
	}

	void Update () {
		audiosource.mute = GameController.instance.mute;
	}
}
