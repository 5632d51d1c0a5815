// The start: plays Unity's part. It registers the two scenes, built in code as the scenes would
// hold them, loads "menu", then sends each command read from standard input as a player's tap.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(){
		Begin();
		string line;
		// Engine.quit is checked before each read, so nothing after a quit command is read.
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			Do(line);
		}
	}

	public static void Begin(){
		// Build order gives menu index 0 and game index 1, as Application.loadedLevel reports
		// them; each builder runs with Engine.loading set, so what it adds gets no Awake until
		// LoadLevel wakes the scene.
		Engine.scenes = new (string, Action)[]{ ("menu", Menu), ("game", Game) };
		Application.LoadLevel("menu");
		Engine.Frame();
	}

	// "<object> <method> [argument]" or "wait <seconds>"; one frame runs after each command.
	public static void Do(string line){
		// Splits into at most three words: the third keeps the rest of the line, spaces included,
		// and runs of spaces give no empty words.
		var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return;
		try{
			var target = GameObject.Find(words[0]);
			if(words[0] == "wait"){
				// Seconds become whole frames of 0.02 s: wait 1 runs 50 frames and wait 0.2 runs
				// 10, then the frame below adds one more.
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			}else if(!target){
				Console.WriteLine("no object " + words[0]);
			}else if(target.GetComponent<UIButton>() is { isEnabled: false }){
				Console.WriteLine(words[0] + " takes no taps");
			}else{
				// The third word, or null when there is none, goes to each component's method of
				// that name; Send converts it to the parameter's type, so "SaveNewBestScore 42"
				// passes the int 42.
				target.SendMessage(words[1], words.ElementAtOrDefault(2));
			}
			// Also runs after a missing object or a disabled button, but not after an exception.
			Engine.Frame();
		}catch(Exception e){
			// Reflection wraps a thrown method's exception in a TargetInvocationException, so the
			// inner message is printed; a missing method name or wait argument ends here as an
			// index error.
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
	}

	public static void Menu(){
		Obj("Settings").AddComponent<Settings>();
		// Unit ids are set after AddComponent but before Awake, because the build holds Awake
		// back, so AdMob's Awake already sees both.
		var ads = Obj("AdMob").AddComponent<AdMob>();
		ads.bannerUnitId = "banner-unit";
		ads.interstitialUnitId = "interstitial-unit";
		Obj("Play").AddComponent<LoadLevel>().levelName = "game";
		Obj("Rate").AddComponent<OpenUrl>().andoidURL = "https://play.google.com/store/apps/details?id=com.example.game";
		var sound = Obj("Sound");
		var toggle = sound.AddComponent<ToggleImage>();
		toggle.button = sound.AddComponent<UIButton>();
		toggle.trueSpriteName = "sound_on";
		toggle.falseSpriteName = "sound_off";

		var shop = Obj("Shop").AddComponent<ShopController>();
		shop.currencyLabel = Obj("Coins", shop.gameObject).AddComponent<UILabel>();
		shop.shopUI = Hidden("ShopUI", shop.gameObject);
		shop.dialogUI = Hidden("Dialog", shop.gameObject);
		shop.buyPriceLabel = Obj("Price", shop.dialogUI).AddComponent<UILabel>();
		shop.lockUI = Hidden("Lock", shop.gameObject);
		shop.successSound = Clip("success");
		shop.denySound = Clip("deny");
		var hint = Item("Hint", 0, 100, shop.shopUI);
		hint.maxQuantity = 3;
		Item("Life", 1, 250, shop.shopUI).hideQuantityOnDisable = true;
		hint.unlockableItem = Obj("Theme", shop.shopUI).AddComponent<ShopListItem>();
		hint.unlockableItem.lockOnStart = true;
	}

	public static void Game(){
		var manager = Obj("GameManager");
		manager.AddComponent<GameManager>().sounds = new[]{ Clip("level0"), Clip("level1"), Clip("level2") };
		manager.AddComponent<AudioPlayerScript>();
		var select = Obj("LevelSelect").AddComponent<SelectLevel>();
		select.levelSelectContainer = Obj("Levels");
		select.levels = new[]{ Obj("Level0", select.levelSelectContainer), Hidden("Level1", select.levelSelectContainer), Hidden("Level2", select.levelSelectContainer) };
		select.gameContainer = Obj("Game");

		var item = Obj("Item", select.gameContainer);
		var frames = Enumerable.Range(0, 4).Select(i => new Sprite { name = "frame" + i }).ToArray();
		var sprite = item.AddComponent<UI2DSprite>();
		sprite.sprite2D = frames[0];
		var play = Obj("PlayButton", select.gameContainer).AddComponent<PlayAnimation>();
		play.sprite = sprite;
		play.animScript = item.AddComponent<SpriteAnimation>();
		play.animScript.sprites = frames;
		var camera = Obj("Camera", select.gameContainer);
		camera.AddComponent<UITexture>();
		camera.AddComponent<WebCamHandler>();
		Obj("Back", select.gameContainer).AddComponent<LoadLevel>().levelName = "menu";
	}

	static GameObject Obj(string name, GameObject parent = null){
		var go = new GameObject(name);
		if(parent) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// During a build SetActive only flips the flag, and LoadLevel wakes only active children, so a
	/// hidden object's components get Awake only once it is shown.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent){
		var go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	static ShopItem Item(string name, int index, int price, GameObject parent){
		var go = Obj(name, parent);
		var item = go.AddComponent<ShopItem>();
		item.itemIndex = index;
		item.price = price;
		item.priceLabel = Obj(name + "Price", go).AddComponent<UILabel>();
		item.quantityLabel = Obj(name + "Quantity", go).AddComponent<UILabel>();
		item.lockUI = Hidden(name + "Lock", go);
		item.priceBg = Obj(name + "PriceBg", go);
		// The button sits on the item's own object, so once it is disabled, Do turns away every
		// message to that item, ShowDialog included.
		item.buyButton = go.AddComponent<UIButton>();
		return item;
	}

	/// <summary>
	/// PlayOneShot prints "sound" and this name, which the tests count.
	/// </summary>
	static AudioClip Clip(string name){
		return new AudioClip { name = name };
	}
}
