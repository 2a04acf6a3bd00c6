/*
 * Draws a vertical gauge of how many dots the player can still place, read each frame from the
 * drawer's limit minus the attack and defend dots present. The sprite is scaled in height to that
 * fraction and moved so one edge stays where it started.
 */
using UnityEngine;


public class PlayerDrawLimitGUI : MonoBehaviour {
	public PlayerDrawer _playerDrawer;
	public string align = "top";

	private float _currentDrawLimit;
	private float _maxDrawLimit;
	private Vector3 _center;
	private SpriteRenderer _spriteRenderer;
	private float _maxExtent;

	void Start() {
		// Cached once, so a later change to the drawer's limit doesn't rescale the gauge.
		_maxDrawLimit = _playerDrawer.dotLimit;
		_center = transform.position;
		_spriteRenderer = this.GetComponent<SpriteRenderer>();
		// Half-height at full scale, the reference for keeping an edge fixed while shrinking.
		_maxExtent = _spriteRenderer.bounds.extents.y;
	}

	void LateUpdate() {
		_currentDrawLimit = _playerDrawer.dotLimit - _playerDrawer.dotAttackContainer.childCount - _playerDrawer.dotDefendContainer.childCount;

		resize();
		relocate();
	}

	private void resize() {
		Vector3 newScale = transform.localScale;
		// For example a limit of 100 with 30 dots present gives a height scale of 0.7.
		newScale.y = _currentDrawLimit / _maxDrawLimit;
		transform.localScale = newScale;
	}

	private void relocate() {
		Vector3 newPosition = transform.position;

		if (align == "top") {
			// Top edge stays at the starting centre plus the full half-height, so the bar shrinks
			// downward.
			newPosition.y = -_spriteRenderer.bounds.extents.y
							+ _maxExtent + _center.y;

		}
		else if (align == "bottom") {
			// Mirror of the top case: the bottom edge stays put and the bar shrinks upward.
			newPosition.y = _spriteRenderer.bounds.extents.y
							- _maxExtent + _center.y;
		}

		transform.position = newPosition;
	}
}
