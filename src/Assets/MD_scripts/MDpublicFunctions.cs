/*
 * Static entry points that other scripts call to drive shared singletons: HUD visibility flags on
 * MD3DHUDmanager, pause and resume through MDdata and MDpauseShout, level reloads, music changes
 * and end-of-game reporting. pauseGame sets MDdata.pause, broadcasts gameStop and shows the pause
 * dialog. unpauseGame clears the flag, hides the dialog and starts the countdown that later
 * restores the HUD and broadcasts gamePlay. The end-of-game path records the score locally,
 * reports it to Game Center and unlocks skins and arenas by score. Only the cooldown-bar helpers
 * and the score report check their singleton for null.
 */
using UnityEngine;

namespace GALRARIX {
public class MDpublicFunctions : MonoBehaviour {

	//-------------------------------------------------------------------------------
	public static void changeMusic(string mode, int id, float time)
	{
		MDmusicPlayer.Instance.playMusicTheme(mode, id, time);
	}//end changeMusic

	//-------------------------------------------------------------------------------
	public static void initializeGame()
	{
		MDPlayer.Instance.gamePlay();
	}//end initializeGame

	//-------------------------------------------------------------------------------
	public static void dissmisPanels()
	{
		// Each HUD helper sets some mix of dissmisPanels, dissmisAll and showJoysticks and then
		// sets isOn; here the panels are dismissed and dissmisAll is cleared.
		MD3DHUDmanager.Instance.dissmisPanels = true;
		MD3DHUDmanager.Instance.dissmisAll = false;
		MD3DHUDmanager.Instance.isOn = true;
	}//end dissmisPanels

	//-------------------------------------------------------------------------------
	public static void showPanels()
	{
		MD3DHUDmanager.Instance.dissmisPanels = false;
		MD3DHUDmanager.Instance.isOn = true;
	}//end showPanels

	//-------------------------------------------------------------------------------
	public static void dissmisAllHUD()
	{
		// Interaction is turned off before the flags change; showAllHUD mirrors this with
		// activateInteraction.
		MD3DHUDmanager.Instance.deactivateInteraction();
		MD3DHUDmanager.Instance.dissmisAll = true;
		MD3DHUDmanager.Instance.dissmisPanels = true;
		MD3DHUDmanager.Instance.isOn = true;
	}//end dissmisAllHUD

	//-------------------------------------------------------------------------------
	public static void showAllHUD()
	{
		MD3DHUDmanager.Instance.activateInteraction();
		// dissmisAll is true in both this method and dissmisAllHUD; only dissmisPanels and
		// interaction differ between them.
		MD3DHUDmanager.Instance.dissmisAll = true;
		MD3DHUDmanager.Instance.dissmisPanels = false;
		MD3DHUDmanager.Instance.isOn = true;
	}//end showAllHUD

	//-------------------------------------------------------------------------------
	public static void showJoysticks()
	{
		MD3DHUDmanager.Instance.showJoysticks = true;
		MD3DHUDmanager.Instance.dissmisAll = false;
		MD3DHUDmanager.Instance.isOn = true;
		MD3DHUDmanager.Instance.activateInteraction();
	}//end showJoysticks

	//-------------------------------------------------------------------------------
	public static void showCooldownBar()
	{
		if (MD3DHUDmanager.Instance != null)
		{
			// The bar is reset before it is shown again.
			MD3DHUDmanager.Instance.resetCooldownBar();
			MD3DHUDmanager.Instance.dissmisCooldownBar = false;
		}
	}//end showCooldownBar

	//-------------------------------------------------------------------------------
	public static void hideCooldownBar()
	{
		if (MD3DHUDmanager.Instance != null)
		{
			MD3DHUDmanager.Instance.dissmisCooldownBar = true;
		}
	}//end hideCooldownBar

	//-------------------------------------------------------------------------------
	public static void restartCurrentEvent()
	{
		MDeventManager.Instance.restartEvent();
	}//end restartCurrentEvent

	//-------------------------------------------------------------------------------
	public static void setCurrentLevel(string name)
	{
		MDdata.Instance.currentLevel = name;
	}//end setCurrentLevel

	//-------------------------------------------------------------------------------
	public static void reloadLevel()
	{
		// Loads whatever name setCurrentLevel last stored in MDdata.
		Application.LoadLevel(MDdata.Instance.currentLevel);
	}//end reloadLevel

