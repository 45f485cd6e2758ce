/*
 * Controls the level dot markers and the training, dot, rating and first-launch panels.
 * NoktaChange shows a number of Noktalar chosen by PGEngine.inst.LevelID, and Kaldir hides them
 * all. The rated state is stored in PlayerPrefs once per app version.
 */
using UnityEngine;

public class ReferenceArray : MonoBehaviour {

public static ReferenceArray inst = null;
	public GameObject[] Noktalar;
	public GameObject NoktaMessage;
	public bool NoktaMess = false;

	public GameObject TrainMessage;
	public bool TrainMess=false;
	public GameObject RateMessage;

	public GameObject IlkEkran;

	public GameObject OkMain;
	
	void Awake()
	{
		inst = this;
		// PolyAnalytics.inst must already exist here. IlkEkran is shown only when its launch count
		// is 1 or less.
		if(PolyAnalytics.inst.launch <= 1) IlkEkran.SetActive(true);
	}
	
	public void NoktaChange()
	{
		TrainMessage.SetActive(false);
		NoktaMessage.SetActive(false);

		for(int i = 0; i < Noktalar.Length; i++)
		{
			Noktalar[i].SetActive(false);
		}

		// All dots were hidden above. Level 1 shows the first 6, 2 shows 10, 3 shows 12, 4 shows
		// 16, 5 shows 20, 6 shows 22, 7 shows 28 and 8 shows all; any other ID leaves all hidden.
		// Noktalar must hold at least as many entries as the count, e.g. 28 for level 7.
		switch(PGEngine.inst.LevelID)
		{
		case 1:
			for(int i = 0; i<6; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 2:
			for(int i = 0; i<10; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 3:
			for(int i = 0; i< 12; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 4:
			for(int i = 0; i< 16; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 5:
			for(int i = 0; i< 20; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 6:
			for(int i = 0; i< 22; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 7:
			for(int i = 0; i< 28; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		case 8:
			for(int i = 0; i< Noktalar.Length; i++)
			{
				Noktalar[i].SetActive(true);
			}
			break;
		}
	}
	
	public void Kaldir()
	{
		NoktaMessage.SetActive(false);
		for(int i = 0; i < Noktalar.Length; i++)
		{
			Noktalar[i].SetActive(false);
		}
	}
	
	public GameObject ScoreContainer;
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool isRated() {
		// The key includes AppVer, so rating one version does not mark the next as rated; AppVer
		// 12 uses "RateAppVer_12".
		return PlayerPrefs.GetInt("RateAppVer_"+PolyAnalytics.inst.AppVer.ToString(), 0) == 1;
	}

	public void RateApp() {
		RateMessage.SetActive(false);
		// The flag is saved before the page opens, so isRated returns true from now on whatever
		// the user does there.
		PlayerPrefs.SetInt("RateAppVer_"+PolyAnalytics.inst.AppVer.ToString(), 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.belnotor.scorist");

	}

}
