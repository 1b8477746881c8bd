using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuRewardTests
{
    [Fact]
    public void GiftsAndRewardedAdPayXp()
    {
        Game game = new Game();
        // The Watch gift opens a link; its reward is paid when focus comes back.
        Assert.Contains("open URL", game.Run("click Gifts", "click Watch"));
        Assert.Contains("text Canvas/XP: XP: 100", game.Run("focus off", "focus on", "show"));
        Assert.Contains("sub_confirmation=1", game.Run("click Subscribe"));
        // The subscribe gift pays 200 more on return, after which its button is disabled.
        Assert.Contains("text Canvas/Message/Text: Congrats! You claimed 200 XP!", game.Run("focus on", "show"));
        Assert.Contains("Subscribe is not interactable", game.Run("click Subscribe"));

        Assert.DoesNotContain("button Canvas/RewardedAd", game.Run("click GiftsPanel/Close", "show"));
        // The ad button appears only after the ready message; completing the ad pays 100 more, 100
        // + 200 + 100 = 400, and hides the button.
        Assert.Contains("button Canvas/RewardedAd", game.Run("send MainMenu OnRewardedAdReady", "show"));
        string screen = game.Run("send MainMenu OnRewardedAdCompleted", "show");
        Assert.Contains("text Canvas/XP: XP: 400", screen);
        Assert.DoesNotContain("button Canvas/RewardedAd", screen);
    }

    [Fact]
    public void YoutubeRewardIsPaidOnly15SecondsAfterTheClick()
    {
        Game game = new Game();
        // Returning straight after the click pays nothing and shows the warning.
        Assert.Contains("WATCH THE VIDEO TILL THE END!", game.Run("click Youtube", "focus on", "show"));
        Assert.Equal(0, GameController.GetXP());

        game.Run("click Youtube");
        YoutubeRewardController youtube = Game.Find<YoutubeRewardController>();
        FieldInfo validAfter = typeof(YoutubeRewardController).GetField("validAfterTime", BindingFlags.NonPublic | BindingFlags.Instance);
        double seconds = ((DateTime)validAfter.GetValue(youtube) - DateTime.Now).TotalSeconds;
        // The deadline is set 15 s after the click; the range allows for the time already spent.
        Assert.InRange(seconds, 14, 15);
        // seconds - 15 is slightly negative, so the deadline moves into the past, as if the video
        // had run to its end.
        validAfter.SetValue(youtube, DateTime.Now.AddSeconds(seconds - 15)); // as if 15 s had passed
        Assert.Contains("text Canvas/XP: XP: 200", game.Run("focus on", "show"));
    }

    [Fact]
    public void ReviewFromTheThirdStartPostsALongNoButNotAShortOne()
    {
        using WebBackend backend = new WebBackend("{}");
        foreach (string text in new[] { "The brakes feel too soft in the rain", "too short" })
        {
            // A new Game for each text starts from fresh statics and data; a count of 2 makes this
            // the third start.
            Game game = new Game("main", () => PrefsHelper.SetInt("game_start_count", 2));
            Assert.Contains("ReviewPanel/Question/No", game.Show());
            game.Run("click No", "type ReviewText " + text);
            Assert.Contains("THANK YOU!", game.Run("click Send", "show"));
            // Both answers mark the review as done, though only the longer text is posted.
            Assert.Equal(1, PlayerPrefs.GetInt("review_already_done"));
        }
        string log = File.ReadAllText(backend.ReviewLog);
        Assert.Contains("review=The brakes feel too soft in the rain", log);
        Assert.DoesNotContain("too short", log);
    }

    [Theory]
    [InlineData(1, 0, false)]
    [InlineData(2, 1, false)]
    [InlineData(2, 0, true)]
    public void ReviewShowsFromTheThirdStartUntilAnswered(int starts, int answered, bool shown)
    {
        // starts counts earlier launches; answered = 1 keeps the panel closed.
        Game game = new Game("main", () => { PrefsHelper.SetInt("game_start_count", starts); PrefsHelper.SetInt("review_already_done", answered); });
        Assert.Equal(shown, game.Show().Contains("ReviewPanel/Question/Yes"));
        // The launch counter stays at 2 when the panel shows and goes up by one when it doesn't.
        Assert.Equal(shown ? starts : starts + 1, PlayerPrefs.GetInt("game_start_count"));
    }

    [Theory]
    [InlineData("Yes", "Rate", "open URL https://play.google.com/store/apps/details?id=com.example.drivingschool3d")]
    [InlineData("Yes", "Positive/Close", "")]
    [InlineData("No", "Negative/Close", "")]
    public void AnswersEndTheReview(string first, string answer, string output)
    {
        Game game = new Game("main", () => PrefsHelper.SetInt("game_start_count", 2));
        // Rate opens the store page; for the close answers the expected text is empty, so the
        // checks after it decide the case.
        Assert.Contains(output, game.Run("click " + first, "click " + answer));
        Assert.DoesNotContain("ReviewPanel", game.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("review_already_done"));
    }
}
