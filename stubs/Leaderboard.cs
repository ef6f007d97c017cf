// Stand-in for the leaderboard service (not the service): on SceneMaster, it receives the distance
// that DEATH posts and logs it.
using UnityEngine;

public class LeaderboardStandIn : MonoBehaviour
{
    public int lastPosted = -1;

    public void postDistance(int distance)
    {
        lastPosted = distance;
        Debug.Log("Leaderboard stand-in: posted distance " + distance);
    }
}
