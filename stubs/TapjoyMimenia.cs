// Stand-in for the Tapjoy ad service plug-in: no ads are served here; it logs that a banner is asked for.
using UnityEngine;

public static class TapjoyMimenia
{
    public static void ShowBanner()
    {
        Debug.Log("Ad service: banner asked for");
    }
}
