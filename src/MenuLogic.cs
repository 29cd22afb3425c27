/*
 * Runs the level-select menu: Awake creates the optional Steam manager and the music director only
 * when no copies under their clone names are found, then places the title screen by whether a game
 * manager already exists. Start rebuilds the map when a game manager survives from earlier, then
 * fades in. ChooseSaveSlot replaces any game manager with a fresh one bound to the chosen slot and
 * rebuilds the map. SetUpMap reads that slot's gem total and per-level scores from PlayerPrefs,
 * then colours the hexes, updates gate countdowns, grants achievements and unlocks six-hex worlds.
 * Shift plus 1, 2 or 3 wipes a slot's saved progress.
 */
using UnityEngine;
using System.Collections;

public class MenuLogic : MonoBehaviour {

	/// <summary>
	/// When false, no Steam manager is looked up or created, so steamManagerInstance stays null and
	/// every achievement block in SetUpMap is skipped.
	/// </summary>
	public bool includeSteam;
	public GameObject steamManager;
	/// <summary>
	/// Scene object switched on in Awake; Start later finds it by the name "Fader", and
	/// GameObject.Find only returns active objects.
	/// </summary>
	public GameObject fader;
	public GameObject gameManagerPrefab;
	public GameObject musicManager;
	/// <summary>
	/// Three normal/highlighted pairs for the red, green and yellow hex states, plus the material
	/// for the big gem icon.
	/// </summary>
	public Material defaultHex, defaultHexHighlighted, completeHex, completeHexHighlighted, perfectHex, perfectHexHighlighted, bigHexPerfect;

	/// <summary>
	/// Cached by SetUpMap; the unlock coroutines read currentSaveSlot from it, so they only work
	/// after SetUpMap has run.
	/// </summary>
	private GameManagerScript gameManager;
	/// <summary>
	/// Stays null when includeSteam is false or the prefab has no instance, which is what the
	/// achievement blocks test for.
	/// </summary>
	private GameObject steamManagerInstance;

	void Awake () 
	{
		if(includeSteam)
		{
			// Instantiate appends "(Clone)" to the prefab name, so this lookup reuses a manager
			// made by an earlier load of the menu instead of adding a second one.
			steamManagerInstance = GameObject.Find("Steam Manager(Clone)");
			
			if(steamManagerInstance == null)
			{
				steamManagerInstance = (GameObject)Instantiate(steamManager);
			}
		}

		// Activated before Start runs so the Find("Fader") there can locate it.
		fader.SetActive(true);

		// Same find-or-create pattern as the Steam manager, keyed on the clone name.
		if(GameObject.Find("Music Director(Clone)") == null)
		{
			Instantiate(musicManager, Vector3.zero, musicManager.transform.rotation);
		}

		// No game manager means no slot has been chosen yet, so the title screen sits at the
		// origin; otherwise it is moved 13 units down.
		if (GameObject.Find ("Game Manager(Clone)") == null) 
		{
			GameObject.Find ("Title Screen").transform.position = new Vector3(0, 0, -.05f);
		} 
		else 
		{
			GameObject.Find ("Title Screen").transform.position = new Vector3(0, -13, -.05f);
		}
	}

	/// <summary>
	/// The slot number becomes the prefix of every PlayerPrefs key, so slot 2 reads keys such as
	/// "2-NumberOfGemsPLUS".
	/// </summary>
	public void ChooseSaveSlot(int slot)
	{
		if(GameObject.Find("Game Manager(Clone)") != null)
		{
			// DestroyImmediate rather than Destroy: Destroy waits until the end of the frame, so
			// the Find inside SetUpMap could still return the old manager instead of the new one.
			DestroyImmediate(GameObject.Find("Game Manager(Clone)"));
		}

		GameObject gameManagerInstance = (GameObject)Instantiate(gameManagerPrefab, Vector3.zero, gameManagerPrefab.transform.rotation);
		// Must be set before SetUpMap, which builds every key from currentSaveSlot.
		gameManagerInstance.GetComponent<GameManagerScript>().currentSaveSlot = slot;

		SetUpMap();
	}

	/// <summary>
	/// With no surviving game manager the map is left as is until ChooseSaveSlot runs.
	/// </summary>
	void Start()
	{
		if (GameObject.Find ("Game Manager(Clone)") != null) 
		{
			SetUpMap();
		}

		GameObject.Find("Fader").GetComponent<FaderScript>().FadeIn();
	}

