/*
 * Static helpers for the main menu. They store the level to load in MDdata and switch to the
 * "sceneLoader" scene. They drive the MDmainMenuDialog singleton in a confirm/cancel mode or a
 * name-entry mode, and open Game Center views. Name entry runs in two steps: askForPlayerName
 * opens the dialog in "askName" mode, then setPlayerName copies the typed text from
 * MDpnameTextField, saves it and closes the dialog. Call setTargetLevel before loadTargetLevel,
 * because the loader scene reads levelToLoad.
 */
using UnityEngine;

namespace GALRARIX {
public class MDmainMenuFunctions : MonoBehaviour {

	//-------------------------------------------------------------------------------
	public static void loadTargetLevel()
	{
		// The loader scene loads MDdata.levelToLoad, so the target must already be set through
		// setTargetLevel.
		Application.LoadLevel("sceneLoader");
	}//end loadTargetLevel

	//-------------------------------------------------------------------------------
	public static void setTargetLevel(string target)
	{
		MDdata.Instance.levelToLoad = target;
	}//end setTargetLevel

	//-------------------------------------------------------------------------------
	public static void showDialog(string title, string text, string mode)
	{
		// A mode other than "askLevel" or "askName" does nothing, and the dialog is not even
		// shown.
		if (mode == "askLevel")
		{
			MDmainMenuDialog.Instance.show(title, text);
			MDmainMenuDialog.Instance.cancelButton.SetActiveRecursively(true);
			MDmainMenuDialog.Instance.confirmButton.SetActiveRecursively(true);
			MDmainMenuDialog.Instance.nameButton.SetActiveRecursively(false);
		}
		else if (mode == "askName")
		{
			MDmainMenuDialog.Instance.show(title, text);
			MDmainMenuDialog.Instance.nameButton.SetActiveRecursively(true);
			MDmainMenuDialog.Instance.cancelButton.SetActiveRecursively(false);
			MDmainMenuDialog.Instance.confirmButton.SetActiveRecursively(false);
			// Only the name mode enables the text field; hideDialog disables it again.
			MDmainMenuDialog.Instance.textField.enabled = true;
		}
	}//end showDialog

	//-------------------------------------------------------------------------------
	public static void hideDialog()
	{
		MDmainMenuDialog.Instance.hide(string.Empty, string.Empty);

		if (MDmainMenuDialog.Instance.textField.enabled)
		{
			MDmainMenuDialog.Instance.textField.enabled = false;
		}
	}//end hideDialog

	//-------------------------------------------------------------------------------
	public static void showGameCenter(string mode)
	{
		// The checks below ask isPlayerAuthenticated again, so a view opens only if authentication
		// already reports true when they run.
		if (!GameCenterBinding.isPlayerAuthenticated())
		{
			GameCenterBinding.authenticateLocalPlayer();
		}

		// Any mode other than these two exact strings only leads to the authentication request
		// above.
		if (mode == "achivement" && GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated())
		{
			GameCenterBinding.showAchievements();
		}

		if (mode == "leaderboard" && GameCenterBinding.isGameCenterAvailable() && GameCenterBinding.isPlayerAuthenticated())
		{
			GameCenterBinding.showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope.AllTime);
		}
	}//end showGameCenter

	//-------------------------------------------------------------------------------
	public static void askForPlayerName()
	{
		showDialog("HellO!", "Enter your name below:", "askName");
	}//end askForPlayerName

	//-------------------------------------------------------------------------------
	public static bool checkPlayerName()
	{
		// Any value other than the literal "NULL", an empty string included, counts as a name that
		// is already set.
		if (MDdata.Instance.playerName != "NULL")
		{
			return true;
		}
		return false;
	}//end checkPlayerName

	//-------------------------------------------------------------------------------
	public static void setPlayerName()
	{
		// The name comes from the text field's buffer, so MDpnameTextField.Instance must exist;
		// storeData saves it before the dialog closes.
		MDdata.Instance.playerName = MDpnameTextField.Instance.tempPlayerName;
		MDdata.Instance.storeData();
		MDdata.Instance.printRecords();
		hideDialog();
	}//end setPlayerName

	//-------------------------------------------------------------------------------
	public static bool isTouch0Busy()
	{
		// Returns false when no carousel menu exists, so code outside that menu never sees touch 0
		// as busy.
		if (MDcarouselMenu.Instance != null)
		{
			if (MDcarouselMenu.Instance.touch0Busy)
			{
				return true;
			}
			return false;
		}
		return false;
	}//end isTouch0Busy

}//end MDmainMenuFunctions

}
