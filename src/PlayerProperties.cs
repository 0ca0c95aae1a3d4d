using UnityEngine;

public class PlayerProperties : MonoBehaviour
{
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;
	public int playerHealth;

	public virtual void loadPlayerProperties ()
	{
		// Full health. OnGUI's health bar is drawn against 1000.
		playerHealth = 1000;
	}
}
