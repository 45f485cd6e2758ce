/*
 * Turns a touchable key into a playable note and, in training mode, marks which key to press next.
 * Awake subscribes Selected to the tk2dUIItem's OnDown event, so a press sends this key's clip,
 * names, ID and position to PGEngine.PlayNota and hides the training message. Each frame, while
 * training mode and the timer are both active, every key compares PGEngine's active note ID with
 * its own. The matching key moves a training marker onto itself.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// Notaları dokunulduğunda aldığı ses ile çal.
/// </summary>
public class TouchEvent : MonoBehaviour
{
    /// <summary>
    /// Notanın adı
    /// </summary>
    public string NotaName;
    /// <summary>
    /// Notanın ID'si
    /// </summary>
    public int NodaID;
    /// <summary>
    /// Notanın bıraktığı ses
    /// </summary>
    public AudioClip Clip;
    /// <summary>
    /// Notanın Türkçe karşılığı
    /// </summary>
    public string NotaAdi;
    /// <summary>
    /// Aynı ID'yi paylaşan notalardan hangisinin işaretleneceğini belirler
    /// </summary>
    public int variant;
    /// <summary>
    /// Antrenman modu için hangi notayı bastıktan sonra bu notaya basılacağı yazılıyor.
    /// Eklemeler en sondaki nota - 1 şeklinde yapılmalıdır.
    /// </summary>
    public int posibleNota;
    /// <summary>
    /// Cached transform, read every frame in Update.
    /// </summary>
    Transform _t;
    private tk2dUIItem uiItem;
    private void Awake()
    {
        _t = transform;


        uiItem = GetComponent<tk2dUIItem>();
        uiItem.OnDown += UiItem_OnDown;
    }

    private void Destroy()
    {
        uiItem.OnDown -= UiItem_OnDown;
    }

    private void UiItem_OnDown()
    {
        Selected();
    }


    private void Update()
    {
        // Only the training mode with a running timer shows markers; otherwise no key touches
        // them.
        if(PGEngine.inst.TrainingMode && timer.inst.aktif)
        {
                // A direct ID match means the active note is the one this key plays.
                if (PGEngine.inst.ActiveNotaID == NodaID) //Do - Re vs
                {
                    // ID 1 is shared by more than one key, so variant picks the marker: variant 1
                    // takes TrainingGO2 and any other variant takes TrainingGO.
                    if (PGEngine.inst.ActiveNotaID != 1)
                    {
                        // Only x and y follow the key; the marker keeps its own z so its draw
                        // depth is unchanged.
                        PGVars.inst.TrainingGO.position = new Vector3(_t.position.x, _t.position.y, PGVars.inst.TrainingGO.position.z);
                        if (!PGVars.inst.TrainingGO.gameObject.activeSelf)
                        {
                            PGVars.inst.TrainingGO.gameObject.SetActive(true);
                        }
                    }
                    else if (variant == 1)
                    {
                        PGVars.inst.TrainingGO2.position = new Vector3(_t.position.x, _t.position.y, PGVars.inst.TrainingGO2.position.z);
                        if (!PGVars.inst.TrainingGO2.gameObject.activeSelf)
                        {
                            PGVars.inst.TrainingGO2.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        PGVars.inst.TrainingGO.position = new Vector3(_t.position.x, _t.position.y, PGVars.inst.TrainingGO.position.z);
                        if (!PGVars.inst.TrainingGO.gameObject.activeSelf)
                        {
                            PGVars.inst.TrainingGO.gameObject.SetActive(true);
                        }
                    }
                }
                else if (PGEngine.inst.ActiveNotaID == 16 || PGEngine.inst.ActiveNotaID == 18 || PGEngine.inst.ActiveNotaID == 20 || PGEngine.inst.ActiveNotaID == 22 || PGEngine.inst.ActiveNotaID == 24 || PGEngine.inst.ActiveNotaID == 26 || PGEngine.inst.ActiveNotaID == 30 || PGEngine.inst.ActiveNotaID == 32 || PGEngine.inst.ActiveNotaID == 34 || PGEngine.inst.ActiveNotaID == 36 || PGEngine.inst.ActiveNotaID == 38 || PGEngine.inst.ActiveNotaID == 40) //Fa - Sol vs
                {
                    // Example: ActiveNotaID 18 gives posibleNota 17, so only the key with NodaID
                    // 17 moves TrainingGO. This overwrites any inspector value each frame.
                    posibleNota = (PGEngine.inst.ActiveNotaID - 1);

                    if (posibleNota == NodaID)
                    {
                        PGVars.inst.TrainingGO.position = new Vector3(_t.position.x, _t.position.y, PGVars.inst.TrainingGO.position.z);
                        if (!PGVars.inst.TrainingGO.gameObject.activeSelf)
                        {
                            PGVars.inst.TrainingGO.gameObject.SetActive(true);
                        }
                    }
                }
        }
    }

    private void Selected()
    {
        PGEngine.inst.PlayNota(Clip, NotaName, NodaID, NotaAdi, transform.position);//Notayı Oynat
        // Any press dismisses the training hint and sets TrainMess.
        ReferenceArray.inst.TrainMessage.SetActive(false);
        ReferenceArray.inst.TrainMess = true;
        
    }
}
