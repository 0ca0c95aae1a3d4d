using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test runs on a fresh example scene; the stand-in's world is static, so the tests share one class
// and run one at a time.
public class PlayerRotationTests
{
	/// <summary>
	/// Collects everything written to the console from the Scene's construction on, including the
	/// Start call that the constructor makes.
	/// </summary>
	StringWriter log = new StringWriter ();
	Scene scene;
	PlayerRotation player;

	public PlayerRotationTests ()
	{
		Console.SetOut (log);
		scene = new Scene ();
		player = scene.player;
	}

	/// <summary>
	/// Counts whole lines, so "made Flame(Clone)" does not also match a longer line that merely
	/// contains it.
	/// </summary>
	int count (string line)
	{
		return Array.FindAll (log.ToString ().Split (Environment.NewLine), l => l == line).Length;
	}

	[Fact]
	public void startSizesTheFireRectangleAndFontsFromTheScreenAtFullHealth ()
	{
		AdsManager.SharedObject ().ShowBanner ();
		player.Start ();
		Assert.False (AdsManager.SharedObject ().isBannerShown);
		Assert.Equal (new[] { 25, 39, 64 }, Array.ConvertAll (player.guiSkin.customStyles, style => style.fontSize));
		Assert.Equal (1000, player.SPlayerProperties.playerHealth);
		Assert.Equal (100, player.currentHealth);
		Assert.Equal (64, player.targetPointer.width);
		Assert.Equal (32, player.clockFGMaxWidth);

		// One pixel left of 0.87 of the screen width, at the fire point's height: the test expects
		// this touch to fire nothing, while the touch at Scene.firePoint spends a round.
		Input.touches = new[] { new Touch { position = new Vector2 (1280 * 0.87f - 1, Scene.firePoint.y) } };
		Host.frame (Scene.frameTime);
		Assert.Equal (8, player.DplayerGunBurst);
		scene.act ("touch");
		Assert.Equal (7, player.DplayerGunBurst);
	}

	[Fact]
	public void theExampleCarriesOutEachActionAndPrintsWhatThePlayerSees ()
	{
		Scene.Main (new[] { "touch", "aim", "Container", "touch", "health", "500", "PauseButton" });
		string[] lines = log.ToString ().Split (Environment.NewLine);
		// The aim action only turns the player and prints its report line; the following touch is
		// expected to play the metal sound as the third line after that report.
		Assert.Equal ("sound Metal", lines [Array.FindIndex (lines, l => l.StartsWith ("> aim Container")) + 3]);
		Assert.EndsWith ("health 500, weapon 1, shown: pause dialog", Array.Find (lines, l => l.StartsWith ("> PauseButton: ")));
	}

	[Fact]
	public void thePistolFiresEightRoundsThenReloads ()
	{
		// Seven seconds with one shot each take the pistol from eight rounds to one; the eighth
		// shot below is a single frame.
		for (int i = 0; i < 7; i++)
			scene.run ("touch");
		Assert.Equal (1, player.DplayerGunBurst);
		Assert.Equal (1, count ("destroyed Enemy1"));
		Assert.Equal (2.1f, player.character.transform.position.y, 3);
		scene.act ("touch");
		Assert.Equal (8, count ("sound TTFire"));
		Assert.True (player.SPlayerProperties.GunTT.animation.IsPlaying ("TTReload"));
		// TTReload is 0.8 s long, so one second of waiting lets the reload finish and the next
		// touch fires again.
		scene.run ("wait");
		scene.run ("touch");
		Assert.Equal (7, player.DplayerGunBurst);
	}