	//-------------------------------------------------------------------------------
	public static void pauseGame()
	{
		// The flag is set first so that objects which start or are enabled later, such as
		// MDpowerUp, come up paused; stopScene's broadcast reaches only objects that exist now.
		MDdata.Instance.pause = true;
		MDpauseShout.Instance.stopScene();
		MD3DHUDmanager.Instance.deactivateInteraction();
		MD3DHUDmanager.Instance.showDialog("PausE", "Game pauseD", "pause");
	}//end pauseGame

	//-------------------------------------------------------------------------------
	public static void unpauseGame()
	{
		MDdata.Instance.pause = false;
		MD3DHUDmanager.Instance.hideDialog();
		// Play does not resume at once: playScene runs a four-second countdown before broadcasting
		// gamePlay.
		MDpauseShout.Instance.playScene();
	}//end unpauseGame

	//-------------------------------------------------------------------------------
	public static void reportScoreToGameCenter(int score)
	{
		Debug.Log("Reporting score...");

		if (MDdata.Instance != null)
		{
			MDdata.Instance.addRecord(score);

			// Each difficulty string selects one leaderboard ID, and an unrecognised string
			// selects none; the score is reported to "3" in every case.
			if (MDdata.Instance.difficulty == "easy")
			{
				GameCenterBinding.reportScore(score, "0");
			}
			if (MDdata.Instance.difficulty == "normal")
			{
				GameCenterBinding.reportScore(score, "1");
			}
			if (MDdata.Instance.difficulty == "hard")
			{
				GameCenterBinding.reportScore(score, "2");
			}

			GameCenterBinding.reportScore(score, "3");
		}
	}//end reportScoreToGameCenter

	//-------------------------------------------------------------------------------
	public static string getSummary()
	{
		string summary = "Score: " + MDPlayer.Instance.score + "\n";
		summary += "Enemies: " + MDeventManager.Instance.enemiesKilled + "\n";
		summary += "Deaths: " + MDeventManager.Instance.deaths;
		return summary;
	}//end getSummary

	//-------------------------------------------------------------------------------
	public static void updateArenaLocks()
	{
		Debug.Log("Setting up arena unlocks");

		// Each threshold is checked on its own, so one 50000 score can grant all four achievements
		// in a single call; the ach flags stop repeat reports. ach09 unlocks no skin.
		if (MDPlayer.Instance.score >= 5000 && !MDdata.Instance.ach06)
		{
			MDdata.Instance.ach06 = true;
			MDdata.Instance.skin5 = true;
			GameCenterBinding.reportAchievement("5", 100.0f);
		}
		if (MDPlayer.Instance.score >= 10000 && !MDdata.Instance.ach07)
		{
			MDdata.Instance.ach07 = true;
			MDdata.Instance.skin6 = true;
			GameCenterBinding.reportAchievement("6", 100.0f);
		}
		if (MDPlayer.Instance.score >= 25000 && !MDdata.Instance.ach08)
		{
			MDdata.Instance.ach08 = true;
			MDdata.Instance.skin7 = true;
			GameCenterBinding.reportAchievement("7", 100.0f);
		}
		if (MDPlayer.Instance.score >= 50000 && !MDdata.Instance.ach09)
		{
			MDdata.Instance.ach09 = true;
			GameCenterBinding.reportAchievement("8", 100.0f);
		}

		// Arena unlocks depend on the loaded scene name and on the event's scoresToGain; beating
		// "arena1" or "arena3" unlocks two arenas each.
		if (Application.loadedLevelName == "arena1" && !MDdata.Instance.ane2 && MDPlayer.Instance.score >= MDeventManager.Instance.scoresToGain)
		{
			MDdata.Instance.ane2 = true;
			MDdata.Instance.ane3 = true;
		}
		if (Application.loadedLevelName == "arena3" && !MDdata.Instance.ane4 && MDPlayer.Instance.score >= MDeventManager.Instance.scoresToGain)
		{
			MDdata.Instance.ane4 = true;
			MDdata.Instance.ane5 = true;
		}
		if (Application.loadedLevelName == "arena5" && !MDdata.Instance.ane6 && MDPlayer.Instance.score >= MDeventManager.Instance.scoresToGain)
		{
			MDdata.Instance.ane6 = true;
		}
	}//end updateArenaLocks

}//end MDpublicFunctions

}
