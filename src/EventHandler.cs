using System;

public static class EventHandler
{
    // Raised once a new scene is loaded and made active, before the fade back in
    public static event Action AfterSceneLoadEvent;

    public static void CallAfterSceneLoadEvent()
    {
        if (AfterSceneLoadEvent != null)
        {
            AfterSceneLoadEvent();
        }
    }
}
