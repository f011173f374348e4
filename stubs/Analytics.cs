// Stand-in for the GameAnalytics SDK and its GoogleGameAnalyticsAM wrapper: prints each event.
namespace GameAnalyticsSDK
{
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
}

public static class GoogleGameAnalyticsAM
{
	public static void LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus status, string world, string stage, string text, int score)
	{
		UnityEngine.Debug.Log("Analytics: " + status + " " + world + " " + stage + " " + text + " " + score);
	}
}
