/*
 * Stores booleans in PlayerPrefs as the integers 1 and 0, and flushes PlayerPrefs to disk when the
 * application loses focus. Startup only marks the manager as started.
 */
using UnityEngine;

public class PrefsManager : MonoBehaviour, IGameManager
{
    private int _canQuit;
    public ManagerStatus status { get; private set; }

    public void Startup()
    {
        status = ManagerStatus.Started;
    }

    private const int StorageFalse = 0;
    private const int StorageTrue = 1;

    public void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            PlayerPrefs.Save();
        }
    }

    public static void SetBool(string key, bool value)
    {
        int storageValue = value ? StorageTrue : StorageFalse;
        PlayerPrefs.SetInt(key, storageValue);
    }

    public static bool GetBool(string key)
    {
        int storageValue = PlayerPrefs.GetInt(key);
        // Only a stored 1 reads as true; any other number, or a missing key read as 0, gives
        // false.
        return (storageValue == StorageTrue) ? true : false;
    }

    public static bool GetBool(string key, bool defaultValue)
    {
        int defaultStorageValue = defaultValue ? StorageTrue : StorageFalse;
        // The default is used only when the key is absent; a stored 2 still gives false.
        int storageValue = PlayerPrefs.GetInt(key, defaultStorageValue);
        return (storageValue == StorageTrue) ? true : false;
    }

    public void SavePrefs()
    {
        PlayerPrefs.Save();
    }
}
