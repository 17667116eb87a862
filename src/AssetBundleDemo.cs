/*
 * Loads a numbered category's asset bundle from a local cache folder and, if that fails, downloads
 * it from bundleURL plus the id and saves the bytes there. Both coroutines store their result in
 * the shared bundle field.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class AssetBundleDemo : MonoBehaviour {

    AssetBundle bundle;
    string bundleURL;

    IEnumerator _SelectCategory(int category, bool displayCategories = true)
    {
        try
        {
            // Unload(true) also destroys objects loaded from the old bundle; on the first call
            // bundle is null and the empty catch absorbs the exception.
            bundle.Unload(true);
        }
        catch
        {
        }

        WWW tmpwww = new WWW("file:" + Application.persistentDataPath + "/Assets/" + category.ToString());
        yield return (tmpwww);
        // Requests that fail or return 6500 bytes or fewer count as not cached.
        if (tmpwww.error == null && tmpwww.bytes.Length > 6500)
        {
            bundle = tmpwww.assetBundle;
            Debug.Log("got it");
        }
        else
        {
            Debug.Log(tmpwww.error);
            yield return new WaitForSeconds(0.5f);
            Debug.Log("assetBundleNonExistent - DOWNLOAD REQUIRED");
            yield return new WaitForSeconds(0.5f);
            Debug.Log("Starting DOWNLOAD...");
            // Not awaited, so this coroutine finishes before the download completes.
            StartCoroutine(DownloadAssetBundle(category));
        }
        // The loaded bundle outlives the request, so its buffers are let go here.
        tmpwww.Dispose();
    }

    IEnumerator DownloadAssetBundle(int assetBundleId)
    {
        //---------------------Assets----------------------------------                               
        WWW tmpwww = new WWW(bundleURL + assetBundleId.ToString());
        yield return (tmpwww);
        if (tmpwww.error == null && tmpwww.bytes.Length > 6500)
        {
            bundle = tmpwww.assetBundle;
            DirectoryInfo info = Directory.CreateDirectory(Application.persistentDataPath);
            DirectoryInfo assetsInfo = info.CreateSubdirectory("Assets");

            // Category 3 is saved to persistentDataPath/Assets/3, the same path _SelectCategory
            // reads from.
            string destination = System.IO.Path.Combine(Application.persistentDataPath, "Assets/" + assetBundleId);
            System.IO.File.WriteAllBytes(destination, tmpwww.bytes);

            yield return new WaitForEndOfFrame();
        }
        else
        {
            Debug.Log("NETWORK ERROR!");
            Debug.Log(tmpwww.error);
        }
        tmpwww.Dispose();
    }
}
