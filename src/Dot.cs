/*
 * Launch re-enables the 2D collider and sets the velocity to speed along the normalized direction,
 * so the direction's length has no effect. It then starts the attached DotFadeAway countdown if
 * there is one.
 */
using UnityEngine;

public class Dot : MonoBehaviour 
{
	public float speed;

	private Vector3 direction;
	private DotFadeAway _fader;

	void Start()
	{
		_fader = GetComponent<DotFadeAway>();
	}
	void OnEnable()
	{
		_fader = GetComponent<DotFadeAway>();
	}
	public void DisableCollider()
	{
		collider2D.enabled = false;
	}

	public void Launch(Vector3 direction)
	{
		collider2D.enabled = true;
		rigidbody2D.velocity = direction.normalized * speed;
		if (_fader != null)
		{
			_fader.startCountDown();
		}
	}
}
