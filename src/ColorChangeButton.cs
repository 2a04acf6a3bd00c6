/*
 * Tints the object's TextMesh to colorPressed while a click or touch is held on its collider, and
 * to colorReleased on release.
 */
using UnityEngine;

public class ColorChangeButton : MonoBehaviour 
{
	public Color colorPressed = Color.black;
	public Color colorReleased = Color.black;

	private TextMesh _textMesh;
	// Use this for initialization
	void Start () 
	{
		_textMesh = GetComponent<TextMesh>();
	}
	void OnMouseDown()
	{
		_textMesh.color = colorPressed;
	}
	
	void OnMouseUp()
	{
		_textMesh.color = colorReleased;
	}
}
