// Stand-ins for the sign-in and leaderboard service (LeaderBoardService) and the billing service
// (StoreService): the leaderboard keeps the submitted scores on this machine; a purchase is never paid.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LeaderBoardService : MonoBehaviour
{
    internal static readonly List<int> scores = new List<int>();

    public void SigneIn() => PlayerLoop.Write("leaderboard: signed in");

    public void SubmitScore(int score)
    {
        scores.Add(score);
        PlayerLoop.Write("leaderboard: " + score + " submitted");
    }

    /// <summary>The submitted scores, best first.</summary>
    public void ShowLeaderBoard() => PlayerLoop.Write("leaderboard: " + string.Join(", ", scores.OrderByDescending(s => s)));
}

public class StoreService : MonoBehaviour
{
    public void BuyCoins() => PlayerLoop.Write("purchase BuyCoins: not paid");
}
