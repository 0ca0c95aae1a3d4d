using System;
using UnityEngine;

/// <summary>
/// Does Unity's part for PlayerRotation: builds the scene that its public fields expect, calls Start,
/// then carries out a player's actions, each followed by frames for about a second.
/// </summary>
public class Scene
{
	public const float frameTime = 1 / 30f;
	public PlayerRotation player;

	public static void Main (string[] args)
	{
		Scene scene = new Scene ();
		for (int i = 0; i < args.Length; i++) {
			string action = args [i], argument = (action == "aim" || action == "health") ? args [++i] : null;
			scene.run (action, argument);
			Console.WriteLine ("> " + (action + " " + argument).Trim () + ": " + scene.report ());
		}
	}

	public Scene ()
	{
		Host.reset ();
		Screen.width = 1280;
		Screen.height = 720;
		// Written by the game's menu, which is not part of this script.
		PlayerPrefs.SetString ("SoundOn", "True");

		GameObject eye = new GameObject ("Main Camera");
		eye.tag = "MainCamera";
		eye.transform.position = new Vector3 (0, 1.6f, 0);
		eye.AddComponent<Camera> ();
		player = eye.AddComponent<PlayerRotation> ();

		GameObject body = new GameObject ("Player");
		body.transform.position = new Vector3 (0, 1, 0);
		player.character = body.AddComponent<CharacterController> ();
		player.cameraPos = body;
		player.SPlayerProperties = body.AddComponent<PlayerProperties> ();
		player.SPlayerProperties.GunTT = animated ("GunTT", "TTFire", 0.3f, "TTReload", 0.8f);
		player.SPlayerProperties.GunMachine = animated ("GunMachine", "Fire", 0.1f, "Reload", 3);
		player.SPlayerProperties.RL = new GameObject ("RL");
		player.rlRocket = new GameObject ("Rocket");
		player.rlRocket.AddComponent<Rigidbody> ();
		player.prefebRLPartical = new GameObject ("RocketParticle");
		player.prefebRLPartical.SetActive (false);
		player.gunFireFlamePos = new GameObject ("FlamePos");
		player.gunFireFlame = new GameObject ("Flame");
		player.prefebFireEffect = new GameObject ("FireEffect");
		player.prefebMetal = new GameObject ("Metal");
		player.prefebWood = new GameObject ("Wood");
		player.prefebTerrain = new GameObject ("TerrainEffect");
		player.prefabExplosion = new GameObject ("Explosion");

		player.hud = new GameObject ("HUD");
		player.pauseDialog = new GameObject ("PauseDialog");
		player.pauseDialog.SetActive (false);
		player.gameOverDialog = new GameObject ("GameOverDialog");
		player.gameOverDialog.SetActive (false);
		player.difGunText = new GameObject ("difGunText").AddComponent<UnityEngine.UI.Text> ();
		player.secGunText = new GameObject ("secGunText").AddComponent<UnityEngine.UI.Text> ();
		player.RLGunText = new GameObject ("RLGunText").AddComponent<UnityEngine.UI.Text> ();
		player.guiSkin = new GUISkin { customStyles = new GUIStyle[] { new GUIStyle (), new GUIStyle (), new GUIStyle () } };
		player.snipper = new Texture { name = "snipper", width = 1024, height = 1024 };

		player.TTFireSound = new AudioClip { name = "TTFire" };
		player.FireSound = new AudioClip { name = "Fire" };
		player.ReloadSound = new AudioClip { name = "Reload" };
		player.EmptyBurstSound = new AudioClip { name = "EmptyBurst" };
		player.RLFireSound = new AudioClip { name = "RLFire" };
		player.metalSound = new AudioClip { name = "Metal" };

		target (animated ("Enemy1", "StandingGetHit", 0.5f, "Recovery_knocked_backward", 1, "Dayingonbelt", 2, "Daying_on_back", 1.5f), "Enemy1", new Vector3 (0, 1.6f, 10));
		target (new GameObject ("Container"), "Container", new Vector3 (-5, 1.6f, 10));
		target (new GameObject ("Health"), "Health", new Vector3 (5, 1.6f, 10));
		target (new GameObject ("Tower"), "Tower", new Vector3 (-10, 4, 20));
		target (new GameObject ("Terrain"), "Terrain", new Vector3 (0, -3, 6));
		target (new GameObject ("MiniTank"), "MiniTank", new Vector3 (10, 1, 15));
		// The game's spawner instantiates the helicopter, so it is named "Apache(Clone)".
		GameObject apache = new GameObject ("Apache");
		apache.AddComponent<AudioSource> ();
		target ((GameObject)UnityEngine.Object.Instantiate (apache, new Vector3 (), Quaternion.identity), "Heli", new Vector3 (0, 8, 10));

		player.Start ();
		Host.frame (frameTime);
	}

	static GameObject animated (string name, params object[] clips)
	{
		GameObject o = new GameObject (name);
		Animation animation = o.AddComponent<Animation> ();
		for (int i = 0; i < clips.Length; i += 2)
			animation.AddClip (new AnimationClip { length = Convert.ToSingle (clips [i + 1]) }, (string)clips [i]);
		return o;
	}

	static void target (GameObject o, string tag, Vector3 position)
	{
		o.tag = tag;
		o.transform.position = position;
		o.AddComponent<SphereCollider> ();
	}

	/// <summary>
	/// The centre of PlayerRotation's fire rectangle, which Start sizes from the screen.
	/// </summary>
	public static Vector2 firePoint {
		get { return new Vector2 (Screen.width * 0.925f, Screen.height * 0.22f + Screen.width * 0.06f); }
	}

	/// <summary>
	/// One frame with the action: a touch on the fire rectangle, the Escape key, the player turned to
	/// the first active object with a tag (the look control is not in this script), the health set as
	/// enemy fire would, nothing ("wait"), or a click on the PlayerRotation button of that name.
	/// </summary>
	public void act (string action, string argument = null)
	{
		if (action == "touch") {
			Input.touches = new Touch[] { new Touch { position = firePoint } };
		} else if (action == "esc") {
			Input.keyDown = KeyCode.Escape;
		} else if (action == "aim") {
			Transform eye = player.transform;
			eye.forward = (GameObject.all.Find (o => o.activeSelf && o.tag == argument).transform.position - eye.position).normalized;
		} else if (action == "health") {
			player.SPlayerProperties.playerHealth = int.Parse (argument);
		} else if (action != "wait") {
			(typeof (PlayerRotation).GetMethod (action) ?? throw new ArgumentException ("no action " + action)).Invoke (player, null);
		}
		Host.frame (frameTime);
		Input.touches = new Touch[0];
		Input.keyDown = KeyCode.None;
	}

	public void run (string action, string argument = null)
	{
		act (action, argument);
		for (int i = 1; i < 30; i++)
			Host.frame (frameTime);
	}

	public string report ()
	{
		return "difGun " + player.difGunText.text + ", secGun " + player.secGunText.text + ", RLGun " + player.RLGunText.text
			+ ", health " + player.SPlayerProperties.playerHealth + ", weapon " + player.SelWeapon + ", shown:"
			+ (player.hud.activeSelf ? " HUD" : "") + (player.pauseDialog.activeSelf ? " pause dialog" : "") + (player.gameOverDialog.activeSelf ? " game-over dialog" : "");
	}
}
