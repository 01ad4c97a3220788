/*
 * Drives the main menu through the Play harness, covering panel switching, character choice and
 * purchase, level buttons gated by Lock, loading, sound, reward video notices, exit and score
 * text. Menu and level share state through PlayerPrefs keys such as player_value, unlock, Lock and
 * Score. Tests set these keys directly to reach a case.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuItemShowsOnlyThatPanelAndPanel4CallsAnAd()
    {
        // Each menu item shows only its own panel, and only item 4 prints a LevelCompleteAdCall.
        Do("click menu_item 2");
        Assert.True(Shows("panel2"));
        Assert.False(Shows("panel0") || Shows("panel1") || Shows("panel3") || Shows("panel4"));
        Assert.Equal(0, Printed("LevelCompleteAdCall"));
        Do("click menu_item 4");
        Assert.True(Shows("panel4") && !Shows("panel2"));
        Assert.Equal(1, Printed("LevelCompleteAdCall"));
    }

    [Fact]
    public void ChosenCharacterIsTheOneInTheLevel()
    {
        // right selects character 1, stores player_value 1, and swaps the arrows so only the way
        // back shows.
        Do("click right");
        Assert.True(Shows("player1") && Shows("leftbtn"));
        Assert.False(Shows("player0") || Shows("rightbtn"));
        Assert.Equal(1, PlayerPrefs.GetInt("player_value"));
        Do("click left");
        Assert.True(Shows("player0") && Shows("rightbtn"));
        Assert.False(Shows("player1") || Shows("leftbtn"));
        Do("click right");
        // With unlock set, the chosen character 1 enters the level, showing player1 and its
        // joystick instead of player0's.
        PlayerPrefs.SetInt("unlock", 1);
        Enter(1);
        Assert.True(Shows("player1") && Shows("joystick_player1"));
        Assert.False(Shows("player0") || Shows("joystick_player0"));
    }

    [Fact]
    public void HiddenArrowTakesNoPress()
    {
        Do("click left");
        // The host refuses clicks on hidden objects and prints so, leaving player_value 0. A
        // second right at value 1 is refused the same way because rightbtn is hidden.
        Assert.Contains("leftbtn is hidden", console.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("player_value"));
        Do("click right", "click right");
        Assert.Equal(1, PlayerPrefs.GetInt("player_value"));
    }

    [Fact]
    public void LevelButtonsOpenWithLock()
    {
        // With Lock unset Levels 2 opens nothing. With Lock 2, Levels 3 opens but Levels 4 does
        // not, so a level opens up to Lock plus one.
        Do("click Levels 2");
        Assert.False(Shows("level2") || Shows("NextLevelButton"));
        PlayerPrefs.SetInt("Lock", 2);
        Do("wait 0.1", "click Levels 4");
        Assert.False(Shows("level4") || Shows("NextLevelButton"));
        Do("click Levels 3");
        Assert.True(Shows("level2") && Shows("level3") && Shows("NextLevelButton"));
    }

    [Fact]
    public void BuyingCharacter1()
    {
        Do("click right", "click Levels 1");
        // activeSelf is true while Shows is false, so the start button exists but stays unseen
        // behind buy and lockbtn.
        Assert.True(Shows("buy") && Shows("lockbtn") && host.Find("NextLevelButton").activeSelf);
        Assert.False(Shows("NextLevelButton"));
        PlayerPrefs.SetInt("Score", 600);
        // buy500 takes 500, so 600 leaves 100, sets unlock to 1, and reveals the start button.
        Do("click buy500");
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
        Assert.False(Shows("buy") || Shows("lockbtn"));
        Assert.True(Shows("NextLevelButton"));
    }

    [Fact]
    public void BuyingWithTooFewPointsSaysSoFor2Seconds()
    {
        // 499 is one short, so the buy is refused, Score stays 499, and the notice hides after
        // about two seconds.
        PlayerPrefs.SetInt("Score", 499);
        Do("click right", "click buy500");
        Assert.True(Shows("not_enough_cash"));
        Assert.Equal(499, PlayerPrefs.GetInt("Score"));
        Assert.NotEqual(1, PlayerPrefs.GetInt("unlock"));
        Do("wait 2.1");
        Assert.False(Shows("not_enough_cash"));
    }

    [Fact]
    public void StartingALevelLoadsIt4SecondsLater()
    {
        PlayerPrefs.SetInt("Lock", 1);
        // Lock 1 opens Levels 2. LevelToLoading shows panel3, prints LoadAdCall once, and loads
        // Level3 between 3.8 and 4.1 seconds, setting menu_reward to 1.
        Do("wait 0.1", "click Levels 2");
        Assert.True(Shows("NextLevelButton"));
        Do("click LevelToLoading");
        Assert.True(Shows("panel3"));
        Assert.Equal(1, Printed("LoadAdCall"));
        Do("wait 3.8");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Do("wait 0.3");
        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("menu_reward"));
    }

    [Fact]
    public void SoundButtonsMuteAndUnmute()
    {
        // Muting sets the music volume to 0 and swaps the sound icons, and the other button
        // restores volume 1.
        Do("click soundonClick");
        Assert.Equal(0, host.Find("music").GetComponent<AudioSource>().volume);
        Assert.True(Shows("SoundOff") && !Shows("soundOn"));
        Do("click soundoFFClick");
        Assert.Equal(1, host.Find("music").GetComponent<AudioSource>().volume);
        Assert.True(Shows("soundOn") && !Shows("SoundOff"));
    }

    [Fact]
    public void RewardVideoSaysNoVideoFor2Seconds()
    {
        // Each click shows the no-video notice for about two seconds. With Watch at 4, the second
        // click prints no further RewardedAdShowMultiple.
        Do("click RewardVideo");
        Assert.Equal(1, Printed("RewardedAdShowMultiple"));
        Assert.True(Shows("no_vedio_availbe"));
        Do("wait 2.1");
        Assert.False(Shows("no_vedio_availbe"));
        PlayerPrefs.SetInt("Watch", 4);
        Do("wait 2");
        Do("click RewardVideo");
        Assert.Equal(1, Printed("RewardedAdShowMultiple"));
        Assert.True(Shows("no_vedio_availbe"));
    }

    [Fact]
    public void ExitQuitsAndMoreGamesOpensTheLink()
    {
        // MoreGames prints the link it opens, and exit sets the engine's quit flag.
        Do("click MoreGames 2");
        Assert.Contains("open link: https://social.example/sample-studio", console.ToString());
        Do("click exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ScoreTextShowsTheScore()
    {
        // The menu score text follows Score after a 0.1 second wait, and the level's scoretxt
        // shows the same value.
        PlayerPrefs.SetInt("Score", 300);
        Do("wait 0.1");
        Assert.Equal("300", Text("score"));
        Enter(1);
        Assert.Equal("300", Text("scoretxt"));
    }
}
