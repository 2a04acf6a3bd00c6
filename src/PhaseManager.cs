/*
 * Waits until both players' PlayerDrawers report preGameDrawn while still in DrawPhase.PreGame. It
 * then, once only, destroys both dot illustration containers and hides both drawing animations.
 * After gameStartDelay seconds it puts both drawers into startDrawPhase and plays the start sound.
 */
using UnityEngine;

public class PhaseManager : MonoBehaviour 
{
	public delegate void GamePhase();
	
	public event GamePhase OnPreGame = delegate{};
	public event GamePhase OnPreGameFinish = delegate{};
	public event GamePhase OnGameStart = delegate{};
	 
	public Transform player1;
	public Transform player2;
	PlayerDrawer drawer1;
	PlayerDrawer drawer2;

	public float gameStartDelay = 0.5f;
	float _timer;
	bool _gameStarted;

	public Transform dotIllustratorContainer1;
	public Transform dotIllustratorContainer2;

	public Transform drawingAnimation1;
	public Transform drawingAnimation2;

	public DrawPhase startDrawPhase;

	// Use this for initialization
	void Start () 
	{
		drawer1 = player1.GetComponentInChildren<PlayerDrawer>();
		drawer2 = player2.GetComponentInChildren<PlayerDrawer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (drawer1.preGameDrawn && drawer2.preGameDrawn && 
		    drawer1.DrawerPhase == DrawPhase.PreGame && drawer2.DrawerPhase == DrawPhase.PreGame &&
		    !_gameStarted)
		{
			// Set first so the cleanup and Invoke run once, even though the condition can still
			// hold in later frames.
			_gameStarted = true;
			Destroy(dotIllustratorContainer1.gameObject);
			Destroy(dotIllustratorContainer2.gameObject);
			drawingAnimation1.gameObject.SetActive(false);
			drawingAnimation2.gameObject.SetActive(false);
			// Invoke finds startGame by name, so renaming that method breaks this call without a
			// compile error.
			Invoke("startGame", gameStartDelay);
		}
	}

	private void startGame()
	{
		drawer1.DrawerPhase = startDrawPhase;
		drawer2.DrawerPhase = startDrawPhase;
		SoundEffectManager.playSoundEffect("start", Vector3.zero);
	}
}
