/*
 * Runs the main menu. On start it counts launches in PlayerPrefs and shows Continue only when
 * "Save" is above zero. Play clears the save before loading scene 1, while Continue keeps it; the
 * other buttons open external pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SmartLocalization;
using CyneVik;
using CyneVik.GameConstructor;
using CyneVik.Utils;
using DG.Tweening;

public class MainMenuController : MonoBehaviour
{
    public GameObject rateUs, btnContinue;
    public Text playBtnText, continueBtnText;

    // Use this for initialization
    void Start()
    {
        var launches = PlayerPrefs.GetInt("launches", 0);
        // The counter stops at 3, so the panel is hidden on launches 0, 1 and 2. From then on it
        // keeps its scene state.
        if (rateUs != null && launches < 3)
        {
            rateUs.SetActive(false);
            PlayerPrefs.SetInt("launches", launches + 1);
        }

        btnContinue.SetActive(PlayerPrefs.GetInt("Save", 0) > 0);
    }

    public void BtnPlay()
    {
        playBtnText.text = LanguageManager.Instance.GetTextValue("loading");
        // Without the key, GetInt falls back to 0, so the next Start hides Continue unless "Save"
        // is written again.
        PlayerPrefs.DeleteKey("Save");
        SceneManager.LoadScene(1);
    }

    public void BtnContinue()
    {
        continueBtnText.text = LanguageManager.Instance.GetTextValue("loading");
        SceneManager.LoadScene(1);
    }

    public void BtnAch()
    {
        GpGames.ShowAchievementsUI();
    }

    public void BtnLidears()
    {
        GpGames.ShowLeaderboardUI(0);
    }

    public void BtnMoreGames()
    {
        Application.OpenURL(SingletonPrefab<GameConstructor>.Instance.urlMoreGames);
    }

    public void BtnRateUs()
    {
        // The market scheme plus this app's bundle identifier targets the app's own store listing.
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }
}
