/*
 * Reloads scene index 18 with normal time from a button handler.
 */
using UnityEngine;

public class DriveCanvas : MonoBehaviour {
    public void Restartlevel()
    {
        Time.timeScale = 1;
        Application.LoadLevel(18);
    }
}
