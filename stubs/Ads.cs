// Stand-in for the ad service (not the service): on the object CBObj. It has no ad to cache or show,
// so it logs each request and leaves globalsHolder.cbVideoIsCached false.
using UnityEngine;

public class AdsStandIn : MonoBehaviour
{
    public int cacheRequests, showRequests;

    public void cbCacheVideo()
    {
        cacheRequests++;
        Debug.Log("Ads stand-in: no video to cache");
    }

    public void cbShow()
    {
        showRequests++;
        Debug.Log("Ads stand-in: no ad to show");
    }
}
