/*
 * Plays whole levels through Player's typed command lines and checks the scene, the clones and the
 * saved PlayerPrefs they leave behind. Each test first calls Start, which empties PlayerPrefs,
 * saves the given ints and starts the game, so keys such as acilanlevel, parcaMain and bombaSayisi
 * set up the case. Type then runs commands such as click, press, touch and wait in order and
 * returns what they printed. Later asserts read live objects through Find, Count and ClonesAt, so
 * the steps in a test must stay in the order written.
 */
using UnityEngine;
using Xunit;
using static Player;

public class LevelTests
{
    [Fact]
    public void Level_start_places_the_opening_balls_shows_the_saved_pieces_and_turns_the_rotator()
    {
        // No acilanlevel is saved, so level 1 counts as the newest level and its piece label comes
        // from parcaMain (7); in the older-level test below, acilanlevel 2 makes level 1 read
        // parca instead.
        Start(("parcaMain", 7));
        Type("click Buttons.LevelSelect 1");
        var balls = Find<Balls>();
        // ClonesAt lists the tags of the clones standing on a point, oldest first, so a single tag
        // at each point means exactly one opening ball was placed there.
        Assert.Equal(new[] { "blueBall" }, ClonesAt(balls.spawnPoint0));
        Assert.Equal(new[] { "YellowBall" }, ClonesAt(balls.spawnPoint1));
        Assert.Equal("Pieces:  7", balls.pieceCountText.text);
        var rotator = Find<Rotator>();
        float angle = rotator.transform.eulerAngles.z;
        Type("wait 1");
        // Over one second of wait the rotator turns by close to speed degrees, so speed is read
        // per second; the 0.1 band leaves room for rounding.
        Assert.InRange(rotator.transform.eulerAngles.z - angle, rotator.speed - 0.1f, rotator.speed + 0.1f);
    }

    /// <summary>
    /// With acilanlevel 3 both levels are open; level 2 starts with red and yellow and level 3 with
    /// red and grey, where level 1 starts with blue and yellow.
    /// </summary>
    [Theory]
    [InlineData("2", "kirmiziTop", "YellowBall")]
    [InlineData("3", "kirmiziTop", "greyBall")]
    public void The_opening_balls_follow_renkSayisi(string level, string first, string second)
    {
        Start(("acilanlevel", 3));
        Type("click Buttons.LevelSelect " + level);
        Assert.Equal(new[] { first }, ClonesAt(Find<Balls>().spawnPoint0));
        Assert.Equal(new[] { second }, ClonesAt(Find<Balls>().spawnPoint1));
    }

    [Fact]
    public void A_level_older_than_the_newest_starts_from_the_other_piece_count()
    {
        // Level 1 is below the newest opened level 2, so the label shows parca (4) rather than
        // parcaMain (9).
        Start(("acilanlevel", 2), ("parca", 4), ("parcaMain", 9));
        Type("click Buttons.LevelSelect 1");
        Assert.Equal("Pieces:  4", Find<Balls>().pieceCountText.text);
    }

    [Fact]
    public void Use_spawns_the_next_ball_and_the_spawners_random_balls()
    {
        Start();
        Type("click Buttons.LevelSelect 1", "press Use");
        var spawnPoint = Find<Balls>().spawnPoint0;
        // Use keeps the opening ball and adds a second clone at spawnPoint0, tagged blueBall or
        // YellowBall, and every BallSpawner point then holds two clones.
        Assert.Equal(2, ClonesAt(spawnPoint).Length);
        Assert.Contains(ClonesAt(spawnPoint)[1], new[] { "blueBall", "YellowBall" });
        foreach (var point in Find<BallSpawner>().spawnPos) Assert.Equal(2, ClonesAt(point).Length);
    }

    [Fact]
    public void Power_up_panel_opens_and_closes_in_turn_and_greys_out_what_the_player_lacks()
    {
        Start(("meteorSayisi", 1));
        Type("click Buttons.LevelSelect 1", "click Buttons.PowerUps");
        var buttons = Find<Buttons>();
        Assert.True(buttons.buts.activeSelf);
        // With meteorSayisi 1 and no bombs saved, the bomb button is off and its image is faded to
        // an alpha of about 0.39, while the meteor button stays on; triggers collects each trigger
        // name followed by a space.
        Assert.False(buttons.destroyButton.interactable);
        Assert.Equal(0.39, buttons.bombImage.color.a, 2);
        Assert.True(buttons.meteorButton.interactable);
        Assert.Equal("butonOn ", Find<animasyonButon>().anime.triggers);
        // A second click on the same button closes the panel again.
        Type("click Buttons.PowerUps");
        Assert.False(buttons.buts.activeSelf);
    }

