/*
 * Collects one reminder per need when the game loses focus and hands only the soonest to the
 * Android activity as a native notification.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class NotificationManager: MonoBehaviour, IGameManager
{ 
    private Dictionary<long, string> _notifications; 
    [SerializeField]
    private long timeThreshold = 15;

    public ManagerStatus status { get; private set; }
    public void Startup() 
    { 
        _notifications = new Dictionary<long, string>(); 
        status = ManagerStatus.Started; 
    }
    /// <summary>
    /// Leaving the game queues a reminder for each need, due when its meter runs out, and sends
    /// the queue.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (focus) return;
        PlayerManager p = Managers.Player;
        // Each delay is meter value times decSpeed, the time to reach zero at one point per
        // decSpeed seconds; eat 40 with decSpeed 60 gives 2400.
        QueueNotification((long)(p.eat.value * p.eat.decSpeed), "hungry");
        QueueNotification((long)(p.sleep.value * p.sleep.decSpeed), "sleepy");
        QueueNotification((long)(p.play.value * p.play.decSpeed), "play");
        QueueNotification((long)(p.wc.value * p.wc.decSpeed), "dirty");
        SendQueuedNotification();
    }

    public void QueueNotification(long delay, string message)
    {
        // Delays are the keys, so a need whose delay equals a queued one is dropped and the first
        // message kept.
        if (!_notifications.ContainsKey(delay))
        {
            _notifications.Add(delay, message);
        }
    }

    public void SendQueuedNotification()
    {
        var delays = _notifications.Keys.ToList();
        delays.Sort();
        
        foreach (var d in delays)
        {
            // Delays of timeThreshold or less are skipped; if all are, nothing is sent and the
            // queue stays.
            if (d <= timeThreshold)
            {
                continue;
            }

            var notifications = Managers.Database.GetStringValue("notification",_notifications[d]);
            var message = notifications[Random.Range(0, notifications.Count)];
            SandNotification(d, message);
            // Only the soonest delay above the threshold is sent, then the whole queue is cleared.
            _notifications.Clear();
            return;
        }        
    }

    public void SandNotification(long delay, string message)
    {
        // The Java side gets delay and message joined by a hyphen; in the editor nothing is sent.
        var data = delay + "-" + message;
        if (!Application.isEditor)
        {
            using (var androidJC = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var currentActivity = androidJC.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    currentActivity.Call("SandNotification", data);
                }
            }
        }
    }
}
