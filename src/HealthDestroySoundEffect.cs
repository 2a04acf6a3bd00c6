/*
 * Plays the deathType sound through SoundEffectManager when its Health reaches zero.
 * ChangeDeathType sets it to clash for the player dot identifiers, to goal for the goal
 * identifiers, and leaves it unchanged otherwise.
 */
using UnityEngine;

[RequireComponent(typeof (Health))]
public class HealthDestroySoundEffect : MonoBehaviour 
{
	public string deathType = "clash";

	void Awake()
	{
		GetComponent<Health>().healthZero += OnHealthZeroEventHandler;
	}
	void OnHealthZeroEventHandler()
	{
		SoundEffectManager.playSoundEffect(deathType, transform.position);
	}
	public void ChangeDeathType(string damagerIdentifier)
	{
		if (damagerIdentifier == "DotPlayer1" || damagerIdentifier == "DotPlayer2")
		{
			deathType = "clash";
		}
		else if (damagerIdentifier == "Player1Goal" || damagerIdentifier == "Player2Goal")
		{
			deathType = "goal";
		}
	}
}
