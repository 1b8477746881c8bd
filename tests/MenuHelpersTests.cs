/*
 * Calls the menu helpers directly, after a Game has reset statics and given the test a fresh data
 * folder, and checks time formatting, circular indexing, JSON array wrapping and the prefs
 * helpers.
 */
using Xunit;

public class MenuHelpersTests
{
    [Fact]
    public void HelpersDoWhatTheirCommentsSay()
    {
        new Game();
        // Seconds formatted as mm:ss: 125 becomes 02:05 and 600 becomes 10:00.
        Assert.Equal("02:05 10:00", MessageFormatter.FormatLevelTime(125) + " " + MessageFormatter.FormatLevelTime(600));
        // 8 + 3 wraps to 1 in a loop of 10, and 1 - 3 wraps to 8.
        Assert.Equal(new[] { 1, 8 }, new[] { HighwayUtils.GetCircularIndex(10, 8, 3), HighwayUtils.GetCircularIndex(10, 1, -3) });
        Assert.Equal(new[] { 4, 5 }, JsonHelper.getJsonArray<int>("[4,5]"));
        Assert.Equal("{\"array\":[4,5]}", JsonHelper.arrayToJson(new[] { 4, 5 }));

        LevelPrefsHelper.UnlockLevel(1, 3);
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("country_level_3"));
        LevelPrefsHelper.SetLevelStars(7, 2, 3);
        // Stars set with first argument 7 are read back with 0, so that argument doesn't change
        // where stars for level 2 are kept.
        Assert.Equal(3, LevelPrefsHelper.GetLevelStars(0, 2));
        Assert.Equal(-1, LevelPrefsHelper.GetLevelTime("4"));
        PrefsHelper.SetInt("flag", 2);
        // A stored 2 isn't read as true, whatever default is passed.
        Assert.False(LevelPrefsHelper.GetBool("flag", true));
        Assert.True(PrefsHelper.GetBool("missing", true));
        // Returns true only when the value raises the stored maximum: 5 over nothing, but 4 under
        // 5 doesn't.
        Assert.True(PrefsHelper.SetMaxInt("best", 5));
        Assert.False(PrefsHelper.SetMaxInt("best", 4));
    }
}