	[Fact]
	public void theMachineGunFiresThirtyRoundsThenReloadsFromTheReserve ()
	{
		scene.run ("SecGunButton");
		scene.act ("touch");
		Assert.Equal (1.65f, player.character.transform.position.y, 3);
		scene.run ("wait");
		Assert.Equal (player.cameraVec.y, player.character.transform.position.y);
		// Together with the first act and the last act, this loop fires 2 + 28 = 30 rounds, one
		// per second, which is slower than the 0.1 s Fire clip.
		for (int i = 2; i < 30; i++)
			scene.run ("touch");
		scene.act ("touch");
		Assert.Equal (30, count ("made Flame(Clone)"));
		Assert.Equal (30, count ("sound Fire"));
		Assert.True (player.SPlayerProperties.GunMachine.animation.IsPlaying ("Reload"));
		Assert.Equal (30, player.playerGunBurst);
		// The reserve goes from 90 to 60 after one 30-round refill. The reload is expected to end
		// 3 to 4 seconds ahead, matching the 3 s Reload clip.
		Assert.Equal (60, player.countReload);
		Assert.InRange (player.timeReload - Time.time, 3, 4);

		// While the reload runs, firing, the scope and switching guns are expected to be refused,
		// so no flame is made and the machine gun stays selected.
		scene.run ("touch");
		scene.run ("ScopeButton");
		scene.run ("DifGunButton");
		Assert.Equal (30, count ("made Flame(Clone)"));
		Assert.False (PlayerRotation.isSnipper);
		Assert.Equal (player.WEAPON_GUN, player.SelWeapon);
		Assert.True (player.SPlayerProperties.GunMachine.activeSelf);
		// Waits in whole seconds until the clock is past timeReload, which is the earliest point
		// at which the next shot can make a flame.
		while (Time.time <= player.timeReload)
			scene.run ("wait");
		scene.run ("touch");
		Assert.Equal (31, count ("made Flame(Clone)"));
	}

	[Fact]
	public void anEmptyMachineGunClicksAtMostOnceASecond ()
	{
		scene.run ("SecGunButton");
		player.playerGunBurst = 0;
		player.countReload = 0;
		scene.act ("touch");
		// Two touches one frame apart give one click; after a second has passed, a second click is
		// expected.
		scene.act ("touch");
		Assert.Equal (1, count ("sound EmptyBurst"));
		scene.run ("wait");
		scene.run ("touch");
		Assert.Equal (2, count ("sound EmptyBurst"));
		Assert.Equal (0, count ("made Flame(Clone)"));
	}

	[Fact]
	public void theRocketLauncherDestroysWhatItHitsAndRunsOutAfterTwoRockets ()
	{
		scene.run ("RLButton");
		scene.act ("touch");
		Assert.Equal (1, player.counterRL);
		Assert.Equal (1, count ("sound RLFire"));
		// With the eye at the origin looking along +z, the rocket's force lies entirely on z. The
		// rocket object is hidden while a rocket is in flight.
		Assert.Equal (5000, GameObject.Find ("Rocket(Clone)").rigidbody.force.z);
		Assert.False (player.rlRocket.activeSelf);
		Assert.NotNull (GameObject.Find ("Enemy1"));
		// The hit is only handled later, so Enemy1 still exists right after the shot and is
		// destroyed within the following second.
		scene.run ("wait");
		Assert.Equal (1, count ("made Explosion(Clone)"));
		Assert.Null (GameObject.Find ("Enemy1"));
		scene.run ("aim", "Heli");
		Assert.True (player.rlRocket.activeSelf);
		scene.run ("touch");
		scene.run ("wait");
		Assert.Null (GameObject.Find ("Apache(Clone)"));
		Assert.False (player.rlRocket.activeSelf);
		// Both rockets are spent, so a third touch only clicks, and RLButton is then refused,
		// leaving the pistol selected.
		scene.run ("touch");
		Assert.Equal (1, count ("sound EmptyBurst"));
		scene.run ("DifGunButton");
		scene.run ("RLButton");
		Assert.Equal (player.WEAPON_TT, player.SelWeapon);
	}

	[Fact]
	public void aRocketOnAContainerOnlyExplodesBehindIt ()
	{
		scene.run ("RLButton");
		scene.run ("aim", "Container");
		scene.run ("touch");
		scene.run ("wait");
		Assert.NotNull (GameObject.Find ("Container"));
		// The container is at z 10 and survives, and the explosion is expected between z 19 and
		// 20, well beyond it.
		Assert.InRange (GameObject.Find ("Explosion(Clone)").transform.position.z, 19, 20);
	}

