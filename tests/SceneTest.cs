using System.Reflection;
using KeylidTalayi;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new start of the game: a clean scene, nothing saved, no reward handler left
/// from an earlier scene, and the services answering as they do by default.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Level1");
        PlayerPrefs.DeleteAll();
        typeof(Keylid).GetField("OnReward", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        InAppPurchases.Instance.paid = false;
        VideoAds.Instance.available = true;
        VideoAds.Instance.error = false;
    }
}
