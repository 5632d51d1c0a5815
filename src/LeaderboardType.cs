/*
 * Leaderboard kinds stored as ints: 0 numeric, 1 timer.
 */
using UnityEngine;


public enum LeaderboardType : int {
	Numeric = 0,
	Timer = 1	
}
