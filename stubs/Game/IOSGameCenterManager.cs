// Stand-in for the iOS Game Center bridge: no Game Center here; showing the leaderboard is logged.
using UnityEngine;

namespace com.bribevex.Common
{
    public static class IOSGameCenterManager
    {
        public static void ShowLeaderboard()
        {
            Debug.Log("GameCenter ShowLeaderboard");
        }
    }
}
