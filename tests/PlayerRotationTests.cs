using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test runs on a fresh example scene; the stand-in's world is static, so the tests share one class
// and run one at a time.
public class PlayerRotationTests
{
	StringWriter log = new StringWriter ();
	Scene scene;
	PlayerRotation player;

	public PlayerRotationTests ()
	{
		Console.SetOut (log);
		PlayerRotation.isSnipper = false;
		scene = new Scene ();
		player = scene.player;
	}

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
		Assert.Equal ("sound Metal", lines [Array.FindIndex (lines, l => l.StartsWith ("> aim Container")) + 3]);
		Assert.EndsWith ("health 500, weapon 1, shown: pause dialog", Array.Find (lines, l => l.StartsWith ("> PauseButton: ")));
	}
}