	[Fact]
	public void anEnemyIsHitThenKilledByItsSecondShot ()
	{
		Animation enemy = GameObject.Find ("Enemy1").animation;
		// A second enemy at x 3, named Enemy1(Clone), takes the shot aimed away from the first.
		// The test expects that shot not to keep the next shot on Enemy1 from killing it.
		GameObject other = (GameObject)UnityEngine.Object.Instantiate (enemy.gameObject, new Vector3 (3, 1.6f, 10), Quaternion.identity);
		scene.act ("touch");
		Assert.True (enemy.IsPlaying ("StandingGetHit"));
		Assert.Equal (1, count ("made FireEffect(Clone)"));
		scene.run ("wait");
		player.transform.forward = (other.transform.position - player.transform.position).normalized;
		scene.run ("touch");
		player.transform.forward = new Vector3 (0, 0, 1);
		scene.act ("touch");
		Assert.True (enemy.IsPlaying ("Dayingonbelt") || enemy.IsPlaying ("Daying_on_back"));
		Assert.Equal (2, player.enemyPower);
		Assert.NotNull (GameObject.Find ("Enemy1"));
		scene.run ("wait");
		scene.run ("wait");
		Assert.Null (GameObject.Find ("Enemy1"));
		Assert.NotNull (GameObject.Find ("Enemy1(Clone)"));
	}

	[Fact]
	public void gunShotsGiveEachSurfaceItsEffect ()
	{
		scene.run ("health", "500");
		foreach (string tag in new[] { "Container", "Health", "Tower", "Terrain" }) {
			scene.run ("aim", tag);
			scene.run ("touch");
		}
		Assert.Equal (1, count ("sound Metal"));
		Assert.Equal (1, count ("made Metal(Clone)"));
		Assert.Null (GameObject.Find ("Health"));
		Assert.Equal (1000, player.SPlayerProperties.playerHealth);
		Assert.Equal (1, count ("made Wood(Clone)"));
		Assert.Equal (1, count ("made TerrainEffect(Clone)"));

		string before = log.ToString ();
		player.transform.forward = new Vector3 (0, 0, -1);
		// Facing -z, the ray meets no collider, so no effect is made, but a round is still spent:
		// 8 - 4 - 1 = 3.
		scene.run ("touch");
		Assert.Equal (3, player.DplayerGunBurst);
		Assert.DoesNotContain ("made", log.ToString ().Substring (before.Length));
	}

	[Fact]
	public void eachGunButtonShowsOnlyItsGunAndTheScopeZooms ()
	{
		PlayerProperties guns = player.SPlayerProperties;
		Func<bool[]> shown = () => new[] { guns.GunTT.activeSelf, guns.GunMachine.activeSelf, guns.RL.activeSelf };
		scene.run ("SecGunButton");
		Assert.Equal (new[] { false, true, false }, shown ());
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedGun"));
		scene.run ("RLButton");
		Assert.Equal (new[] { false, false, true }, shown ());
		scene.run ("DifGunButton");
		Assert.Equal (new[] { true, false, false }, shown ());
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedGun"));
		Assert.Equal (40, player.camera.fieldOfView);
		Assert.Contains (GUI.drawn, drawn => drawn.Key == player.targetPointer);

		scene.run ("ScopeButton");
		Assert.Equal (player.WEAPON_GUN, player.SelWeapon);
		Assert.Equal (10, player.camera.fieldOfView);
		// The scope texture is drawn over the whole 1280 by 720 screen, in place of the target
		// pointer.
		Assert.Contains (GUI.drawn, drawn => drawn.Key == player.snipper && drawn.Value.width == 1280 && drawn.Value.height == 720);
		Assert.DoesNotContain (GUI.drawn, drawn => drawn.Key == player.targetPointer);
		scene.run ("ScopeButton");
		Assert.False (PlayerRotation.isSnipper);
	}

