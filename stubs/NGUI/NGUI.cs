// Small working replacement for the NGUI parts the game's scripts call: each widget holds its
// state and prints what changes on screen.
using UnityEngine;

public class UILabel : MonoBehaviour {
	string mText = "";
	public string text {
		get { return mText; }
		set { if(mText != value){ mText = value; Engine.Log(name + " = " + value); } }
	}
}

public class UIButton : MonoBehaviour {
	string mSprite;
	bool mEnabled = true;
	public string normalSprite {
		get { return mSprite; }
		set { if(mSprite != value){ mSprite = value; Engine.Log(name + " sprite " + value); } }
	}
	// A disabled button takes no taps.
	public bool isEnabled {
		get { return mEnabled; }
		set { if(mEnabled != value){ mEnabled = value; Engine.Log(name + (value ? " enabled" : " disabled")); } }
	}
}

public class UI2DSprite : MonoBehaviour {
	Sprite mSprite;
	public Sprite sprite2D {
		get { return mSprite; }
		set { if(mSprite != value){ mSprite = value; Engine.Log(name + " sprite " + value.name); } }
	}
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
	public Material material = new Material();
}
