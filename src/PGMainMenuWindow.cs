/*
 * At Start, asks PGNativeCall._CheckFinalGuitar once and caches the answer. FinalGuitarGO is shown
 * only when the answer is false. UpdateState applies the cached answer again without asking a
 * second time.
 */
using UnityEngine;

public class PGMainMenuWindow : MonoBehaviour {
 
	public GameObject FinalGuitarGO;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	private bool FinalGuitarInstalled;

	
	void Awake() {
		_g = this.gameObject;
		_t = this.transform;
	}
	
	void OnDestroy()
	{
		_g = null;
		_t = null;
	}
	
	void Start()
	{
		FinalGuitarInstalled = PGNativeCall._CheckFinalGuitar();
		UpdateState();
	}

	public void UpdateState() {
		FinalGuitarGO.SetActive(!FinalGuitarInstalled);
	}

}
