/*
 * Shows a fortune wheel ad offer panel only when two flags are both set: canOffer, set from
 * outside through SetCanOffer, and videoAvailable, filled by a callback from VideoAds. When that
 * check reports an error, it is retried five seconds later, and this repeats until a call returns
 * without error. Other components reach the object through the static instance field.
 */
using UnityEngine;
using MrAsghar2.FurtuneWheel;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

public class FurtuneWheelAdOffer : MonoBehaviour
{
    public static FurtuneWheelAdOffer instance;
    public GameObject offerPanel;
    public FurtuneWheelManager wheelManager;

    [Space(8)]
    public Button watchVideo;
    public Button cancel;

    bool canOffer, videoAvailable;

    void Awake()
    {
        // Each Awake overwrites the static field, so it points to the most recently awoken offer
        // object.
        instance = this;
    }
    void Start()
    {
        CheckVideoAvailability();
        cancel.onClick.AddListener(CloseOfferPanel);
        watchVideo.onClick.AddListener(ShowVideo);
    }

    IEnumerator cCheckVideoAvailability()
    {
        yield return new WaitForSeconds(5);
        CheckVideoAvailability();
    }

    public void CheckVideoAvailability()
    {
        VideoAds.Instance.CheckVideoAvailability(OnFreeFurtuneWheelAdAvailable);
    }

    public void OnFreeFurtuneWheelAdAvailable(bool available, bool error)
    {
        videoAvailable = available;
        if (error)
        {
            // Each error starts a new five-second wait, and the result of that retry comes back
            // through this same callback.
            StartCoroutine("cCheckVideoAvailability");
        }
    }

    public void SetCanOffer(bool can)
    {
        canOffer = can;
    }

    public void TryShowOffer()
    {
        if (canOffer && videoAvailable)
        {
            offerPanel.SetActive(true);
        }
    }

    public void ShowVideo()
    {
        CloseOfferPanel();
    }

    public void CloseOfferPanel()
    {
        offerPanel.SetActive(false);
    }
}
