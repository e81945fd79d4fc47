/*
 * Runs the loading splash before the menu. One coroutine fills imageFill in random steps. Another
 * waits four seconds, fades the images and text until the fill is full, then shows an ad and loads
 * scene 1 asynchronously. Update pulses the text scale and spins the fill for the Circle type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadMenu : MonoBehaviour
{
    public LoadType loadType;
    Image backImage;
    public Image imageFill;
    public Text text;
    float rate = 3;
    float directionForScaleText = 1;
    Vector3 offset = new Vector3(0.05f, 0.05f, 0);

    private void Start()
    {
        // Takes the first Image found on this object or its children as the background.
        backImage = GetComponentInChildren<Image>();
        StartCoroutine(LoadRate());
        StartCoroutine(Blur());
    }

    
    private void Update()
    {
        ScaleText();
        // Turns 5 degrees per frame, so the spin speed follows the frame rate.
        if(loadType == LoadType.Circle) imageFill.transform.Rotate(0, 0, -5);
    }

    IEnumerator LoadRate()
    {
        while (imageFill.fillAmount < 1)
        {
            // The wait also sets the step: a 1.2-second wait adds 0.24. The fill therefore needs
            // about five seconds of waits in all.
            float rndmNum = UnityEngine.Random.Range(0.9f, 1.5f);
            yield return new WaitForSeconds(rndmNum);
            imageFill.fillAmount += rndmNum / 5f;
        }

    }

    IEnumerator Blur()
    {
        yield return new WaitForSeconds(4f);
        // Fades alpha by 0.03 every 0.1 seconds, reaching zero in about 3.3 seconds, until the
        // fill reaches 1.
        while (imageFill.fillAmount < 1)
        {
            if (loadType != LoadType.OnlyText)
            {
                backImage.color = new Color(1, 1, 1, backImage.color.a - 0.03f);
                imageFill.color = new Color(1, 1, 1, imageFill.color.a - 0.03f);
            }
            text.color = new Color(1, 1, 1, text.color.a - 0.03f);
            yield return new WaitForSeconds(0.1f);
        }
        WhiteSDK.ShowAds();
        SceneManager.LoadSceneAsync(1);
    }

    void ScaleText()
    {
        // The scale direction flips every 3 seconds, so the text alternately grows and shrinks.
        if (rate <= 0)
        {
            directionForScaleText *= -1;
            rate = 3;
        }else
            rate -= Time.deltaTime;

        // The target is always one offset away, so the scale moves 0.05 per second along the x-y
        // diagonal. That is about 0.035 per axis, or 0.1 per 3-second phase.
        text.transform.localScale = Vector3.MoveTowards(text.transform.localScale, text.transform.localScale + (offset * directionForScaleText), 0.05f * Time.deltaTime);
    }
}

public enum LoadType
{
    Strip,
    OnlyText,
    Circle
}
