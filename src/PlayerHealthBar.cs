/*
 * Shows health as "Health: " followed by one slash per started tenth of the maximum. When health
 * reaches zero it records the other player as winner and loads the "End" scene.
 */
using UnityEngine;

public class PlayerHealthBar : MonoBehaviour {

	public Health health;

	private TextMesh _textMesh;

	void Awake() {
		health.healthChange += OnHealthChangeEventHandler;
		health.healthZero += OnHealthZeroEventHandler;
		_textMesh = GetComponent<TextMesh>();
	}

	private void OnHealthChangeEventHandler() {
		string healthBar = "Health: ";
		float healthPercent = (health.getCurrentHealth() / health.maxHealth) * 100;

		// For example 75 percent runs the loop at 75, 65, … 5, giving eight slashes.
		for (float i = healthPercent; i > 0; i -= 10) {
			healthBar += "/";
		}

		_textMesh.text = healthBar;
	}

	private void OnHealthZeroEventHandler() {
		// The player number comes from this object's name, so the winner stored is the other
		// player.
		if (gameObject.name.Contains("1")) {
			PlayerPrefs.SetInt("Winner", 2);
			Application.LoadLevel("End");
		}
		if (gameObject.name.Contains("2")) {
			PlayerPrefs.SetInt("Winner", 1);
			Application.LoadLevel("End");
		}
	}
}