	[Fact]
	public void theHudShowsEachWeaponsAmmoTheHealthBarAndTheHelicopterSound ()
	{
		scene.run ("touch");
		Assert.Equal ("7/∞", player.difGunText.text);
		Assert.Equal ("30/90", player.secGunText.text);
		Assert.Equal ("2/10", player.RLGunText.text);
		// The last rect OnGUI drew is taken as the health bar: 482 / 1.04 at 1000 health and half
		// that at 500. Shooting the Health pickup brings it back to full.
		Assert.Equal (482 / 1.04f, GUI.drawn [GUI.drawn.Count - 1].Value.height, 2);
		scene.run ("health", "500");
		Assert.Equal (0.5f * 482 / 1.04f, GUI.drawn [GUI.drawn.Count - 1].Value.height, 2);
		scene.run ("aim", "Health");
		scene.run ("touch");
		Assert.Equal (482 / 1.04f, GUI.drawn [GUI.drawn.Count - 1].Value.height, 2);

		AudioSource heli = (AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof (AudioSource));
		// The helicopter's AudioSource is expected to follow the SoundOn preference within one
		// second, in both directions.
		PlayerPrefs.SetString ("SoundOn", "False");
		scene.run ("wait");
		Assert.False (heli.enabled);
		PlayerPrefs.SetString ("SoundOn", "True");
		scene.run ("wait");
		Assert.True (heli.enabled);
	}

	[Fact]
	public void pauseHoldsFireAndShowsAdsUntilResume ()
	{
		// Escape is pressed twice, a second apart, and afterwards the test expects the banner up,
		// one interstitial shown and the next touch not firing.
		scene.run ("esc");
		scene.run ("esc");
		Assert.True (AdsManager.SharedObject ().isBannerShown);
		Assert.Equal (1, count ("ad: AdMob interstitial"));
		scene.run ("touch");
		Assert.Equal (8, player.DplayerGunBurst);

		scene.run ("PauseButton");
		Assert.Equal (2, count ("ad: AdMob interstitial"));
		Assert.False (((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof (AudioSource))).enabled);
		Assert.False (player.hud.activeSelf);
		Assert.True (player.pauseDialog.activeSelf);

		scene.run ("ResumeButton");
		Assert.False (player.pauseDialog.activeSelf);
		Assert.True (player.hud.activeSelf);
		Assert.False (AdsManager.SharedObject ().isBannerShown);
		scene.run ("touch");
		Assert.Equal (7, player.DplayerGunBurst);
		scene.run ("esc");
		Assert.Equal (3, count ("ad: AdMob interstitial"));
	}

	[Fact]
	public void noHealthEndsTheGame ()
	{
		scene.run ("health", "0");
		PlayerProperties guns = player.SPlayerProperties;
		Assert.False (guns.GunTT.activeSelf || guns.GunMachine.activeSelf || guns.RL.activeSelf);
		Assert.True (PlayerRotation.isPause);
		Assert.True (AdsManager.SharedObject ().isBannerShown);
		Assert.Equal (1, count ("ad: Chartboost interstitial"));
		Assert.False (player.hud.activeSelf);
		Assert.True (player.gameOverDialog.activeSelf);
	}

	[Fact]
	public void restartAndMenuAskForTheirLevels ()
	{
		scene.run ("ScopeButton");
		scene.run ("PauseButton");
		scene.run ("RestartButton");
		Assert.True (Handheld.isIndicatorOn);
		Assert.False (PlayerRotation.isPause);
		Assert.Equal (1, Application.loadedLevel);
		Assert.False (AdsManager.SharedObject ().isBannerShown);
		scene.run ("MenuButton");
		Assert.Equal (0, Application.loadedLevel);
		// A new Scene calls Start again, and the test expects that call to clear the static scope
		// flag that the previous scene left set.
		new Scene ();
		Assert.False (PlayerRotation.isSnipper);
	}
}
