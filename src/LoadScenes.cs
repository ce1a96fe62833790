/*
 * Loads a scene from an asset bundle while showing download progress. Start subscribes the
 * progress handler and runs Initialize, which sets the bundle source directory and initialises the
 * manager. It then loads the level named in AssetsSettings, and finally unsubscribes and destroys
 * this object. AssetsSettings.OneDownload is set when a load begins, so instances created
 * afterwards hide the progress bar in Awake.
 */
using UnityEngine;
using Scene = UnityEngine.SceneManagement.Scene;
using SceneManager = UnityEngine.SceneManagement.SceneManager;
using System.Collections;
using AssetBundles;
using System.Collections.Generic;
using UnityEngine.UI;


public class LoadScenes : MonoBehaviour {
    [Header("Load local?")]
    public bool local;
    public static bool _local;

    [Header("Settings")]
    public string sceneAssetBundle;
    public string sceneName;

    public Image ProgressSlider;
    public Text ProgressText;
    public GameObject normalLoad;
    public Text mainText;
    public string mainTextLabel;

    private void Awake() {
        _local = local;

        mainText.text = mainTextLabel;

        // InitializeLevelAsync sets this once a load starts, so later loaders hide the progress
        // bar.
        if (AssetsSettings.OneDownload) {
            ProgressSlider.gameObject.SetActive(false);
        }
    }

    IEnumerator Start()
    {
        AssetBundleManager.onDownloadingProgress += LoadProgress;
        yield return StartCoroutine(Initialize());
        yield return StartCoroutine(InitializeLevelAsync(sceneName, false));
        // Unsubscribed before Destroy so the static event no longer points at this destroyed
        // handler.
        AssetBundleManager.onDownloadingProgress -= LoadProgress;
        Destroy(gameObject);
    }

    protected IEnumerator Initialize() {
        // Keeps this object alive through the scene switch, so its coroutines and progress handler
        // keep running until the level is loaded.
        DontDestroyOnLoad(gameObject);
        var url = "/AssetBundles/" + Utility.GetPlatformName() + "/";
        AssetBundleManager.SetSourceAssetBundleDirectory(url);

        var request = AssetBundleManager.Initialize();
        if (request != null) {
            yield return StartCoroutine(request);
        }
    }

    protected IEnumerator InitializeLevelAsync(string levelName, bool isAdditive) {
        var startTime = Time.realtimeSinceStartup;

        // The bundle and scene come from AssetsSettings, and levelName is used only in the log
        // below.
        var request = AssetBundleManager.LoadLevelAsync(AssetsSettings.AssetName, AssetsSettings.NameScene, isAdditive);
        AssetsSettings.OneDownload = true;
        if (request == null)
            yield break;

        yield return StartCoroutine(request);

        var elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log("Finished loading scene " + levelName + " in " + elapsedTime + " seconds");
    }

    void LoadProgress(string name, float values) {
        // Download progress fills only the first quarter of the bar: values 1 gives fillAmount
        // 0.25 and text "LOADING 25%".
        ProgressSlider.fillAmount = values * 0.25f; //25% loading scene
        ProgressText.text = "LOADING " + string.Format("{0:N0}%", values * 25);

    }

}
