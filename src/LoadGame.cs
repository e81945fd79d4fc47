/*
 * Runs a loading screen that never finishes: a coroutine grows the image fill in random steps,
 * then shows an ad and the panel and starts the wifi icon blinking. Ok hides the panel, steadies
 * the icon, and reopens the panel with another ad 1.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour
{
    public Image image;
    public Image wifi;
    public GameObject panel;
    bool active = false;
    float rate = 0.8f;

    private void Start()
    {
        StartCoroutine(Loading());
    }

    private void Update()
    {
        // While active, the wifi icon toggles on or off every 0.8 seconds.
        if (rate < 0f)
        {
            wifi.gameObject.SetActive(!wifi.gameObject.activeInHierarchy);
            rate = 0.8f;
        }

        if (active) rate -= Time.deltaTime;
    }

    IEnumerator Loading()
    {
        // Steps of 0.08 to 0.1 every 4 to 7 seconds: from empty, seven to nine steps pass 0.7.
        while (image.fillAmount < 0.7f)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(4f, 7f));
            image.fillAmount += UnityEngine.Random.Range(0.08f, 0.1f);
        }
        WhiteSDK.ShowAds();
        panel.SetActive(true);
        active = true;
    }

    public void Ok()
    {
       
        WhiteSDK.ShowAds();
        wifi.gameObject.SetActive(true);
        rate = 0.8f;
        active = false;
        panel.SetActive(false);
        StartCoroutine(OpenAgain());
    }

    IEnumerator OpenAgain()
    {
        yield return new WaitForSeconds(1.5f);
        WhiteSDK.ShowAds();
        panel.SetActive(true);
        active = true;
    }


}
