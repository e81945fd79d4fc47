/*
 * Runs the main menu. On first launch it saves a default volume of 1, then loads the saved volume
 * into the slider and the listener. Each button shows an ad before quitting, loading scene 2 or
 * toggling the options panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public GameObject optionPanel;
    public Toggle muteMusic;
    public Slider volume;

    void Start()
    {
        // GetInt returns 0 for a missing key, which marks the first run.
        if (PlayerPrefs.GetInt("First") == 0)
        {
            PlayerPrefs.SetFloat("Volume", 1);
            PlayerPrefs.SetInt("First", 1);
        }
        volume.value = PlayerPrefs.GetFloat("Volume");
        AudioListener.volume = volume.value;
    }

    void Update()
    {
        // Mute silences the listener alone, keeping the slider and saved volume.
        PlayerPrefs.SetFloat("Volume", volume.value);
        AudioListener.volume = muteMusic.isOn ? 0 : volume.value;
    }

    public void Exit()
    {
        WhiteSDK.ShowAds();
        Application.Quit();
    }

    public void Play()
    {
        WhiteSDK.ShowAds();
        SceneManager.LoadScene(2);
    }

    public void Option()
    {
        WhiteSDK.ShowAds();
        optionPanel.SetActive(!optionPanel.activeInHierarchy);
    }
}
