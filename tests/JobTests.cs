/*
 * xUnit tests that drive the game with Program.Do commands, as a player's taps, and then check the
 * printed lines, PlayerPrefs and component fields. The constructor resets the static state a test
 * may change and starts a run. NextRun then stands for a restart on the same phone. Count matches
 * whole output lines, so "sound level1" is counted apart from other sounds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game as the start does, from a fresh install, and taps through its scenes.
// The engine's state is static, so the tests of this one class run one at a time.
public class JobTests {
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// A fresh file per test, and xUnit makes a new instance for each test, so coins or scores
	/// saved by one test never reach another.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	/// <summary>
	/// Saved once and restored in the constructor, because one test empties the device list.
	/// </summary>
	static readonly WebCamDevice[] cameras = WebCamTexture.devices;

	public JobTests(){
		Console.SetOut(output);
		PlayerPrefs.path = prefs;
		AudioListener.volume = 1;
		Engine.quit = false;
		// Without this reset, the camera prompt answered in an earlier test would count as already
		// granted.
		Engine.permission = null;
		WebCamTexture.devices = cameras;
		NextRun();
	}

	// A new run of the game on the same phone: only PlayerPrefs is left of the last one.
	void NextRun(){
		// Destroys kept objects too, which LoadLevel leaves alone; a destroyed AdMob.Instance
		// reads as false, so the new AdMob takes over.
		Engine.objects.ForEach(UnityEngine.Object.Destroy);
		// Zeroed so that any best score afterwards must come back from PlayerPrefs.
		Settings.bestScore = 0;
		Program.Begin();
	}

	static void Do(params string[] commands){
		foreach(var command in commands) Program.Do(command);
	}

	static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	int Count(string line){
		return output.ToString().Split('\n').Count(l => l == line);
	}

	[Fact]
	public void SceneButtonsLoadTheirScenesAndStopTheWebcam(){
		// "wait 0.02" runs exactly one frame; the webcam must stop while the game scene is
		// destroyed, just before "scene menu" is printed.
		Do("Play OnClick", "LevelSelect LoadLevel", "wait 0.02", "Back OnClick");
		Assert.Contains("webcam stopped\nscene menu\n", output.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Find<LoadLevel>("Play").levelName = "";
		var before = output.ToString();
		Do("Play OnClick");
		// A tap with an empty scene name must print nothing at all.
		Assert.Equal(before, output.ToString());
	}

	[Fact]
	public void RateOpensTheAndroidStoreAndIsHiddenWithoutAndroid(){
		// Begin already ran Start on the first menu, so it is reloaded to change android before
		// the next frame's Start.
		Application.LoadLevel("menu");
		var rate = GameObject.Find("Rate");
		rate.GetComponent<OpenUrl>().android = false;
		Engine.Frame();
		Assert.False(rate.activeSelf);
		Application.LoadLevel("menu");
		Do("Rate OnClick");
		Assert.Equal(1, Count("open https://play.google.com/store/apps/details?id=com.example.game"));
	}

	[Fact]
	public void CarouselWrapsBothWaysAndHandsItsIndexToTheGame(){
		// Starting on Level0, left wraps to Level2 and right from there wraps back to Level0.
		Do("Play OnClick", "LevelSelect SwitchLeft");
		var select = SelectLevel.Instance;
		Assert.Equal(new[]{ false, false, true }, select.levels.Select(l => l.activeSelf));
		Do("LevelSelect SwitchRight");
		Assert.Equal(new[]{ true, false, false }, select.levels.Select(l => l.activeSelf));
		Do("LevelSelect SwitchLeft", "LevelSelect LoadLevel");
		Assert.False(select.levelSelectContainer.activeSelf);
		Assert.True(select.gameContainer.activeSelf);
		Assert.Equal(2, GameManager.Instance.itemsIndex);
	}

	[Fact]
	public void ItemAnimatesAndPlaysItsLevelSoundOnce(){
		// Right selects level 1; wait 1 gives 51 frames, in which the looping animation shows
		// frame3 more than once but plays its sound once.
		Do("Play OnClick", "LevelSelect SwitchRight", "LevelSelect LoadLevel", "PlayButton PlayAnim", "wait 1");
		Assert.Equal(new[]{ 1, 0 }, new[]{ Count("sound level1"), Count("sound level0") });
		Assert.True(Count("Item sprite frame3") > 1);
		var sprite = Find<UI2DSprite>("Item");
		Do("PlayButton StopAnim");
		var frozen = sprite.sprite2D;
		Do("wait 0.2");
		Assert.Same(frozen, sprite.sprite2D);
		Do("PlayButton ResetAnim");
		Assert.Equal("frame0", sprite.sprite2D.name);
		var animation = Find<SpriteAnimation>("Item");
		// With looping off, the animation must end on frame3 and not show frame0 after the marked
		// point in the output.
		animation.loop = false;
		var unlooped = output.ToString().Length;
		Do("PlayButton PlayAnim", "wait 1");
		Assert.Equal("frame3", sprite.sprite2D.name);
		Assert.DoesNotContain("frame0", output.ToString().Substring(unlooped));
		animation.SetSpriteList(new[]{ new Sprite { name = "other" } });
		Assert.Equal("other", sprite.sprite2D.name);
	}

	[Fact]
	public void BestScoreStartsAtZeroAndLastsIntoTheNextRun(){
		Assert.Equal(0, Settings.bestScore);
		// The score arrives as the text "42" and is converted to an int.
		Do("Settings SaveNewBestScore 42");
		NextRun();
		Assert.Equal(42, Settings.bestScore);
	}

	[Fact]
	public void BackGoesFromTheGameToOneMenuAndQuitsFromThere(){
		// Back from the game must give one Settings object in the menu, and back again quits.
		Do("Play OnClick", "Settings OnBackButtonPressed");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Engine.objects, o => o.name == "Settings");
		Assert.False(Engine.quit);
		Do("Settings OnBackButtonPressed");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AdsStillWorkAfterTheGameAndBack(){
		Do("Play OnClick", "Settings ReloadNormalBanner", "Settings OnBackButtonPressed", "Settings ReloadNormalBanner");
		// The second reload hides the first banner before it shows its own; each interstitial show
		// is followed by a load, so both shows succeed.
		Assert.Equal(new[]{ 2, 1 }, new[]{ Count("banner banner-unit shown at Bottom"), Count("banner hidden") });
		Do("Settings ShowInterstitialBanner", "Settings ShowInterstitialBanner");
		Assert.Equal(2, Count("interstitial interstitial-unit shown"));
	}

	[Fact]
	public void ShopSellsWithinCoinsAndQuantity(){
		Do("Shop AddCurrency 300");
		NextRun();
		var shop = ShopController.Instance;
		Assert.Equal(300, shop.currency);
		Do("Shop ShowShop", "Hint ShowDialog", "Shop DialogYes");
		var hint = shop.currentShopItem;
		Assert.False(shop.dialogUI.activeSelf);
		// 300 coins pay for three hints at 100: the first leaves 200, and the third reaches the
		// cap of 3, which disables the button so that Do turns the next ShowDialog away.
		Assert.Equal(new[]{ 1, 200, 1 }, new[]{ hint.currentQuantity, shop.currency, Count("sound success") });
		Assert.True(hint.unlockableItem.available);
		Assert.True(hint.buyButton.isEnabled);
		Do("Hint ShowDialog", "Shop DialogYes", "Hint ShowDialog", "Shop DialogYes");
		Assert.Equal(new[]{ 3, 0 }, new[]{ hint.currentQuantity, shop.currency });
		Assert.False(hint.buyButton.isEnabled);
		Assert.True(hint.lockUI.activeSelf);
		Do("Hint ShowDialog");
		Assert.False(shop.dialogUI.activeSelf);
		// With 0 coins, Life at 250 is denied and the dialog stays open.
		Do("Life ShowDialog", "Shop DialogYes");
		Assert.Equal(1, Count("sound deny"));
		Assert.True(shop.dialogUI.activeSelf);
		// Four uses from 3 must stop at 0.
		for(int i = 0; i < 4; i++) hint.UseItem();
		Assert.Equal(0, hint.currentQuantity);
	}

	[Fact]
	public void LockedListItemShowsTheLockUntilUnlocked(){
		var shop = ShopController.Instance;
		Do("Shop ShowShop");
		Assert.True(shop.lockUI.activeSelf);
		Do("Shop CloseShop");
		Assert.False(shop.lockUI.activeSelf);
		// The unlock must last into the next run through PlayerPrefs.
		Do("Shop ShowShop", "Theme Unlock");
		NextRun();
		Do("Shop ShowShop");
		Assert.False(ShopController.Instance.lockUI.activeSelf);
	}

	[Fact]
	public void SoundButtonSwapsSpritesAndStartsOffWhenMuted(){
		var button = Find<UIButton>("Sound");
		Do("Sound OnClick");
		Assert.Equal("sound_off", button.normalSprite);
		Do("Sound OnClick");
		Assert.Equal("sound_on", button.normalSprite);
		// A muted run must start with the off sprite.
		AudioListener.volume = 0;
		NextRun();
		Assert.Equal("sound_off", Find<UIButton>("Sound").normalSprite);
	}

	[Fact]
	public void WebcamPlaysTheFirstCameraIntoTheTexture(){
		// One frame lets the camera permission, granted from the frame after it is asked, come
		// through.
		Do("Play OnClick", "LevelSelect LoadLevel", "wait 0.02");
		var texture = Find<UITexture>("Camera");
		var camera = Assert.IsType<WebCamTexture>(texture.mainTexture);
		Assert.Same(camera, texture.material.mainTexture);
		Assert.Equal(WebCamTexture.devices[0].name, camera.name);
		Assert.True(camera.isPlaying);
		Do("Camera StopWebCam");
		Assert.False(camera.isPlaying);
		Do("Camera StartWebCam");
		Assert.True(camera.isPlaying);
		WebCamTexture.devices = new WebCamDevice[0];
		NextRun();
		Do("Play OnClick", "LevelSelect LoadLevel", "wait 0.02");
		// With no camera, no texture is set and no error is printed.
		Assert.Null(Find<UITexture>("Camera").mainTexture);
		Assert.DoesNotContain("error", output.ToString());
	}
}
