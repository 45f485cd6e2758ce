/*
 * In Awake, on the selected platform only, either replaces each occurrence of searchText with Text
 * inside the label or overwrites the whole label with Text. Other platforms keep the authored
 * text.
 */
using UnityEngine;
using TMPro;

public class PGPlatformTMHelper : MonoBehaviour {
 
	public RuntimePlatform Platform;
	
	public TextMeshPro m_TeshMesh;
	
	public bool isReplaceText;
	public string searchText;
	public string Text;
	
	void Awake() {
		
		if(Application.platform == Platform) {
			if(m_TeshMesh != null) {
				if(isReplaceText) {
					m_TeshMesh.text = m_TeshMesh.text.Replace(searchText, Text);
				} else {
					m_TeshMesh.text = Text;
				}
			}
		}
		
	}
	
}
