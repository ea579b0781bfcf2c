/*
 * Controls the level's UI flow: screen fades, pause and resume, the level-complete and game-over
 * panels, and scene changes. Awake publishes the singleton. Start resets time scale and audio,
 * finds a LevelManager if none was assigned and fades the Fade image from opaque to clear.
 * GameOver and LevelComplete share two flags, so only the first of them to be called opens its
 * panel, and only once. Progress lives in the Preferences singleton: completing the highest
 * unlocked level unlocks one more, and Next advances the selected level before going through the
 * loading scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public GameObject pnLevelComplete, pnGamePlay, pnGameOver, pnPause, nextButton, pnPleaseWait;
    public LevelManager levelManager;
    public Ease AllPanelEase;
    public Image Fade;


    private bool isCompleted, isOver;

    void Start()
    {
        // Time.timeScale and AudioListener.pause persist across scene loads, and pause and level
        // complete change them, so both are reset here.
        Time.timeScale = 1; AudioListener.pause = false;
        pnPleaseWait.SetActive(false);
        if (!levelManager)
        {
            levelManager = FindObjectOfType<LevelManager>();
        }
        FadeIn(1);
        ZalrefenSdk.Instance.HideBanner();
        ZalrefenSdk.Instance.HideNative();
        
    }
    void Awake()
    {
        Instance = this;
        ZalrefenSdk.Instance.ShowSequence(1);
    }
    public void FadeOut(float duration=1.0f)
    {
        Fade.gameObject.SetActive(true);
        // A duration of 0 snaps alpha to 0 first, so the fade always starts from clear; afterwards
        // the image stays active and opaque.
        Fade.DOFade(0, 0);
        Fade.DOFade(1, duration).OnComplete(
           () =>
           {

           });
    }
    public void FadeIn(float duration = 1.0f)
    {
        Fade.gameObject.SetActive(true);
        Fade.DOFade(1, 0);
        Fade.DOFade(0, duration).OnComplete(() =>
        {

            Fade.gameObject.SetActive(false);
        });
    }
    public void btn_Next()
    {
        // Caps Level at the level count: with 10 levels, 9 becomes 10 but 10 stays 10. The loading
        // scene is loaded either way.
        if (Preferences.Instance.Level < levelManager.Levels.Length)
        {
            ++Preferences.Instance.Level;
        }
        pnPleaseWait.SetActive(true);
        Application.LoadLevel("LoadingScene");
    }
    public void btn_MainMenu()
    {
        Time.timeScale = 1;
        StartCoroutine(lateMenuGo());
    }
    IEnumerator lateMenuGo()
    {
        pnPleaseWait.SetActive(true);
        // WaitForSeconds uses scaled time, so btn_MainMenu sets timeScale back to 1 first; at 0
        // this wait would never end.
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("MainMenu");
    
    }
    public void btn_Replay()
    {
        pnPleaseWait.SetActive(true);
        Application.LoadLevel("LoadingScene");
    }
    public void btn_pause()
    {
        Time.timeScale = 0;       
        pnGamePlay.SetActive(false);
        pnPause.SetActive(true);
        // SetUpdate(true) runs the tween on unscaled time, because timeScale was just set to 0.
        pnPause.transform.DOScale(Vector3.one, 1.0f).SetEase(AllPanelEase).SetUpdate(true);
        if (bl_HudManager.instance)
        {
            bl_HudManager.instance.render = false;
        }
        ZalrefenSdk.Instance.ShowSequence(2);
    }
    public void btn_resume()
    {
        Time.timeScale = 1;
        pnGamePlay.SetActive(true);
        // This tween has no SetUpdate(true) and still runs because timeScale was set back to 1
        // above.
        pnPause.transform.DOScale(Vector3.zero, 1.0f).SetEase(AllPanelEase).OnComplete(
         () =>
         {
             pnPause.SetActive(false);
             if (bl_HudManager.instance)
             {
                 bl_HudManager.instance.render = true;
             }
         });
    }
    public void btn_moreFun()
    {
        Application.OpenURL(ZalrefenSdk.Instance.MoreFunURL());
    }

    public void GameOver()
    {
        // The first call sets isOver and any later call returns here, so game over is handled at
        // most once.
        if (!isOver)
        {
            isOver = true;
        }
        else
        {
            return;

        }
            Debug.Log("Game Over Fun");
        // Game over is ignored once the level is complete; LevelComplete makes the mirror check
        // against isOver.
        if (isCompleted)
        {
            return;
        }
        StartCoroutine(waitGameOver());
    }
    public void LevelComplete()
    {
        if (!isCompleted)
        {
            isCompleted = true;
        }
        else
        {
            return;

        }
        Debug.Log("Level Complete Fun");
        if (isOver)
        {
            return;
        }
        StartCoroutine(waitlevelComplete());

    }
    IEnumerator waitlevelComplete()
    {
        Debug.Log("Level Complete");
        // Unlocking advances only while playing the highest unlocked level and never past
        // Levels.Length; replaying an earlier level changes nothing.
        if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock)
        {
            if (Preferences.Instance.LevelUnlock < levelManager.Levels.Length)
            {
                ++Preferences.Instance.LevelUnlock;
            }
        }
        pnGamePlay.SetActive(false);
        pnLevelComplete.SetActive(true);
        pnLevelComplete.transform.DOScale(Vector3.one, 1.0f).SetEase(AllPanelEase).SetUpdate(true);
        // On the last level the Next button is hidden, and the first two children of its parent
        // are moved at once (duration 0) to x = -250 and x = 250.
        if (Preferences.Instance.Level >= levelManager.Levels.Length)
        {
            nextButton.SetActive(false);
            nextButton.transform.parent.GetChild(0).GetComponent<RectTransform>().DOAnchorPosX(-250, 0);
            nextButton.transform.parent.GetChild(1).GetComponent<RectTransform>().DOAnchorPosX(250, 0);
        }
        // Audio is paused and ShowSequence(2) is called 2 s after the panel opens, measured in
        // scaled time.
        yield return new WaitForSeconds(2.0f);
        AudioListener.pause = true;
        ZalrefenSdk.Instance.ShowSequence(2);
    }
    public void MiddleStage(bool val)
    {
        MissionAI.instance.MiddleStage(val);

    }
    IEnumerator waitGameOver()
    {
        pnGameOver.SetActive(true);
        pnGameOver.transform.DOScale(Vector3.one, 1.0f).SetEase(AllPanelEase).SetUpdate(true);
        pnGamePlay.SetActive(false);
        ZalrefenSdk.Instance.ShowSequence(2);      
        yield return new WaitForSeconds(2.0f);
    }
    public void Stage()
    {
        MissionAI.instance.MissionDone();
}
}
