/*
 * Follows a single touch that begins inside this object's 2D collider and raises InputStart,
 * InputMoved, InputStay and InputRelease with its world position. Each frame, Update either
 * searches for a newly begun touch or follows the tracked one, then raises the event for the
 * current phase, then corrects the tracked index. _isDrawing selects between searching and
 * following, and a _touchPhase of Canceled means nothing is being followed.
 */
using UnityEngine;

public class InputController : MonoBehaviour 
{
	enum InputPhase
	{
		Start,
		Stay,
		Release,
		Uninitialized
	};

	public delegate void InputEvent(Vector3 position);
	
	public event InputEvent InputStart = delegate{};
	public event InputEvent InputStay = delegate{};
	public event InputEvent InputMoved = delegate{};
	public event InputEvent InputRelease = delegate{};

	InputPhase _inputPhase;
	TouchPhase _touchPhase;
	int _touchIndex;
	bool _isDrawing;

	Vector2 _inputPosition;

	// Use this for initialization
	void Start ()
	{
		// Canceled makes processTouchPhase raise nothing until SolveTouchStart finds a touch.
		_inputPhase = InputPhase.Release;
		_touchPhase = TouchPhase.Canceled;
		_isDrawing = false;
	}
	 
	// Update is called once per frame
	void Update ()
	{
		if (!_isDrawing)
		{
			SolveTouchStart();
		}
		else
		{
			SolveTouchProgression();
		}
		// Runs after the solve step, so a touch that began this frame raises InputStart and sets
		// _isDrawing in the same frame.
		processTouchPhase();
		// Runs last, so a shifted index is used from the next frame's lookups onward.
		CheckTouchIndexChanged();
	}
	
	/// <summary>
	/// Release is checked last and so wins over start and stay. Start needs no release, and stay
	/// needs neither start nor release. No input at all gives Uninitialized.
	/// </summary>
	void resolveInputPhase(bool inputStart, bool inputStay, bool inputRelease)
	{
		if (inputStart && !inputRelease && _inputPhase != InputPhase.Start)
		{
			_inputPhase = InputPhase.Start;
		}
		if (inputStay && !inputStart && !inputRelease && _inputPhase != InputPhase.Stay)
		{
			_inputPhase = InputPhase.Stay;
		}
		if (inputRelease && _inputPhase != InputPhase.Release)
		{
			_inputPhase = InputPhase.Release;
		}

		if (!inputStart && !inputRelease && !inputStay)
		{
			_inputPhase = InputPhase.Uninitialized;
		}
	}

	void SolveTouchStart()
	{
		// Takes the lowest-index touch that lies inside the collider and is in its Began phase. A
		// touch already held down when it reaches the area is not picked up.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (checkInputInArea(convertWorldPosition(Input.GetTouch(i).position)))
			{
				if (Input.GetTouch(i).phase == TouchPhase.Began) 
				{
					_touchIndex = i;
					_touchPhase = TouchPhase.Began;
					break;
				}
			}
		}
	}
	void SolveTouchProgression()
	{
		if (checkInputInArea(convertWorldPosition(Input.GetTouch(_touchIndex).position)) && Input.GetTouch(_touchIndex).phase != TouchPhase.Canceled)
		{
			// Moved, Stationary and Ended pass through unchanged for processTouchPhase to act on.
			_touchPhase = Input.GetTouch(_touchIndex).phase;
		}
		else
		{
			// Dragging out of the area, or the system canceling the touch, ends the stroke as a release.
			_touchPhase = TouchPhase.Ended;
		}
	}

	/// <summary>
	/// When the touch before the tracked one ends or is canceled, the tracked index moves down by
	/// one to follow the shift in indices.
	/// </summary>
	void CheckTouchIndexChanged()
	{
		if (_touchIndex != 0)
		{
			if (Input.GetTouch(_touchIndex-1).phase == TouchPhase.Ended || Input.GetTouch(_touchIndex-1).phase == TouchPhase.Canceled)
			{
				_touchIndex--;
			}
		}
	}

	void processInputPhase()
	{
		// Raises InputStart, InputStay or InputRelease for the matching InputPhase, and nothing
		// for Uninitialized.
		switch (_inputPhase)
		{
		case InputPhase.Start:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputStart(_inputPosition);
			break;
		case InputPhase.Stay:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputStay(_inputPosition);
			break;
		case InputPhase.Release:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputRelease(_inputPosition);
			break;
		default:
			break;
		}
	}
	void processTouchPhase()
	{
		switch (_touchPhase)
		{
		case TouchPhase.Began:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputStart(_inputPosition);
			// From the next frame, Update follows this touch instead of searching.
			_isDrawing = true;
			break;
		case TouchPhase.Moved:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputMoved(_inputPosition);
			break;
		case TouchPhase.Stationary:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputStay(_inputPosition);
			break;
		case TouchPhase.Ended:
			_inputPosition = convertWorldPosition(getInputPosition());
			InputRelease(_inputPosition);
			_isDrawing = false;
			// Canceled is the idle state, so the next frame searches for a new touch; no index is
			// followed until then.
			_touchPhase = TouchPhase.Canceled;
			_touchIndex = 0;
			break;
		default:
			break;
		}
	}

	Vector3 getInputPosition()
	{
		// Reads the touch at _touchIndex, so the result describes the followed touch only while
		// one is tracked.
		return Input.GetTouch(_touchIndex).position;
	}

	Vector3 convertWorldPosition(Vector3 position)
	{
		// Zeroing z keeps every emitted position on the z = 0 plane, whatever the camera's depth.
		Vector3 returnVector = Camera.main.ScreenToWorldPoint(position);
		returnVector.z = 0;
		return returnVector;
	}

	bool checkInputInArea(Vector3 position)
	{
		// This object's own Collider2D defines the area that touches must start in and stay
		// within.
		return collider2D.OverlapPoint(position);
	}
}
