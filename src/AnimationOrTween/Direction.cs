using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Playback direction can be either forward, reverse, or toggle (based on current state).
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Signs match playback: negative backward, positive forward, zero toggles.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
