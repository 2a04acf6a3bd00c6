using UnityEngine;

/// <summary>
/// Health clamped between 0 and maxHealth, raising events on every change.
/// </summary>
public class Health : MonoBehaviour 
{
	public float maxHealth;
	public bool despawnOnHealthZero = true;

	public delegate void HealthEvent();
	public event HealthEvent healthZero = delegate{};
	public event HealthEvent healthChange = delegate{};

	private float _currentHealth;
	// Use this for initialization
	void Start () 
	{
		_currentHealth = maxHealth;
	}

	public void modifyHealth(float amount)
	{
		// Only a change from above zero can reach it, so zero is raised once, not on each later hit.
		bool wasAboveZero = _currentHealth > 0f;
		// Clamping makes a health of exactly 0 reachable, which the zero check compares against.
		_currentHealth = Mathf.Clamp(_currentHealth + amount, 0.0f, maxHealth);
		healthChange();
		if (wasAboveZero)
		{
			checkHealthReachZero();
		}
	}

	private void checkHealthReachZero()
	{
		if (_currentHealth == 0f)
		{
			// Listeners run before the object is destroyed.
			healthZero();
			if (despawnOnHealthZero)
			{
				Destroy(gameObject);
			}
		}
	}

	private void despawn()
	{
		resetHealth();
	}

	public float getCurrentHealth()
	{
		return _currentHealth;
	}
	public void resetHealth()
	{
		_currentHealth = maxHealth;
	}
}
