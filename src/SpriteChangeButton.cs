/*
 * Shows buttonPressed while a click or touch is held on the collider, and switches back to
 * buttonReleased on release.
 */
using UnityEngine;

public class SpriteChangeButton : MonoBehaviour 
{
	public Sprite buttonPressed;
	public Sprite buttonReleased;

	private SpriteRenderer _spriteRenderer;
	// Use this for initialization
	void Start () 
	{
		_spriteRenderer = GetComponent<SpriteRenderer>();
	}
	void OnMouseDown()
	{
		_spriteRenderer.sprite = buttonPressed;
	}
	
	void OnMouseUp()
	{
		_spriteRenderer.sprite = buttonReleased;
	}
}
