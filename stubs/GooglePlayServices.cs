// Stand-in for Google Play Games (leaderboard and achievements): it is not reached; this keeps what
// the game told it.
using System.Collections.Generic;

public class GooglePlayServicesManager
{
    public enum NormalAchievement
    {
        BEST_RUNNER,
        COLLECT_COIN,
        SPEND_COIN
    }

    public enum IncrementalAchievement
    {
        SHARE_AWARD,
        INVITE_FRIENDS
    }

    static GooglePlayServicesManager instance;
    public long bestScore;
    public HashSet<NormalAchievement> unlocked = new HashSet<NormalAchievement>();
    public Dictionary<IncrementalAchievement, int> steps = new Dictionary<IncrementalAchievement, int>();

    public static GooglePlayServicesManager Instance
    {
        get
        {
            if (instance == null)
                instance = new GooglePlayServicesManager();
            return instance;
        }
    }

    public void PostScoreToLeaderboard(long score)
    {
        if (score > bestScore)
            bestScore = score;
    }

    public void UnlockAchievement(NormalAchievement achievement)
    {
        unlocked.Add(achievement);
    }

    public void IncrementAchievement(IncrementalAchievement achievement, int step)
    {
        steps.TryGetValue(achievement, out int done);
        steps[achievement] = done + step;
    }
}
