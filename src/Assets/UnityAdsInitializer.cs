/*
 * Starts the Unity Ads service at scene start, using the iOS game ID on iPhone players and the
 * Android ID on every other platform, with the serialized test-mode flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsInitializer : MonoBehaviour
{
    [SerializeField] private bool testMode;
    [SerializeField] private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField] private string iosGameId = "YOUR_IOS_GAME_ID";

    void Start()
    {
        string gameId = Application.platform == RuntimePlatform.IPhonePlayer ? iosGameId : androidGameId;
        Advertisement.Initialize(gameId, testMode);
    }
}
