/*
 * Keeps one shared log, newest entry first. The static debug method fills it and also forwards
 * each entry to the Unity console. While isDebugOn is set, OnGUI draws the log in a scrollable
 * text area, with buttons that slide the panel in or out and clear the text.
 */
using UnityEngine;
 

public class GuiDebug : MonoBehaviour 
{
	private static string _windowText = string.Empty;
	/// <summary>
	/// The panel group is 420 wide, so a negative x of this size keeps it off the left edge until
	/// Debug is pressed.
	/// </summary>
	private float _windowPosition = -450f;
	private float _leftSide;
	private int _positionCheck = 2;
	private Vector2 _scrollViewVector = Vector2.zero;
	private float _debugWidth = 420f;
	
	
	public bool isDebugOn = false;
	public GUISkin guiSkin;

	public static void debug(string newString)
	{
		_windowText = newString + "\n" + _windowText;
		UnityEngine.Debug.Log (newString);
	}
	// Use this for initialization
	void Start () 
	{
		_leftSide = Screen.width - 200;
	}
	void OnGUI()
	{
		if (isDebugOn)
		{
			GUI.skin = guiSkin;
			GUI.depth = 0;
			GUI.BeginGroup(new Rect(_windowPosition, 40, _leftSide, 200));
			_scrollViewVector = GUI.BeginScrollView(new Rect(0,0,_debugWidth,200), _scrollViewVector, new Rect(0,0,400,2000));
			GUI.TextArea (new Rect (0, 0, _debugWidth - 20, 2000), _windowText);
			GUI.EndScrollView();
			GUI.EndGroup();
			
			if(GUI.Button (new Rect (_leftSide, 0, 75, 40), "Debug"))
			{
				// Toggles between an off-screen offset and _leftSide, which Start sets to 200
				// pixels left of the right edge.
				if (_positionCheck == 1)
				{
					_windowPosition = -440f;
					_positionCheck = 2;
				}
				else
				{
					_windowPosition = _leftSide;
					_positionCheck = 1;
				}
			}
			
			if (GUI.Button (new Rect(_leftSide + 80, 0, 75, 40), "Clear"))
			{
				_windowText = string.Empty;
			}
		}
	}
}