    [Fact]
    public void The_bomb_wins_level_1_and_level_2_starts_from_the_saved_pieces()
    {
        Start(("bombaSayisi", 1));
        Type("click Buttons.LevelSelect 1", "click Buttons.PowerUps", "click Buttons.destroyAll");
        // The bomb removes every YellowAll and DarkBlueAll object of level 1, spends the only
        // bomb, shakes the camera and stops the rotator.
        Assert.Equal(0, Count("YellowAll") + Count("DarkBlueAll"));
        Assert.Equal(0, PlayerPrefs.GetInt("bombaSayisi"));
        Assert.Contains("shake", Find<animasyoncamera>().anim.triggers);
        Assert.Equal(0, Find<Rotator>().speed);
        // Level 1 starts with six such balls and the win saves them as pieces: parcaMain goes from
        // 0 to 6 and acilanlevel to 2, so level 2, now the newest, reads parcaMain.
        Assert.Equal(6, PlayerPrefs.GetInt("parcaMain"));
        Assert.Equal(2, PlayerPrefs.GetInt("acilanlevel"));
        Type("click Buttons.bolum_ac Menu", "click Buttons.LevelSelect 2");
        Assert.Equal("Pieces:  6", Find<Balls>().pieceCountText.text);
    }

    [Theory]
    [InlineData("2", "YellowAll", "redAll", "parca", 3)]
    [InlineData("3", "redAll", "greyAll", "parcaMain", 4)]
    public void The_bomb_clears_the_levels_colour_sets_and_opens_a_level_only_from_the_newest(
        string level, string colour, string otherColour, string piecesKey, int opened)
    {
        Start(("acilanlevel", 3), ("bombaSayisi", 1));
        Type("click Buttons.LevelSelect " + level);
        // Six balls of the level's two colour tags stand at the start. For level 2, below the
        // newest level 3, the pieces go to parca and acilanlevel stays at 3; for level 3, the
        // newest, they go to parcaMain and acilanlevel rises to 4.
        Assert.Equal(6, Count(colour) + Count(otherColour));
        Type("click Buttons.PowerUps", "click Buttons.destroyAll");
        Assert.Equal(0, Count(colour) + Count(otherColour));
        Assert.Equal(6, PlayerPrefs.GetInt(piecesKey));
        Assert.Equal(opened, PlayerPrefs.GetInt("acilanlevel"));
    }

    [Fact]
    public void Super_ball_and_meteor_shower_spend_a_meteor_add_the_pieces_and_launch_one_or_three()
    {
        Start(("meteorSayisi", 2));
        Type("click Buttons.LevelSelect 1", "click Buttons.PowerUps", "click Buttons.superBall");
        var balls = Find<Balls>();
        // The super ball spends one of the two meteors, adds 6 pieces and launches one superBall
        // clone at spawnPoint2.
        Assert.Equal(1, PlayerPrefs.GetInt("meteorSayisi"));
        Assert.Equal(6, balls.pieceCount);
        Assert.Equal(new[] { "superBall" }, ClonesAt(balls.spawnPoint2));
        // The meteor shower spends the second meteor and adds 6 more pieces (6 + 6 = 12). It
        // launches one ball at each of spawnPoint2, 3 and 4, so spawnPoint2 now holds two clones.
        Type("click Buttons.meteorShower");
        Assert.Equal(0, PlayerPrefs.GetInt("meteorSayisi"));
        Assert.Equal(12, balls.pieceCount);
        Assert.Equal(2, ClonesAt(balls.spawnPoint2).Length);
        Assert.Single(ClonesAt(balls.spawnPoint3));
        Assert.Single(ClonesAt(balls.spawnPoint4));
    }

    [Fact]
    public void Extra_time_adds_3_seconds_to_a_countdown_that_stops_at_0()
    {
        Start();
        Type("click Buttons.LevelSelect 1", "wait 1");
        var manager = Find<GameManager>();
        // The countdown starts at 60, so one second leaves about 59; timeAdd then gives about 62,
        // and 63 seconds of wait bring it to exactly 0, not below.
        Assert.InRange(manager.timeLeft, 58.9f, 59);
        Type("click Buttons.timeAdd");
        Assert.InRange(manager.timeLeft, 61.9f, 62);
        Type("wait 63");
        Assert.Equal(0, manager.timeLeft);
    }

