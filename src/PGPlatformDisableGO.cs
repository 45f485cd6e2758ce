/*
 * In Awake, on the selected platform only, sets GO's active state to Action; other platforms leave
 * it untouched.
 */
using UnityEngine;

public class PGPlatformDisableGO : MonoBehaviour {
	
	
	public bool Action;
	public RuntimePlatform Platform;
	public GameObject GO;
	
	public bool Self = true;
	
	void Awake() {
		
		// With Self set, any inspector-assigned GO is replaced by this component's own object.
		if(Self) GO = gameObject;
		
		if(Application.platform == Platform) {
			if(GO != null) GO.SetActive(Action);
		}

	}
	
}
