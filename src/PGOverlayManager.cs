/*
 * Runs a modal overlay that starts with a loading sprite and later shows a status message,
 * optionally with a continue button. ShowOverlay opens it and can start a timeout counted in
 * FixedUpdate. When the timeout expires, the same UpdateStatus path shows a timed-out message with
 * the button. Any UpdateStatus while open stops the timer, so a real result replaces the spinner
 * and cancels the timeout.
 */
using UnityEngine;

public class PGOverlayManager : MonoBehaviour {

	public static PGOverlayManager inst = null;
	
	public float fTimeOut = 20f;
	float _timer = 0f;
	bool isTimeOutEnabled = false;
	bool isOpened = false;
	
	public GameObject OverlayParent;
	public GameObject LoadingSprite;
	public TMPro.TextMeshPro tmStatus;
	
	public GameObject ContinueButton;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	void Awake() {
		inst = this;
		
		_g = this.gameObject;
		_t = this.transform;
	}
	
	void OnDestroy()
	{
		inst = null;
		
		_g = null;
		_t = null;
	}
	
	/// <summary>
	/// Resets the timer on every call, so reopening starts a fresh countdown of timeout seconds.
	/// </summary>
	public void ShowOverlay(bool _isTimeOutEnabled = false, float timeout = 20f) {
		fTimeOut = timeout;
		_timer = 0f;
		isTimeOutEnabled = _isTimeOutEnabled;
		isOpened = true;
		
		ResetOverlay();
		OverlayParent.SetActive(true);
	}
	
	
	public void HideOverlay() {
		OverlayParent.SetActive(false);
		isOpened = false;
	}

	public void ResetOverlay() {
		LoadingSprite.SetActive(true);
		tmStatus.gameObject.SetActive(false);
		ContinueButton.SetActive(false);
	}
	
	public void UpdateStatus(string str, bool continueButton) {
		// Ignored while closed, so a late result or an expiry after HideOverlay changes nothing on
		// screen.
		if(isOpened) {
			disableTimer();
			tmStatus.gameObject.SetActive(true);
			LoadingSprite.SetActive(false);
			
			tmStatus.text = str;
			ContinueButton.SetActive(continueButton);
		}
	}
	
	void FixedUpdate() {
		if(isTimeOutEnabled)  {
			_timer += Time.fixedDeltaTime;
			// With timeout 20 and a 0.02 s fixed step, this fires after 1000 steps. The timer is
			// disarmed first, so it fires once.
			if(_timer >= fTimeOut) {
				isTimeOutEnabled = false;
				_timer = 0f;
				ShowTimeOuted();
			}
		}
		
	}
	
	public void ShowTimeOuted() {
		UpdateStatus("Your request has timed out.\nPlease try again.", true);
	}
	
	public void disableTimer() {
		_timer = 0f;
		isTimeOutEnabled = false;
	}
	
	public void startTimer(float time) {
		_timer = 0f;
		fTimeOut = time;
		isTimeOutEnabled = true;
	}
}
