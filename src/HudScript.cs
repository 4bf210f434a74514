/*
 * Holds the HUD objects and switches them on and off. The head-shot marker hides itself one second
 * after ShowHeadShot through Invoke. updateHUD copies the remaining-enemy count into its text, so
 * the text changes only when updateHUD is called. RecoilScope needs an Animation component on
 * zoomScope.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {
	public GameObject aim;
	public GameObject zoomScope;
	public GameObject TutorialPanel;
	public GameObject hudItems;
	public GameObject gameItems;
	public Transform BreatherBar;
	public GameObject missionDialog;
	public TextMesh enemiesLeft;
	public GameObject headShot;
	public GameObject civilianWarning;
	public GameObject sloMoButton;

	public void RecoilScope(){
		zoomScope.GetComponent<Animation>().Play ("Recoil");
	}

	public void ShowMissionDetailDialog(bool show){
		missionDialog.SetActive (show);
	}

	public void updateHUD(){
		enemiesLeft.text = LMC.g_enemyUnitsRemaining.ToString ();
	}

	public void ShowHeadShot(){
		headShot.SetActive (true);
		Invoke ("HideHeadShot", 1f);
	}

	void HideHeadShot(){
		headShot.SetActive (false);
	}

	public void ShowCivilianWarning(bool show){
		civilianWarning.SetActive (show);
	}

	public void AllowSloMo(){
		sloMoButton.SetActive (true);
	}
}