	void Update()
	{
		// GetKey is true every frame the keys are held, so the wipe repeats each frame; deleting
		// keys that are already gone has no further effect.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Alpha1))
		{
			PlayerPrefs.DeleteKey("1-NumberOfGemsPLUS");
			
			// Levels run 1 to 36, six worlds of six hexes.
			for(int i = 1; i <= 36; i++)
			{
				PlayerPrefs.DeleteKey("1-LevelPLUS" + i);
			}

			// Clearing the animation flags lets each world's unlock animation play again once the
			// gem total reaches its threshold.
			PlayerPrefs.DeleteKey("1-Animation2PLUS");
			PlayerPrefs.DeleteKey("1-Animation3PLUS");
			PlayerPrefs.DeleteKey("1-Animation4PLUS");
			PlayerPrefs.DeleteKey("1-Animation5PLUS");
			PlayerPrefs.DeleteKey("1-Animation6PLUS");

			PlayerPrefs.Save();

			// Refreshes only this slot's display; the level hexes are not rebuilt here.
			GameObject.Find("Blue Hex 1").GetComponent<HexSaveSlot>().SetPercentage();
		}
		// Same wipe for slot 2.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Alpha2))
		{
			PlayerPrefs.DeleteKey("2-NumberOfGemsPLUS");

			for(int i = 1; i <= 36; i++)
			{
				PlayerPrefs.DeleteKey("2-LevelPLUS" + i);
			}

			PlayerPrefs.DeleteKey("2-Animation2PLUS");
			PlayerPrefs.DeleteKey("2-Animation3PLUS");
			PlayerPrefs.DeleteKey("2-Animation4PLUS");
			PlayerPrefs.DeleteKey("2-Animation5PLUS");
			PlayerPrefs.DeleteKey("2-Animation6PLUS");
			
			PlayerPrefs.Save();
			
			GameObject.Find("Blue Hex 2").GetComponent<HexSaveSlot>().SetPercentage();
		}
		// Same wipe for slot 3.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.Alpha3))
		{
			PlayerPrefs.DeleteKey("3-NumberOfGemsPLUS");
			
			for(int i = 1; i <= 36; i++)
			{
				PlayerPrefs.DeleteKey("3-LevelPLUS" + i);
			}
			
			PlayerPrefs.DeleteKey("3-Animation2PLUS");
			PlayerPrefs.DeleteKey("3-Animation3PLUS");
			PlayerPrefs.DeleteKey("3-Animation4PLUS");
			PlayerPrefs.DeleteKey("3-Animation5PLUS");
			PlayerPrefs.DeleteKey("3-Animation6PLUS");
			
			PlayerPrefs.Save();
			
			GameObject.Find("Blue Hex 3").GetComponent<HexSaveSlot>().SetPercentage();
		}
	}

