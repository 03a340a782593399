using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new start of the game: a clean scene, nothing saved, and the services
/// answering as they do by default.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("Level1");
        PlayerPrefs.DeleteAll();
        InAppPurchases.Instance.paid = false;
        VideoAds.Instance.available = true;
        VideoAds.Instance.error = false;
    }
}
