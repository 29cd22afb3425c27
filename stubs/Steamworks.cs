/*
 * Stand-in for the Steam achievements service, which can't run here: it keeps itself across scenes,
 * holds the achievements set in this run in memory and prints a line for each one set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Steamworks : MonoBehaviour {

	HashSet<string> achievements = new HashSet<string> ();

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public bool GetAchievement (string name) {
		return achievements.Contains (name);
	}

	public void SetAchievement (string name) {
		achievements.Add (name);
		print ("achievement " + name);
	}
}
