using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NotificationsCanvasUI : MonoBehaviour
{
    [SerializeField] private float visibilityChangeTime = 0.2f;
    private enum Visibility
    {
        Hidden,
        Visible,
    }
    [SerializeField] private float alphaToFade;

    [SerializeField] private Visibility startVisibility;

    [SerializeField] private CanvasGroup ImageToshow;
    [Header("Read Only")]
    [SerializeField] private  float currentFloatValue;


    void Start()
    {
        switch (startVisibility)
        {
            case Visibility.Hidden:
                ImageToshow.alpha = 0;
                break;
            case Visibility.Visible:
                ImageToshow.alpha = 1;
                break;
        }

    }

    public void Show()
    {
        StartCoroutine(ChangeTransperancyOverTheTimeOut());
    }

    public void Hide()
    {
        StartCoroutine(ChangeTransperancyOverTheTimeIn());
    }

    private IEnumerator ChangeTransperancyOverTheTimeIn()
    {
        var elapsedTime = 0f;

        while (elapsedTime < visibilityChangeTime)
        {
            elapsedTime += Time.fixedDeltaTime;
            currentFloatValue = Mathf.Lerp(1, alphaToFade, elapsedTime / visibilityChangeTime);
            ImageToshow.alpha = currentFloatValue;
            yield return null;
        }
    }

    private IEnumerator ChangeTransperancyOverTheTimeOut()
    {
        var elapsedTime = 0f;

        while (elapsedTime < visibilityChangeTime)
        {
            elapsedTime += Time.fixedDeltaTime;
            currentFloatValue = Mathf.Lerp(alphaToFade, 1, elapsedTime / visibilityChangeTime);
            ImageToshow.alpha = currentFloatValue;
            yield return null;
        }
    }


    public float GetVisibilityChangeTime()
    {
        return visibilityChangeTime;
    }
}
