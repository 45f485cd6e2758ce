/*
 * In Awake, hides both objects, then shows each one whose platform matches the running platform.
 * If both platforms match, both show; if neither matches, both stay hidden. Null objects are
 * skipped.
 */
using UnityEngine;

public class PGPlatformToggle : MonoBehaviour {

	public RuntimePlatform Platform1;
	public GameObject m_GameObject1;

	public RuntimePlatform Platform2;
	public GameObject m_GameObject2;

	void Awake() {
		
		if(m_GameObject1 != null) m_GameObject1.SetActive(false);
		if(m_GameObject2 != null) m_GameObject2.SetActive(false);
		
		if(Application.platform == Platform1) {
			if(m_GameObject1 != null)
				m_GameObject1.SetActive(true);
		}
		if(Application.platform == Platform2) {
			if(m_GameObject2 != null)
				m_GameObject2.SetActive(true);
		}
		
	}

}
