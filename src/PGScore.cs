/*
 * Writes a signed score into the label. Negatives show as they are with a white-top, red-bottom
 * gradient. Zero and positives get a plus sign, e.g. 15 shows "+15" and -3 shows "-3".
 */
using UnityEngine;
using TMPro;

public class PGScore : MonoBehaviour {

	public TextMeshPro tmScore;
	
	private GameObject _g = null;
	private Transform _t = null;
	
	void Awake() {
		_g = this.gameObject;
		_t = this.transform;
	}
	
	void OnDestroy()
	{
		_g = null;
		_t = null;
	}
	
	void Start() {
	
	}
	
	void Update() {
	
	}

	public void Show(int value) {
		if(value < 0) {
			tmScore.colorGradient = new VertexGradient(Color.white, Color.white, Color.red, Color.red);
			tmScore.text = string.Format("{0}", value);
		} else {
			tmScore.text = string.Format("+{0}", value);
		}
	}

}
