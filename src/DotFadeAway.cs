/*
 * Once startCountDown is called, fades the sprite's alpha each frame and destroys the object after
 * timeAlive seconds.
 */
using UnityEngine;

public class DotFadeAway : MonoBehaviour 
{
	public float timeAlive = 3.0f;
	public float timeStartFadeEffect = 1.0f;
	public float alphaMin;

	private bool _isCountingDown;
	private float _timer;
	private SpriteRenderer _spriteRenderer;
	private Color _spriteColor;
	// Use this for initialization
	void Start () 
	{
		_timer = 0f;
		_spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isCountingDown)
		{
			_timer += Time.deltaTime;
			_spriteColor = _spriteRenderer.color;
			// With the defaults 3 and 1 and alphaMin 0, the fraction is negative and clamped to 0
			// until second 1, so alpha stays 1. It then falls linearly: at 2 s the fraction is
			// (2-1)/(3-1) = 0.5, which gives alpha 0.5.
			_spriteColor.a = 1.0f - Mathf.Clamp(((_timer - timeStartFadeEffect) / (timeAlive - timeStartFadeEffect)) + alphaMin, 0.0f, 1.0f);
			_spriteRenderer.color = _spriteColor;
			if (_timer > timeAlive)
			{
				Destroy(gameObject);
			}
		}
	}

	public void startCountDown()
	{
		_isCountingDown = true;
	}
}
