/*
 * Turns 2D trigger and collision contacts into a two-way damage exchange. A contact counts when
 * the other object is on the layer named layerName or, failing that, carries tagName. This object
 * takes the other's HealthDamager damage and deals its own damage back to the other's Health, if
 * the other has one.
 */
using UnityEngine;

[RequireComponent(typeof (Health))]
public class HealthDamageDetector : MonoBehaviour 
{
	public string tagName;
	public string layerName;

	private Health _health;
	private HealthDestroySoundEffect soundEffect;

	// Use this for initialization
	void Start () 
	{
		_health = GetComponent<Health>();
		soundEffect = GetComponent<HealthDestroySoundEffect>();
	}
	void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (otherCollider.gameObject.layer == LayerMask.NameToLayer(layerName))
		{
			exchangeDamage(otherCollider.GetComponent<HealthDamager>(), layerName);
		}
		else if (otherCollider.CompareTag(tagName))
		{
			exchangeDamage(otherCollider.GetComponent<HealthDamager>(), tagName);
		}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer(layerName))
		{
			exchangeDamage(collision.gameObject.GetComponent<HealthDamager>(), layerName);
		}
		else if (collision.gameObject.CompareTag(tagName))
		{
			exchangeDamage(collision.gameObject.GetComponent<HealthDamager>(), tagName);
		}

	}
	private void exchangeDamage(HealthDamager damager, string damagerIdentifier)
	{
		if (damager != null)
		{
			Health damagerHealth = damager.GetComponent<Health>();
			HealthDamager myDamager = GetComponent<HealthDamager>();
			float selfDamage = 0.0f;
			float enemyDamage = 0.0f;

			// Enemy damage
			if (damagerHealth != null && myDamager != null)
			{
				HealthDestroySoundEffect damagerSoundEffect = damagerHealth.GetComponent<HealthDestroySoundEffect>() ;
				if (damagerSoundEffect != null)
				{
					// Both the layer name and the tag are passed. ChangeDeathType leaves
					// unrecognised strings alone, so if both match, the tag's result stands.
					damagerSoundEffect.ChangeDeathType(LayerMask.LayerToName(gameObject.layer));
					damagerSoundEffect.ChangeDeathType(gameObject.tag);
				}
				enemyDamage = myDamager.damage;
			}

			// SelfDamage
			if (damagerHealth == null || damagerHealth.getCurrentHealth() > 0.0f)
			{

				if (soundEffect != null)
				{
					soundEffect.ChangeDeathType(damagerIdentifier);
				}
				selfDamage = damager.damage;
			}
			// Both amounts are worked out before any health changes, so the check above sees the
			// other side's health as it was before this hit.
			if (damagerHealth != null)
			{
				damagerHealth.modifyHealth(-enemyDamage);
			}
			_health.modifyHealth(-selfDamage);
		}
	}
}
