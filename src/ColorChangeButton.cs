using UnityEngine;

/// <summary>
/// Tints the TextMesh while it is being pressed.
/// </summary>
public class ColorChangeButton : MonoBehaviour 
{
	public Color colorPressed = Color.black;
	public Color colorReleased = Color.black;

	private TextMesh _spriteRenderer;
	// Use this for initialization
	void Start () 
	{
		_spriteRenderer = GetComponent<TextMesh>();
	}
	void OnMouseDown()
	{
		_spriteRenderer.color = colorPressed;
	}
	
	void OnMouseUp()
	{
		_spriteRenderer.color = colorReleased;
	}
}
