/*
 * Opens the inspector-assigned URL whenever OpenURL is invoked, e.g. from a button.
 */
using UnityEngine;

public class PGOpenURL : MonoBehaviour {

	public string URL;

	public void OpenURL() {
		Application.OpenURL(URL);
	}
}
