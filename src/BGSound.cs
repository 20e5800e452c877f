/*
 * Keeps one audio player alive across scene loads, and exposes calls to play and stop the
 * background and play-area sources and to play a button sound.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public static BGSound Instance
	{
		get
		{
			return instance;
		}
	}
	private static BGSound instance = null;
	public AudioSource BackGroundSound,PlayAreaSound,BTSound;


	void Awake ()
	{
		
		// A second copy from a later scene load destroys itself. The first instance and its
		// playing sources survive.
		if (instance != null && instance != this) 
		{
			Destroy (this.gameObject);
			return;
		} 
		else 
		{
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}
	public void bgPlay()
	{
		BackGroundSound.Play ();
	}
	public void bgStop()
	{
		BackGroundSound.Stop ();
	}
	public void paPlay()
	{
		PlayAreaSound.Play ();
	}
	public void paStop()
	{
		PlayAreaSound.Stop ();
	}
	public void BTEffect()
	{
		BTSound.Play ();
	}
}
