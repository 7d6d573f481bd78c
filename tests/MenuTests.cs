/*
 * Covers scenes 0 and 1: the main menu's play and store buttons, level selection's ad, loading and
 * back paths, and how the saved LevelOpen value opens the level locks.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuPlaysAndOpensStorePages()
    {
        Open(0);
        string output = Output("click MainMenu OnMoreApps", "click MainMenu OnRateUS");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Studio+Example", output);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.goat.monkey.stunts", output);
        Run("click MainMenu OnPlay");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelSelectionShowsAnAdAndLoadsTheChosenLevel()
    {
        Open(1);
        Assert.Contains("advertisement shown", Output("frames 1"));
        // Taken before the click, so the check reads this object after level 4 has loaded.
        GameObject loading = Obj("Loading");
        string output = Output("click LevelSelection OnLevelSelected 4");
        Assert.Contains("LevelSelection sound Sounds/click", output);
        Assert.True(loading.activeSelf);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void BackAndEscapeGoToTheMainMenu()
    {
        Open(1);
        Run("click LevelSelection OnBackClicked");
        Assert.Equal(0, Application.loadedLevel);
        // OnPlay opens selection, scene 1, where Escape goes back to 0.
        Run("click MainMenu OnPlay", "key Escape", "frames 1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FinishingTheFirstLevelUnlocksTheSecond()
    {
        Start(2);
        Run("click MainCamera Dia_Success");
        Host.Load(1);
        Run("frames 1");
        // Finishing scene 2, the first level, leaves the first two locks off and the other three
        // on.
        Assert.False(Active("Level1Lock"));
        Assert.False(Active("Level2Lock"));
        Assert.True(Active("Level3Lock") && Active("Level4Lock") && Active("Level5Lock"));
    }

    [Fact]
    public void SavedProgressIsOnlyRaisedAndKeptWithinFiveLevels()
    {
        Start(3);
        PlayerPrefs.SetInt("LevelOpen", 4);
        Run("click MainCamera Dia_Success");
        // A lower finished scene, 3, does not lower the saved 4.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelOpen"));

        PlayerPrefs.SetInt("LevelOpen", 6);
        Host.Load(1);
        Run("frames 1");
        // A saved 6 is cut to 5 when level selection loads, and the fifth lock opens.
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        Assert.False(Active("Level5Lock"));
    }
}
