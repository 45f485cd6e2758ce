using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PGLoader : MonoBehaviour {

	public GUITexture PolyLogo;
	public Camera ParentSprite;
    public tk2dUIProgressBar prog;
	public TMPro.TextMeshPro tmProgress;
	public GameObject progGO;

	private void Awake() {
		progGO.SetActive(false);
	}

    IEnumerator Start()
    {
        yield return new WaitForSeconds(2f);
        Startup();
		StartSceneLoad();
    }


    public void Startup()
    {
        //NOTE: Do anything before the game starts here
    }

	public void StartSceneLoad()
	{
		progGO.SetActive(true);
		StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        AsyncOperation async = Application.LoadLevelAsync("Main");
        async.allowSceneActivation = false;

        while (!async.isDone)
        {
            prog.Value = async.progress;
			tmProgress.text = string.Format("Loading...   {0:0}%", async.progress * 100f);
            if (async.progress >= 0.9f)
            {
				prog.gameObject.SetActive(false);
                break;
            }
            yield return null;
        }
        prog.Value = 1.0f;
		tmProgress.text = string.Format("Loading...   {0:0}%", 100);
        DOTween.To(()=> PolyLogo.color, x=> PolyLogo.color = x, PolyLogo.color.PGColorNewAlpha(0), 1f).OnComplete(()=>{
			#if !UNITY_EDITOR
				prog.gameObject.SetActive(false);
				tmProgress.gameObject.SetActive(false);
			#endif
			DOTween.To(()=>{
				return ParentSprite.backgroundColor;
			}, x=>{
				ParentSprite.backgroundColor = x;
			}, Color.black, 1f).OnComplete(
			() => 
			{
				async.allowSceneActivation = true;
			});
		});
    }
}
