/*
 * On start, places the object at the top or bottom and left or right of the orthographic camera's
 * view, inset by the margins. The edges are measured around the world origin. Any other string
 * leaves that axis where it was.
 */
using UnityEngine;

public class Reposition : MonoBehaviour 
{
	public float verticalMargin;
	public float horizontalMargin;

	public string verticalReposition;
	public string horizontalReposition;

	private float _worldVerticalLength;
	private float _worldHorizontalLength;

	// Use this for initialization
	void Start () 
	{
		_worldVerticalLength = Camera.main.orthographicSize * 2;
		// Width follows from the screen's aspect ratio: orthographicSize 5 on a 1920 by 1080
		// screen gives a height of 10 and a width of about 17.8.
		_worldHorizontalLength = _worldVerticalLength * Screen.width / Screen.height;
		reposition();
	}


	private void reposition()
	{
		Vector3 position = transform.position;
		if (verticalReposition == "top")
		{
			position.y =  (_worldVerticalLength / 2) - verticalMargin;
		}
		else if (verticalReposition == "bottom")
		{
			position.y = -(_worldVerticalLength / 2) + verticalMargin;
		}
		if (horizontalReposition == "left")
		{
			position.x = -(_worldHorizontalLength / 2) + horizontalMargin;
		}
		else if (horizontalReposition == "right")
		{
			position.x = (_worldHorizontalLength / 2) - horizontalMargin;
		}
		transform.position = position;
	}
}
