/*
 * Loads handedness, rotation and the social flag from the PlayerPrefs keys "HandPos", "Direction"
 * and "Social". When PGVars exists, it also tweens the fretboard to the matching orientation and
 * refreshes the settings labels. Each click handler flips one field, saves all three values and
 * reloads them, so the display always follows what is stored. Awake loads once; if PGVars has not
 * woken yet, only the fields are set.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Singleton that stores handedness, rotation and the Play Services flag in PlayerPrefs and applies
/// them to the fretboard and settings labels.
/// </summary>
public class PGSettingsManager : MonoBehaviour {
	
	public static PGSettingsManager inst = null;

	
	[HideInInspector]
	public eGuitarRotation Settings_Rotation;
	
	[HideInInspector]
	public eGuitarDirection Settings_Direction = eGuitarDirection.RightHanded;
	
	public bool isSocialEnabled;
	
	[HideInInspector]
	public bool isPurchased;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	void Awake() {
		inst = this;
		
		_g = this.gameObject;
		_t = this.transform;
		
		LoadSettings();
	}
	
	void OnDestroy()
	{
		inst = null;

		_g = null;
		_t = null;
	}
	
	public void LoadSettings() {
		// A stored 0 means right handed and any other value left handed; a missing key falls back
		// to LeftHanded's int value.
		int HandPosition = PlayerPrefs.GetInt("HandPos", (int)eGuitarDirection.LeftHanded);

		Settings_Direction = HandPosition == 0 ? eGuitarDirection.RightHanded : eGuitarDirection.LeftHanded;

		int dirSetting = PlayerPrefs.GetInt("Direction", 0);
		// A stored 0 means Normal; any other value means Rotate180.
		Settings_Rotation = dirSetting == 0 ? eGuitarRotation.Normal : eGuitarRotation.Rotate180;

		// A missing key counts as enabled; only a stored 1 enables it.
		isSocialEnabled = PlayerPrefs.GetInt("Social", 1) == 1;

		if(PGVars.inst != null) {
			// The four cases map to target angles, tweened over 0.5 s. HandPosition 1 with
			// rotation off gives (0,-180,180); 1 with rotation on gives (0,0,0); other with
			// rotation on gives (0,180,0); other with rotation off gives (0,0,180).
			if(HandPosition == 1 && dirSetting != 1) {
				iTween.RotateTo(PGVars.inst.GuitarFred.gameObject, new Vector3(0f, -180f, 180f), 0.5f);
			} else if(HandPosition == 1 && dirSetting == 1) {
				iTween.RotateTo(PGVars.inst.GuitarFred.gameObject, new Vector3(0f, 0f, 0f), 0.5f);
			} else if(HandPosition != 1 && dirSetting == 1) {
				iTween.RotateTo(PGVars.inst.GuitarFred.gameObject, new Vector3(0f, 180f, 0f), 0.5f);
			} else if(HandPosition != 1 && dirSetting != 1) {
				iTween.RotateTo(PGVars.inst.GuitarFred.gameObject, new Vector3(0f, 0, 180f), 0.5f);
			}
			
			PGVars.inst.Settings_GameCenterText.text = "Play Services " + (isSocialEnabled ? "On" : "Off");
			
			PGVars.inst.Settings_DirectionText.text = (Settings_Direction == eGuitarDirection.RightHanded ? "Right Handed" : "Left Handed");
			
		}
	}

	public void SaveSettings() {
		PlayerPrefs.SetInt("HandPos", Settings_Direction == eGuitarDirection.RightHanded ? 0 : 1);
		PlayerPrefs.SetInt("Direction", Settings_Rotation == eGuitarRotation.Normal ? 0 : 1);
		PlayerPrefs.SetInt("Social", isSocialEnabled ? 1 : 0);
	}
	
	
	public void Settings_Direction_Click() {
		if(Settings_Direction == eGuitarDirection.RightHanded)
			Settings_Direction = eGuitarDirection.LeftHanded;
		else
			Settings_Direction = eGuitarDirection.RightHanded;
		
		SaveSettings();
		
		// Reloading after saving applies the new value to the fretboard and labels through the
		// same path as startup.
		LoadSettings();
	}

	public void Settings_Rotation_Click() {
		if(Settings_Rotation == eGuitarRotation.Normal)
			Settings_Rotation = eGuitarRotation.Rotate180;
		else 
			Settings_Rotation = eGuitarRotation.Normal;
		
		SaveSettings();

		LoadSettings();
	}
	
	
	public void Settings_Social_Click(){
		
		isSocialEnabled = !isSocialEnabled;
		
		SaveSettings();
		
		LoadSettings();
	}
}
