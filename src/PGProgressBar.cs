/*
 * Runs a bonus countdown shown as a shrinking bar. StartProgress resets the score to 10 and shows
 * the bar at full width. FixedUpdate drains the score only while PGEngine reports play, resizing
 * the bar, and hides it at zero. GetBonus reads what remains.
 */
using UnityEngine;

public class PGProgressBar : MonoBehaviour {

public static PGProgressBar inst = null;

	public bool aktif = false;

	public float score = 10;
	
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

	public void Hide() {
		PGVars.inst.ProgressBar.gameObject.SetActive(false);
		aktif = false;
	}

	public void Reset()
	{
		aktif = true;
		score = 10f;
		PGVars.inst.ProgressBar.dimensions = new Vector2(360, 3.5f);
		PGVars.inst.ProgressBar.gameObject.SetActive(true);
	}


	public void StartProgress()
	{
		Reset();
		aktif = true;
	}


	void FixedUpdate()
	{
		if(aktif && score > 0 && PGEngine.inst.isPlaying)
		{
			// Drains 5 per second, so a full score of 10 lasts 2 seconds of play; the drain pauses
			// while isPlaying is false.
			score -= Time.fixedDeltaTime* 5;
			if(score <= 0 || !aktif)
			{
				score = 0;
				PGVars.inst.ProgressBar.gameObject.SetActive(false);
				aktif = false;
			}
			else
			{
				UpdateBar();
			}
		}
	}

	public void UpdateBar()
	{
		// Width is 5 + score × 35.5. A score of 10 gives 360, Reset's full width, and a score near
		// 0 gives 5.
		PGVars.inst.ProgressBar.dimensions = new Vector2(5f + (score * 35.5f), 3.5f);
	}

	public int GetBonus()
	{
		if(score < 0) score = 0;
		return Mathf.Clamp(0 , Mathf.CeilToInt(score), int.MaxValue) ;
	}
}