    [Fact]
    public void A_token_continues_and_without_one_the_offer_opens()
    {
        Start(("tokenSayisi", 1));
        Type("click Buttons.LevelSelect 1", "click Buttons.PlayAgain");
        // With one token, PlayAgain opens continuePanel; No closes it, and Yes reloads scene 1 and
        // spends the token.
        Assert.NotNull(GameObject.Find("continuePanel"));
        Type("click Buttons.No");
        Assert.Null(GameObject.Find("continuePanel"));
        Assert.Contains("scene loaded: 1", Type("click Buttons.PlayAgain", "click Buttons.Yes"));
        Assert.Equal(0, PlayerPrefs.GetInt("tokenSayisi"));
        // With no token left, PlayAgain plays the ticking sound and opens tokenOfferPanel instead
        // of continuePanel.
        Assert.Contains("sound: tickingTime", Type("click Buttons.PlayAgain"));
        Assert.Null(GameObject.Find("continuePanel"));
        Assert.True(Find<Buttons>().tokenOfferPanel.activeSelf);
        Type("click Buttons.TokenOfferKapat");
        Assert.False(Find<Buttons>().tokenOfferPanel.activeSelf);
    }

    [Fact]
    public void A_rewarded_ad_continues_the_level()
    {
        Start(("skore", 42));
        Type("click Buttons.LevelSelect 1");
        // The rewarded ad button reloads scene 1 and saves devammi as 1 and the current skore (42)
        // as devamskor.
        Assert.Contains("scene loaded: 1", Type("click reklamodulzamanli.odulbutonu"));
        Assert.Equal(1, PlayerPrefs.GetInt("devammi"));
        Assert.Equal(42, PlayerPrefs.GetInt("devamskor"));
    }

    [Fact]
    public void Restart_replays_the_level_with_time_running()
    {
        Start(("devammi", 1));
        Type("click Buttons.LevelSelect 1");
        // Time is frozen by hand first. The countdown still loses about a second after reStart,
        // which shows that reStart sets time running again as well as clearing devammi.
        Time.timeScale = 0;
        Assert.Contains("scene loaded: 1", Type("click Buttons.reStart"));
        Assert.Equal(0, PlayerPrefs.GetInt("devammi"));
        Type("wait 1");
        Assert.InRange(Find<GameManager>().timeLeft, 58.9f, 59);
    }

    [Fact]
    public void A_listed_ball_takes_the_diamond_to_bos_where_it_turns_into_the_effect()
    {
        Start();
        // kirmiziTop does not carry the diamond but blueBall does: diamondCount rises to 1, and
        // within a second the diamond moves to about x = 4.
        Type("click Buttons.LevelSelect 1", "touch diamondScript kirmiziTop");
        Assert.Equal(0, Find<GameManager>().diamondCount);
        Type("touch diamondScript blueBall", "wait 1");
        Assert.Equal(1, Find<GameManager>().diamondCount);
        Assert.InRange(Find<diamondScript>().transform.position.x, 3.9f, 4);
        // A touch by elmas removes the diamond and leaves a diamondEffect clone in the scene.
        Type("touch diamondScript elmas");
        Assert.Null(Find<diamondScript>());
        Assert.NotNull(GameObject.Find("diamondEffect(Clone)"));
    }

    [Fact]
    public void Reactions_dip_and_return_log_the_obstacle_and_mark_the_click_zone()
    {
        Start();
        // gotHit drops the pusher below y = -1 within 0.02 s, and it is back at 0 by 0.5 s.
        Type("click Buttons.LevelSelect 1", "click PushingSpawn.gotHit", "wait 0.02");
        var pusher = Find<PushingSpawn>().transform;
        Assert.True(pusher.position.y < -1);
        Type("wait 0.5");
        Assert.Equal(0, pusher.position.y);
        // engelecarp prints its line when it is touched by an object tagged engel, and not when
        // touched by one tagged stick.
        Assert.Contains("temmşlmaşlsmdşalm", Type("touch engelecarp engel"));
        Assert.DoesNotContain("temmşlmaşlsmdşalm", Type("touch engelecarp stick"));
        Type("click test.OnPointerClick");
        Assert.True(Find<test>().clickzone);
    }

    [Fact]
    public void Diamonds_are_kept_across_a_scene_change()
    {
        Start();
        // onDiamond gives 10 diamonds, and the live GameManager still shows 10 after moving to
        // Market and back to Menu.
        Type("click Buttons.onDiamond", "click Buttons.bolum_ac Market");
        Assert.Equal("Market", Scene);
        Assert.Equal(10, Find<GameManager>().diamondCount);
        Type("click Buttons.bolum_ac Menu");
        Assert.Equal(10, Find<GameManager>().diamondCount);
    }

    [Fact]
    public void Diamond_rewards_add_10_30_50_100_and_250()
    {
        Start();
        Type("click Buttons.onDiamond", "click Buttons.otuzDiamond", "click Buttons.elliDiamond",
            "click Buttons.yuzDiamond", "click Buttons.ikielliDiamond");
        // 10 + 30 + 50 + 100 + 250 = 440.
        Assert.Equal(440, Find<GameManager>().diamondCount);
    }
}
