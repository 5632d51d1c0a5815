/*
 * Frame-by-frame animator for a UI2DSprite: Play arms it, FixedUpdate advances one frame each time
 * accumulated time passes 1/framesPerSecond, and Stop freezes the current frame. The frame list is
 * copied from sprites in Start or SetSpriteList. When GameManager reports a click while the last
 * frame shows, it plays the current item's sound once.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour
{
	[HideInInspector]
	[SerializeField] protected int mFPS = 30;
	[SerializeField]
	[HideInInspector] protected string mPrefix = "";
	[HideInInspector]
	[SerializeField] protected bool mLoop = true;
	[HideInInspector]
	[SerializeField] protected bool mSnap = true;

	protected bool mActive = true;

	protected UI2DSprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;

	protected List<Sprite> mSpriteList = new List<Sprite>(); 

	public Sprite[] sprites;
	public int framesPerSecond = 30;
	public bool loop = true;
	private int frames;
	private bool mIsPressed;
	private GameManager gm;

	void Awake(){
		// Caches the manager in Awake, so GameManager.Instance must already be set.
		gm = GameManager.Instance;
	}

	void Start ()
	{
		RebuildSpriteList();
		frames = mSpriteList.Count;
	}

	void FixedUpdate(){

		// Compares against sprites rather than mSpriteList; clearing isClicked keeps the sound to
		// one play per click.
		if((gm.isClicked) && (GetComponent<UI2DSprite>().sprite2D==sprites[sprites.Length-1])){
			AudioPlayerScript.Instance.PlaySound(gm.sounds[gm.itemsIndex]);
			gm.isClicked = false;
		}
		PerformAction();
	}


	/// <summary>
	/// Rebuild the sprite list after making changes.
	/// </summary>

	public void RebuildSpriteList ()
	{
		if(mSprite==null) mSprite = GetComponent<UI2DSprite>();
		mSpriteList.Clear();
		
		// Without a UI2DSprite or with no sprites the list stays empty, and PerformAction needs at
		// least two frames to advance.
		if (mSprite != null && sprites.Length>0)
		{
			foreach(var sprite in sprites){
				mSpriteList.Add(sprite);
			}
		}
	}

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>
	
	public void Reset()
	{
		mIndex = 0;

		if (mSprite != null && mSpriteList.Count > 0)
			mSprite.sprite2D = mSpriteList[mIndex];
	}
	public void Play(){
		if(!mIsPressed){
			mIsPressed = true;
			gameObject.SetActive(true);
		}
	}

	public void Stop(){
		if(mIsPressed){
			mIsPressed = false;
		}
	}


	/// <summary>
	/// Advance the animation.
	/// </summary>

	public void PerformAction ()
	{
		if (mIsPressed && mSpriteList.Count > 1 && framesPerSecond > 0f)
		{
			// Called from FixedUpdate, so deltaTime is the fixed timestep. At 30 fps rate is about
			// 0.033 s; leftover time carries over and each call advances at most one frame.
			mDelta += Time.deltaTime;
			float rate = (1f / framesPerSecond);
			
			if (rate < mDelta)
			{
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				// Past the last frame, looping restarts at 0; otherwise the last frame is held.
				if (++mIndex >= mSpriteList.Count)
				{
					if(loop){
						Reset();
					}else{
						mIndex = mSpriteList.Count-1;
					}
				}
				mSprite.sprite2D = mSpriteList[mIndex];
			}
		}
	}

	public void SetSpriteList(Sprite[] newSpriteList){
		sprites = newSpriteList;
		RebuildSpriteList();
		// newSpriteList must be non-empty and a UI2DSprite present, since index 0 is read.
		mSprite.sprite2D = mSpriteList[0];
	}
}
