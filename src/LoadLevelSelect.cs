/*
 * Initializes the Appodeal ad library when the menu scene starts, and shows an ad before each
 * scene load that the UI asks for.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class LoadLevelSelect : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
       
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, 129);
        Appodeal.show(1);

    }

    public void LoadScene(string sceneName)
    {
        Appodeal.show(1);
        SceneManager.LoadScene(sceneName);
    }

}
