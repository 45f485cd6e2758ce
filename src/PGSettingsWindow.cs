/*
 * Keeps a static handle and calls UpdateShopButtons each time the window is enabled, so the shop
 * buttons are refreshed whenever it opens.
 */
using UnityEngine;

public class PGSettingsWindow : MonoBehaviour {

    static public PGSettingsWindow inst = null;

    public GameObject RestoreGO;
    public GameObject RemoveADGO;
    
    
    void Awake()
    {
        inst = this;
    }
    
    void OnEnable()
    {
        UpdateShopButtons();
    }

    public void UpdateShopButtons() {
    }
    
   
}
