/*
 * Holds the damage this object deals on contact, read by HealthDamageDetector.
 */
using UnityEngine;

public class HealthDamager : MonoBehaviour 
{
	public float damage;
}
