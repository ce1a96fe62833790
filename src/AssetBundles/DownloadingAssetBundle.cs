/*
 * Declares delegates for async operation progress and per-name download progress and completion.
 */
using UnityEngine;

namespace AssetBundles
{
	public delegate void OnAnyAsyncOperationEvent(float value);
	public delegate void OnDownloadingProgressEvent(string name, float value);
	public delegate void OnDownloadingFinishedEvent(string name, bool status);
}
