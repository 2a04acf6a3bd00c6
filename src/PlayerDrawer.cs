/*
 * Turns pointer strokes into chains of dots spaced a fixed distance apart, placed only where the
 * pointer is inside this object's 2D collider. Each stroke's dots go into the attack, defend or
 * illustrator container depending on the current phase. They are also kept in a per-stroke list.
 * On release that list is launched and cleared. A stroke that made dots switches Attack and
 * Defend, or marks the pre-game drawing as done.
 */
using UnityEngine;
using System.Collections.Generic;

public enum DrawPhase {
	Attack,
	Defend,
	PreGame,
	Uninitialized
};

public class PlayerDrawer : MonoBehaviour {

	public Transform dotAttackPrefab;
	public Transform dotAttackContainer;
	public Transform dotDefendPrefab;
	public Transform dotDefendContainer;
	public Transform dotIllustratorPrefab;
	public Transform dotIllustratorContainer;

	public int dotLimit = 100;
	public int dotPreGameLimit = 100;
	public float dotDistance = 0.1f;
	public Vector3 attackDirection;

	public InputController inputController;

	private List<Transform> dots;
	private Vector3 _previousInputPosition;
	private bool _preGameDrawn = false;
	private DrawPhase _drawerPhase = DrawPhase.PreGame;

	public DrawPhase DrawerPhase {
		get { return _drawerPhase; }
		set {
			if (_drawerPhase != value) {
				_drawerPhase = value;
			}
		}
	}

	public bool preGameDrawn {
		get { return _preGameDrawn;}
	}

	void Awake() {
		inputController.InputStart += onInputStartEventHandler;
		// Moving and staying share one handler, so either continues the stroke.
		inputController.InputMoved += onInputStayEventHandler;
		inputController.InputStay += onInputStayEventHandler;
		inputController.InputRelease += onInputReleaseEventHandler;

		dots = new List<Transform>();
	}

	private void onInputStartEventHandler(Vector3 inputPos) {
		tryDrawDot(inputPos);
		_previousInputPosition = inputPos;
	}

	private void onInputStayEventHandler(Vector3 inputPos) {
		tryDrawDot(inputPos);
		_previousInputPosition = inputPos;
	}

	private void onInputReleaseEventHandler( Vector3 inputPos ) {
		tryDrawDot(inputPos);
		// Zero marks "no previous point", so the first event of the next stroke places no dots.
		_previousInputPosition = Vector3.zero;

		// The list holds only this stroke's dots, so a stroke that drew nothing leaves the phase
		// unchanged.
		if (dots.Count > 0) {
			if (DrawerPhase == DrawPhase.Attack) {
				DrawerPhase = DrawPhase.Defend;
			}
			else if (DrawerPhase == DrawPhase.Defend) {
				DrawerPhase = DrawPhase.Attack;
			}
			else if (DrawerPhase == DrawPhase.PreGame) {
				_preGameDrawn = true;
			}
		}

		launchDots();
	}

	private void tryDrawDot(Vector3 inputPos) {
		// A point outside the collider places nothing but still becomes the previous point, so the
		// next segment can start outside the area.
		if (inputInCorrectArea(inputPos)) {
			if (_drawerPhase == DrawPhase.Attack) {
				makeDot(inputPos, _previousInputPosition, dotAttackPrefab, dotAttackContainer);
			}
			else if (_drawerPhase == DrawPhase.Defend) {
				makeDot(inputPos, _previousInputPosition, dotDefendPrefab, dotDefendContainer);
			}
			else if (_drawerPhase == DrawPhase.PreGame) {
				makeDot(inputPos, _previousInputPosition, dotIllustratorPrefab, dotIllustratorContainer);
			}
		}
	}

	private bool inputInCorrectArea(Vector3 inputPos) {
		return collider2D.OverlapPoint(inputPos);
	}

	private void makeDot(Vector3 position, Vector3 previousPos, Transform dotPrefab, Transform dotContainer) {
		Vector3 line = position - previousPos;
		// For example a segment of 0.35 with spacing 0.1 places dots at 0.1, 0.2 and 0.3 along it;
		// the last 0.05 is lost because the next segment starts at the current point.
		if (previousPos != Vector3.zero && line.magnitude >= dotDistance) {

			for (float i = dotDistance; i <= line.magnitude; i+=dotDistance) {
	
				if (!reachDotLimit()) {
					Transform dotObject = (Transform)Instantiate(dotPrefab,
						previousPos + (line.normalized * i),
						Quaternion.identity
					);
					// The dot's collider is turned off while drawing; launching follows in
					// launchDots.
					dotObject.GetComponent<Dot>().DisableCollider();
					dotObject.parent = dotContainer;
					dots.Add(dotObject);
				}
			}
		}
	}

	private bool reachDotLimit() {
		if (_drawerPhase != DrawPhase.PreGame) {
			// Any phase but PreGame shares one limit across attack and defend dots, counting
			// launched dots still in the containers.
			return (dotAttackContainer.childCount + dotDefendContainer.childCount) >= dotLimit;
		} else {
			return dotIllustratorContainer.childCount >= dotPreGameLimit;
		}
	}

	private void launchDots() {
		foreach (Transform t in dots) {
			t.GetComponent<Dot>().Launch(attackDirection);
		}
		// Clearing starts the next stroke empty; the dots stay parented to their containers.
		dots.Clear();
	}
}
