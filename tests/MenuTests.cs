/*
 * Drives the main menu through Player's commands: the choice of level and its locked-level notice,
 * the task panel and its one-time rewards, the reward countdown kept in PlayerPrefs, and the store
 * link, leaderboard and analytics calls. Restart starts the game again without emptying
 * PlayerPrefs, so the tests that call it check what a claim or a countdown saved, while Start
 * wipes everything first.
 */
using UnityEngine;
using Xunit;
using static Player;

public class MenuTests
{
    [Fact]
    public void LevelSelect_loads_an_opened_level_and_names_the_limit_for_a_locked_one()
    {
        Start();
        // With nothing saved, only level 1 is open; choosing 2 stays in Menu and shows the limit
        // text.
        Type("click Buttons.LevelSelect 2");
        var closed = Find<Buttons>().closedLevelText;
        Assert.Equal("Menu", Scene);
        Assert.True(closed.enabled);
        Assert.Equal("You can play level  1  or less", closed.text);
        // The text hides between 2.4 and 2.6 seconds later.
        Type("wait 2.4");
        Assert.True(closed.enabled);
        Type("wait 0.2");
        Assert.False(closed.enabled);
        Type("click Buttons.LevelSelect 1");
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void The_code_raises_the_opened_level_for_later_choices_only()
    {
        Start();
        // That number is not a level: its own choice still shows the closed text, yet level 3 then
        // loads with no acilanlevel saved.
        Type("click Buttons.LevelSelect 216555519");
        Assert.True(Find<Buttons>().closedLevelText.enabled);
        Type("click Buttons.LevelSelect 3");
        Assert.Equal("3", Scene);
    }

    [Fact]
    public void Play_on_loads_the_newest_opened_level_and_0_means_level_1()
    {
        Start(("acilanlevel", 3));
        // restartChk loads the saved acilanlevel, and a saved 0 loads level 1.
        Type("click Buttons.restartChk");
        Assert.Equal("3", Scene);
        Start(("acilanlevel", 0));
        Type("click Buttons.restartChk");
        Assert.Equal("1", Scene);
    }

    [Fact]
    public void A_task_gift_is_claimed_once_and_stays_claimed_after_a_restart()
    {
        Start(("parcaMain", 60));
        Type("click MainMenuButtons.OpenTaskPanel");
        var menu = Find<MainMenuButtons>();
        // 60 pieces fall in the 50 tier, so only elli_break is on and the alert shows. Claiming it
        // gives one bomb and one meteor and turns the button off; after Restart it stays off and
        // the bomb is loaded into PowerUps.
        Assert.True(menu.elli_break.interactable);
        Assert.True(menu.alertImage.activeSelf);
        Type("click MainMenuButtons.Elli_BreakPiece");
        Assert.False(menu.elli_break.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("bombaSayisi"));
        Assert.Equal(1, PlayerPrefs.GetInt("meteorSayisi"));
        Restart();
        Type("click MainMenuButtons.OpenTaskPanel");
        Assert.False(Find<MainMenuButtons>().elli_break.interactable);
        Assert.False(Find<MainMenuButtons>().alertImage.activeSelf);
        Assert.Equal(1, Find<PowerUps>().bomb);
    }

    [Theory]
    [InlineData(100, "Yuz", 3, 0)]
    [InlineData(250, "IkıElli", 0, 10)]
    [InlineData(500, "Besyuz", 5, 20)]
    public void A_claimed_tier_gives_its_reward_once_however_often_the_panel_opens(int pieces, string tier, int bombs, int diamonds)
    {
        Start(("parcaMain", pieces));
        Type("click MainMenuButtons.OpenTaskPanel", "click MainMenuButtons." + tier + "_BreakPiece", "click MainMenuButtons.OpenTaskPanel");
        // 100 pieces give 3 bombs, 250 give 10 diamonds, and 500 give 5 bombs and 20 diamonds.
        // Reopening the panel pays nothing more, and PlayerPrefs agree with the live PowerUps and
        // GameManager.
        Assert.Equal((bombs, diamonds), (PlayerPrefs.GetInt("bombaSayisi"), PlayerPrefs.GetInt("elmas")));
        Assert.Equal((bombs, diamonds), (Find<PowerUps>().bomb, Find<GameManager>().diamondCount));
    }

    [Theory]
    [InlineData(5, "")]
    [InlineData(10, "10pieces")]
    [InlineData(50, "50pieces")]
    [InlineData(100, "100pieces")]
    [InlineData(250, "250pieces")]
    [InlineData(500, "500pieces")]
    [InlineData(1000, "")]
    public void Tasks_open_the_one_tier_of_the_saved_piece_count(int pieces, string open)
    {
        Start(("parcaMain", pieces));
        Type("click MainMenuButtons.OpenTaskPanel");
        var menu = Find<MainMenuButtons>();
        // Only the tier whose name matches is on: 5 pieces open none, and 1000 open none yet still
        // show the alert.
        foreach (var tier in new[] { menu.on_break, menu.elli_break, menu.yuz_break, menu.ikielli_break, menu.besyuz_break })
            Assert.Equal(tier.name == open, tier.interactable);
        Assert.Equal(open != "" || pieces >= 1000, menu.alertImage.activeSelf);
    }

    [Fact]
    public void The_first_start_gift_gives_5_diamonds_once()
    {
        Start();
        Type("click MainMenuButtons.OpenTaskPanel");
        Assert.True(Find<MainMenuButtons>().firstStart.interactable);
        // The first-start gift pays 5 diamonds, and after Restart its button and the alert stay
        // off.
        Type("click MainMenuButtons.firtsStartGift");
        Assert.Equal(5, PlayerPrefs.GetInt("elmas"));
        Restart();
        Type("click MainMenuButtons.OpenTaskPanel");
        Assert.False(Find<MainMenuButtons>().firstStart.interactable);
        Assert.False(Find<MainMenuButtons>().alertImage.activeSelf);
    }

    [Fact]
    public void A_click_on_an_off_or_hidden_button_gives_nothing()
    {
        Start(("bombaSayisi", 1));
        // The reward button is off at start, so clicking it only prints a notice. A second gift
        // click pays nothing more, and destroyAll with the power-up panel closed spends no bomb
        // and clears no ball.
        Assert.Contains("rewardButton button is off", Type("click MainMenuButtons.RewardButonu"));
        Assert.Equal(0, Find<GameManager>().diamondCount);
        Type("click MainMenuButtons.OpenTaskPanel", "click MainMenuButtons.firtsStartGift", "click MainMenuButtons.firtsStartGift");
        Assert.Equal(5, Find<GameManager>().diamondCount);
        Type("click Buttons.LevelSelect 1", "click Buttons.destroyAll");
        Assert.Equal(1, PlayerPrefs.GetInt("bombaSayisi"));
        Assert.Equal(6, Count("YellowAll") + Count("DarkBlueAll"));
    }

    [Fact]
    public void Info_panel_opens_and_closes()
    {
        Start();
        Type("click MainMenuButtons.infoPanelAc");
        Assert.True(Find<MainMenuButtons>().infoPanel.activeSelf);
        Type("click MainMenuButtons.infoPanelKapat");
        Assert.False(Find<MainMenuButtons>().infoPanel.activeSelf);
    }

    [Fact]
    public void Leaderboard_shows_through_Play_Games()
    {
        Start();
        Assert.Contains("leaderboard shown", Type("click MainMenuButtons.ShowLeaderBoard"));
    }

    [Fact]
    public void Reward_opens_at_zero_and_the_ad_gives_3_diamonds_and_a_countdown_a_restart_resumes()
    {
        PlayerPrefs.DeleteAll();
        // A countdown of one second is saved with no minutes or hours; the reward button is still
        // off at 0.2 s and on by 0.6 s.
        PlayerPrefs.SetFloat("secondes", 1);
        PlayerPrefs.SetFloat("minutes", 0);
        Restart();
        Type("wait 0.2");
        var rewardButton = Find<MainMenuButtons>().rewardButton;
        Assert.False(rewardButton.interactable);
        Type("wait 0.4");
        Assert.True(rewardButton.interactable);
        // The ad pays 3 diamonds, turns the button off and starts a new countdown, which reads 2h:
        // and 1s a second later.
        Assert.Contains("ad shown", Type("click MainMenuButtons.RewardButonu"));
        Assert.Equal(3, Find<GameManager>().diamondCount);
        Assert.False(Find<MainMenuButtons>().rewardButton.interactable);
        Type("wait 1");
        Assert.Equal("2h:", GameObject.Find("hours").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1s", GameObject.Find("seconds").GetComponent<UnityEngine.UI.Text>().text);
        // After Restart the countdown goes on from the saved hours 2 and minutes 2, with secondes
        // between 0.5 and 1.
        Restart();
        Type("wait 0.1");
        Assert.Equal((2f, 2f), (Find<Timer>().hours, Find<Timer>().minutes));
        Assert.InRange(Find<Timer>().secondes, 0.5f, 1);
    }

    [Fact]
    public void The_countdown_borrows_a_minute_then_an_hour_and_a_new_player_starts_at_one_hour()
    {
        Start();
        // A new player starts at one hour, so a second later the timer shows 0 hours and 59
        // minutes.
        Type("wait 1");
        Assert.Equal((0f, 59f), (Find<Timer>().hours, Find<Timer>().minutes));
        PlayerPrefs.SetFloat("hours", 1);
        PlayerPrefs.SetFloat("minutes", 0);
        PlayerPrefs.SetFloat("secondes", 0.01f);
        // From 1 hour with 0.01 s left, 0.05 s of wait borrows the hour into 59 minutes, and the
        // timer flag is on.
        Restart();
        Type("wait 0.05");
        Assert.Equal((0f, 59f), (Find<Timer>().hours, Find<Timer>().minutes));
        Assert.True(Find<Timer>().timer);
    }

    [Fact]
    public void Store_link_opens_the_store_page()
    {
        Start();
        // GooglePlayLink opens the app's Play Store page.
        Assert.Contains("URL opened: https://play.google.com/store/apps/details", Type("click Buttons.GooglePlayLink"));
    }

    [Fact]
    public void Analytics_starts_a_session_and_sends_each_screen()
    {
        var printed = Start();
        // Start prints the session start and the first screen, and opening the task panel sends a
        // screen of its own.
        Assert.Contains("analytics: session started", printed);
        Assert.Contains("analytics: screen Level 0 acildi", printed);
        Assert.Contains("analytics: screen Task Panele Bakıldı", Type("click MainMenuButtons.OpenTaskPanel"));
    }
}
