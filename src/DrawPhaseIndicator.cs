/*
 * Each frame, shows only the attack indicator in DrawPhase.Attack and only the defend indicator in
 * DrawPhase.Defend. It hides both for any other phase of the referenced PlayerDrawer.
 */
using UnityEngine;

public class DrawPhaseIndicator : MonoBehaviour 
{
	public PlayerDrawer playerDrawer;
	public Transform playAttackIndicator;
	public Transform playDefendIndicator;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (playerDrawer.DrawerPhase == DrawPhase.Attack)
		{
			playAttackIndicator.gameObject.SetActive(true);
			playDefendIndicator.gameObject.SetActive(false);
		}
		else if (playerDrawer.DrawerPhase == DrawPhase.Defend)
		{
			playAttackIndicator.gameObject.SetActive(false);
			playDefendIndicator.gameObject.SetActive(true);
		}
		else
		{
			playAttackIndicator.gameObject.SetActive(false);
			playDefendIndicator.gameObject.SetActive(false);
		}
	}
}
