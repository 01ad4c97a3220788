// Stand-in for the ad service, which is not rebuilt: no ad network is reached here. An
// interstitial call only prints that it was asked for. A rewarded video has none to show, so it
// sets menu.RewardShow, which makes the menu say that no video is available; it grants no reward
// and never raises "Watch".
using System;

public class AdsCallerManager
{
    public static AdsCallerManager Instance = new AdsCallerManager();

    public void RewardedAdShowMultiple()
    {
        Console.WriteLine("ad: RewardedAdShowMultiple asked for, no video available");
        menu.RewardShow = true;
    }

    public void PauseAdCall()
    {
        Console.WriteLine("ad: PauseAdCall asked for");
    }

    public void LevelFailedAdCall()
    {
        Console.WriteLine("ad: LevelFailedAdCall asked for");
    }

    public void LevelCompleteAdCall()
    {
        Console.WriteLine("ad: LevelCompleteAdCall asked for");
    }

    public void LoadAdCall()
    {
        Console.WriteLine("ad: LoadAdCall asked for");
    }
}