	/// <summary>
	/// Both callers make sure a game manager exists, because the next line dereferences the Find
	/// result with no null check.
	/// </summary>
	void SetUpMap()
	{
		gameManager = GameObject.Find("Game Manager(Clone)").GetComponent<GameManagerScript>();

		// Gate text is the number of gems still needed, clamped to 0..999. With 10 gems Gate2
		// shows 18 - 10 = 8; with 30 gems Gate2 shows 0 and Gate3 shows 44 - 30 = 14. A missing
		// key reads as 0, so a fresh slot shows the full thresholds, which match the unlock checks
		// below.
		GameObject.Find("Level Gate2").GetComponent<TextMesh>().text = Mathf.Clamp(18 - PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS"), 0, 999).ToString();
		GameObject.Find("Level Gate3").GetComponent<TextMesh>().text = Mathf.Clamp(44 - PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS"), 0, 999).ToString();
		GameObject.Find("Level Gate4").GetComponent<TextMesh>().text = Mathf.Clamp(110 - PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS"), 0, 999).ToString();
		GameObject.Find("Level Gate5").GetComponent<TextMesh>().text = Mathf.Clamp(200 - PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS"), 0, 999).ToString();
		GameObject.Find("Level Gate6").GetComponent<TextMesh>().text = Mathf.Clamp(328 - PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS"), 0, 999).ToString();

		// Starts at 1, so index 0 of levelRewardGemAmounts is not used. Index i is tied to the
		// object "Menu Level Hex i" and the key "-LevelPLUS" + i, so a hex with that name must
		// exist for every index below Length.
		for(int i = 1; i < gameManager.levelRewardGemAmounts.Length; i++)
		{
			//YELLOW HEXES
			if(gameManager.levelRewardGemAmounts[i] == PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-LevelPLUS" + i))
			{
				// Yellow when the saved score for the level equals its full reward amount.
				GameObject.Find ("Menu Level Hex " + i).renderer.material = perfectHex;
				// The state's normal and highlighted materials are also stored on the hex
				// component, next to the material set on its renderer.
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().main = perfectHex;
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().highlighted = perfectHexHighlighted;
			}

			//GREEN HEXES
			else if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-LevelPLUS" + i) >= 1)
			{
				// Green for any saved score of at least 1 that is not equal to the reward amount.
				GameObject.Find ("Menu Level Hex " + i).renderer.material = completeHex;
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().main = completeHex;
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().highlighted = completeHexHighlighted;
			}

			//RED HEXES
			else
			{
				// Red when the score is 0 or the key is missing.
				GameObject.Find ("Menu Level Hex " + i).renderer.material = defaultHex;
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().main = defaultHex;
				GameObject.Find ("Menu Level Hex " + i).GetComponent<MenuHexLevel>().highlighted = defaultHexHighlighted;
			}
		}

		//IF YOU HAVE 514 GEMS
		if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS") >= 514)
		{
			// The achievement is read first, so SetAchievement is only called when it is not yet
			// held. The icon change below happens with or without Steam.
			if(steamManagerInstance != null)
			{
				if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_PERFECT"))
				{
					steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_PERFECT");
				}
			}

			GameObject.Find("Big Gem Icon").renderer.material = bigHexPerfect;
		}

		//IF YOU HAVE A GAME MANAGER
		if (GameObject.Find ("Game Manager(Clone)") != null) 
		{
			// Declared here and set right after from the slot's gem total, which defaults to 0
			// when the key is absent.
			int numGems;

			numGems = PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-NumberOfGemsPLUS", 0);

			// Shows the total, e.g. "X 25".
			GameObject.Find ("Gems Number").GetComponent<TextMesh>().text = "X " + numGems;

			//LEVELS
			if(numGems >= 0)
			{
				// The condition holds for any non-negative total, so hexes 1-6 are active on every
				// slot.
				GameObject.Find("Menu Level Hex 1").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 2").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 3").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 4").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 5").GetComponent<MenuHexLevel>().SetLevelAsActive();
				GameObject.Find("Menu Level Hex 6").GetComponent<MenuHexLevel>().SetLevelAsActive();
			}

			//WORLD 2
			if(numGems >= 18)
			{
				// The world 2 achievement is checked and granted the same way as the perfect one.
				if(steamManagerInstance != null)
				{
					if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_WORLD2"))
					{
						steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_WORLD2");
					}
				}

				//UNLOCK ANIMATION
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-Animation2PLUS") == 0)
				{
					// Started by string name, so the coroutine's name must match exactly. The
					// hexes are not activated here; the coroutine sets the played flag and calls
					// UnlockAnimation on each one.
					StartCoroutine("World2Animation");
				}

				//NO UNLOCK ANIMATION
				else 
				{
					// The animation has already played for this slot, so the hexes are turned on
					// directly.
					GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}
			else 
			{
				// Inactive below 18 gems, so choosing a slot with fewer gems in the same scene
				// turns off hexes that another slot's progress may have turned on.
				GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}

			//WORLD 3
			if(numGems >= 44)
			{
				// World 3 (hexes 13-18) uses the same pattern with a threshold of 44 gems.
				if(steamManagerInstance != null)
				{
					if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_WORLD3"))
					{
						steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_WORLD3");
					}
				}

				//UNLOCK ANIMATION
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-Animation3PLUS") == 0)
				{
					StartCoroutine("World3Animation");
				}
				
				//NO UNLOCK ANIMATION
				else 
				{
					GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}
			else 
			{
				GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 4
			if(numGems >= 110)
			{
				// World 4 (hexes 19-24) needs 110 gems.
				if(steamManagerInstance != null)
				{
					if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_WORLD4"))
					{
						steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_WORLD4");
					}
				}

				//UNLOCK ANIMATION
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-Animation4PLUS") == 0)
				{
					StartCoroutine("World4Animation");
				}
				
				//NO UNLOCK ANIMATION
				else 
				{
					GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}
			else 
			{
				GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 5
			if(numGems >= 200)
			{
				// World 5 (hexes 25-30) needs 200 gems.
				if(steamManagerInstance != null)
				{
					if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_WORLD5"))
					{
						steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_WORLD5");
					}
				}

				//UNLOCK ANIMATION
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-Animation5PLUS") == 0)
				{
					StartCoroutine("World5Animation");
				}
				
				//NO UNLOCK ANIMATION
				else 
				{
					GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}
			else 
			{
				GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
			
			//WORLD 6
			if(numGems >= 328)
			{
				// World 6 (hexes 31-36) needs 328 gems.
				if(steamManagerInstance != null)
				{
					if(!steamManagerInstance.GetComponent<Steamworks>().GetAchievement("ACH_WORLD6"))
					{
						steamManagerInstance.GetComponent<Steamworks>().SetAchievement("ACH_WORLD6");
					}
				}

				//UNLOCK ANIMATION
				if(PlayerPrefs.GetInt(gameManager.currentSaveSlot + "-Animation6PLUS") == 0)
				{
					StartCoroutine("World6Animation");
				}
				
				//NO UNLOCK ANIMATION
				else 
				{
					GameObject.Find("Menu Level Hex 31").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 32").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 33").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 34").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 35").GetComponent<MenuHexLevel>().SetLevelAsActive();
					GameObject.Find("Menu Level Hex 36").GetComponent<MenuHexLevel>().SetLevelAsActive();
				}
			}
			else 
			{
				GameObject.Find("Menu Level Hex 31").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 32").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 33").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 34").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 35").GetComponent<MenuHexLevel>().SetLevelAsInActive();
				GameObject.Find("Menu Level Hex 36").GetComponent<MenuHexLevel>().SetLevelAsInActive();
			}
		} 
		else 
		{
			// Only reached if the game manager disappears between the lookup at the top and this
			// check.
			print("No Game Manager Present");
		}
	}

	/// <summary>
	/// The played flag is saved before the first yield, so the animation will not replay for this
	/// slot even if the scene ends partway through. Timing: hex 7 starts at 0.4 s and each later
	/// hex follows 0.3 s apart, so hex 12 starts at 0.4 + 5 × 0.3 = 1.9 s.
	/// </summary>
	IEnumerator World2Animation()
	{
		//MARK ANIMATION AS PLAYED
		PlayerPrefs.SetInt(gameManager.currentSaveSlot + "-Animation2PLUS", 1);
		PlayerPrefs.Save();

		yield return new WaitForSeconds(.4f);

		GameObject.Find("Menu Level Hex 7").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 8").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 9").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 10").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 11").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 12").GetComponent<MenuHexLevel>().UnlockAnimation();
	}

	/// <summary>
	/// Same sequence for hexes 13-18, flagged under "-Animation3PLUS".
	/// </summary>
	IEnumerator World3Animation()
	{
		//MARK ANIMATION AS PLAYED
		PlayerPrefs.SetInt(gameManager.currentSaveSlot + "-Animation3PLUS", 1);
		PlayerPrefs.Save();

		yield return new WaitForSeconds(.4f);

		GameObject.Find("Menu Level Hex 13").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 14").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 15").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 16").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 17").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 18").GetComponent<MenuHexLevel>().UnlockAnimation();
	}

	/// <summary>
	/// Same sequence for hexes 19-24, flagged under "-Animation4PLUS".
	/// </summary>
	IEnumerator World4Animation()
	{
		//MARK ANIMATION AS PLAYED
		PlayerPrefs.SetInt(gameManager.currentSaveSlot + "-Animation4PLUS", 1);
		PlayerPrefs.Save();

		yield return new WaitForSeconds(.4f);

		GameObject.Find("Menu Level Hex 19").GetComponent<MenuHexLevel>().UnlockAnimation();
			
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 20").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 21").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 22").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 23").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 24").GetComponent<MenuHexLevel>().UnlockAnimation();
	}

	/// <summary>
	/// Same sequence for hexes 25-30, flagged under "-Animation5PLUS".
	/// </summary>
	IEnumerator World5Animation()
	{
		//MARK ANIMATION AS PLAYED
		PlayerPrefs.SetInt(gameManager.currentSaveSlot + "-Animation5PLUS", 1);
		PlayerPrefs.Save();

		yield return new WaitForSeconds(.4f);

		GameObject.Find("Menu Level Hex 25").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 26").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 27").GetComponent<MenuHexLevel>().UnlockAnimation();
			
		yield return new WaitForSeconds(.3f);
			
		GameObject.Find("Menu Level Hex 28").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 29").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 30").GetComponent<MenuHexLevel>().UnlockAnimation();
	}

	/// <summary>
	/// Same sequence for hexes 31-36, flagged under "-Animation6PLUS".
	/// </summary>
	IEnumerator World6Animation()
	{
		//MARK ANIMATION AS PLAYED
		PlayerPrefs.SetInt(gameManager.currentSaveSlot + "-Animation6PLUS", 1);
		PlayerPrefs.Save();

		yield return new WaitForSeconds(.4f);

		GameObject.Find("Menu Level Hex 31").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 32").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 33").GetComponent<MenuHexLevel>().UnlockAnimation();
			
		yield return new WaitForSeconds(.3f);
			
		GameObject.Find("Menu Level Hex 34").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 35").GetComponent<MenuHexLevel>().UnlockAnimation();
		
		yield return new WaitForSeconds(.3f);
		
		GameObject.Find("Menu Level Hex 36").GetComponent<MenuHexLevel>().UnlockAnimation();
	}
}
