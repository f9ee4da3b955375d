/*
 * Menu button that moves on to the next queued notification. When it is flagged as the
 * video-annulled button, it first increments GameSettings.videosAnnuled.
 */
using UnityEngine;

public class NextNotificationButton : MenuButton
{
    public bool videoAnulledButton = false;

    public override void OnTouch()
    {
        if (videoAnulledButton)
        {
            GameSettings.videosAnnuled++;
        }
        SingletonBehaviour<Notification>.instance.Dequeue();
    }
}
