// A plain stand-in for Google Play Games, a sign-in service: it says which screen was asked for.
using System;

public static class GpGames
{
    public static void ShowAchievementsUI() => Console.WriteLine("Play Games achievements");
    public static void ShowLeaderboardUI(int index) => Console.WriteLine("Play Games leaderboard " + index);
}
