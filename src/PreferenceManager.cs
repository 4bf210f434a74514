/*
 * Reads game settings from PlayerPrefs, each with a default for an unset key. Gun 1 is selected by
 * default. A gun's capacity, zoom, damage, stability and rate of fire are stored under the
 * setting's name followed by the gun number. For example, getAirGunDamage(0) reads AirGunDamage0
 * and gives 60 if it was never set. The flag readers treat only a stored 1 as true, and any other
 * number as false.
 */
using UnityEngine;

public class PreferenceManager {
	public static int getSelectedGun(){
		return PlayerPrefs.GetInt ("SelectedGun", 1);
	}

	// The per-gun stats take the 0-based gun index.
	public static int getAirGunCapacity(int gun){
		return PlayerPrefs.GetInt ("AirGunCapacity" + gun, 5);
	}

	public static float getAirGunZoom(int gun){
		return PlayerPrefs.GetFloat ("AirGunZoom" + gun, 3);
	}

	// Enemies have 100 health: a head shot (doubled) kills, a body shot does not.
	public static float getAirGunDamage(int gun){
		return PlayerPrefs.GetFloat ("AirGunDamage" + gun, 60);
	}

	public static float getAirGunStability(int gun){
		return PlayerPrefs.GetFloat ("AirGunStability" + gun, 80);
	}

	public static float getAirGunRateOfFire(int gun){
		return PlayerPrefs.GetFloat ("AirGunRateOfFire" + gun, 1);
	}

	public static int getAirGunRate1(){ return PlayerPrefs.GetInt ("AirGunRate1", 50); }
	public static int getAirGunRate2(){ return PlayerPrefs.GetInt ("AirGunRate2", 50); }
	public static int getAirGunRate3(){ return PlayerPrefs.GetInt ("AirGunRate3", 50); }
	public static int getAirGunRate4(){ return PlayerPrefs.GetInt ("AirGunRate4", 50); }

	public static bool getStoreTutorialShown(){
		return PlayerPrefs.GetInt ("StoreTutorialShown", 0) == 1;
	}

	public static bool getLevel5TutorialShowin(){
		return PlayerPrefs.GetInt ("Level5TutorialShown", 0) == 1;
	}

	public static bool getLevel3TutorialShowin(){
		return PlayerPrefs.GetInt ("Level3TutorialShown", 0) == 1;
	}
}
