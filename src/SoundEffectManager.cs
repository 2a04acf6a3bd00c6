/*
 * Plays one-shot clips by key through a static instance, which the first manager to start claims.
 * Clash, goal and draw each block repeats of their own key until their reset time has passed.
 * Update adds frame time to each blocked timer and clears the flag once the timer exceeds its
 * reset time.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour 
{
	public float clashResetTime = 1.0f;
	public float goalResetTime = 1.0f;
	public float drawResetTime = 1.0f;
	public static SoundEffectManager instance;
	public AudioClip clashSoundEffect;
	public AudioClip goalSoundEffect;
	public AudioClip drawingSoundEffect;
	public AudioClip startSoundEffect;
	bool clashPlaying;
	bool goalPlaying;
	bool drawPlaying;

	float clashResetTimer;
	float goalResetTimer;
	float drawResetTimer;

	// Use this for initialization
	void Start () 
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	/// <summary>
	/// Every branch reads instance, so a SoundEffectManager must have started before this is
	/// called.
	/// </summary>
	public static void playSoundEffect(string key, Vector3 position)
	{
		if (key == "clash" && !instance.clashPlaying)
		{
			AudioSource.PlayClipAtPoint(instance.clashSoundEffect, position);
			instance.clashPlaying = true;
		}
		else if (key == "goal" && !instance.goalPlaying)
		{
			AudioSource.PlayClipAtPoint(instance.goalSoundEffect, position);
			instance.goalPlaying = true;
		}
		else if(key == "draw" && !instance.drawPlaying)
		{
			AudioSource.PlayClipAtPoint(instance.drawingSoundEffect, position);
			instance.drawPlaying = true;
		}
		else if (key == "start" && !instance.drawPlaying)
		{
			AudioSource.PlayClipAtPoint(instance.startSoundEffect, position);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		checkAndReset(ref clashPlaying, ref clashResetTimer, ref clashResetTime);
		checkAndReset(ref goalPlaying, ref goalResetTimer, ref goalResetTime);
		checkAndReset(ref drawPlaying, ref drawResetTimer, ref drawResetTime);
	}
	void checkAndReset(ref bool value, ref float timer, ref float resetTime)
	{
		// The timer is tested before this frame's time is added. With a reset time of 1 and
		// 0.4-second frames, the timer reads 0.4, 0.8 and 1.2, and the flag clears on the fourth
		// frame.
		if (value && timer > resetTime)
		{
			value = false;
			timer = 0.0f;
		}
		else if (value)
		{
			timer += Time.deltaTime;
		}
	}
}
