// Replacement for the asset bundle manager: no bundles exist here, so loading a level reports its
// progress over a few frames and then loads the named scene through the engine stand-in.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
	public class AssetBundleManager
	{
		public static event OnDownloadingProgressEvent onDownloadingProgress;
		static string baseDownloadingURL;

		public static void SetSourceAssetBundleDirectory(string relativePath)
		{
			baseDownloadingURL = Application.streamingAssetsPath + relativePath;
		}

		public static IEnumerator Initialize()
		{
			Debug.Log("[bundles] manifest from " + baseDownloadingURL);
			yield return null;
		}

		public static IEnumerator LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
		{
			for (int i = 0; i <= 10; i++)
			{
				onDownloadingProgress?.Invoke(assetBundleName, i / 10f);
				yield return null;
			}
			SceneManager.LoadScene(levelName);
		}
	}

	public class Utility
	{
		public static string GetPlatformName()
		{
			return "Standalone";
		}
	}
}
