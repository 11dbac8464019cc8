/*
 * Checks the market scene: the tabs, the purchase path through UnityPurchasing, buying diamonds
 * and power-ups, and PlayerPrefs that last from one run of the program's entry point to the next.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Player;

public class MarketTests
{
    /// <summary>
    /// Starts the game on the given saved ints and switches to the Market scene before returning
    /// its MerketButtons.
    /// </summary>
    static MerketButtons Market(params (string key, int value)[] saved)
    {
        Start(saved);
        Type("click Buttons.bolum_ac Market");
        return Find<MerketButtons>();
    }

    [Fact]
    public void Tabs_show_one_panel_at_a_time()
    {
        var market = Market();
        Type("click MerketButtons.PowerAc");
        Assert.Equal((false, true, false), (market.dia.activeSelf, market.pow.activeSelf, market.rew.activeSelf));
        Type("click MerketButtons.RewAc");
        Assert.Equal((false, false, true), (market.dia.activeSelf, market.pow.activeSelf, market.rew.activeSelf));
        Type("click MerketButtons.DiamondsAc");
        Assert.Equal((true, false, false), (market.dia.activeSelf, market.pow.activeSelf, market.rew.activeSelf));
    }

    [Fact]
    public void The_store_answers_unpaid_and_a_paid_purchase_reaches_ProcessPurchase()
    {
        Market();
        // Until UnityPurchasing.paid is set, a buy is answered with OnPurchaseFailed for
        // diamond_on; once it is set, Buy250 reaches ProcessPurchase and prints its message.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'diamond_on'", Type("click PurchaseManager.Buy10"));
        UnityPurchasing.paid = true;
        Assert.Contains("250 Elmas Aldın Tebrikler!!", Type("click PurchaseManager.Buy250"));
    }

    [Fact]
    public void Purchases_are_restored_on_Apple_platforms_only()
    {
        Market();
        // Restoring fails on the default Android platform and goes ahead once Application.platform
        // is set to IPhonePlayer.
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", Type("click PurchaseManager.RestorePurchases"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains("RestorePurchases continuing: True", Type("click PurchaseManager.RestorePurchases"));
    }

    [Fact]
    public void Diamond_buttons_raise_and_save_the_count()
    {
        Market();
        Type("click MerketButtons.OnDiomondAl", "click MerketButtons.OtuzDiomondAl", "click MerketButtons.ElliDiomondAl",
            "click MerketButtons.YuzDiomondAl", "click MerketButtons.ikiYuzElliDiomondAl");
        // 10 + 30 + 50 + 100 + 250 = 440 diamonds, saved under elmas.
        Assert.Equal(440, PlayerPrefs.GetInt("elmas"));
    }

    [Fact]
    public void Power_ups_bought_with_diamonds_are_saved_and_counted_on_the_labels()
    {
        var market = Market(("elmas", 11), ("bombaSayisi", 2));
        Assert.Equal("x 2", market.bombText.text);
        // Eleven diamonds buy exactly one of each power-up and leave 0, so the four prices add up
        // to 11; bombs go from 2 to 3, and each label reads x followed by the new count.
        Type("click MerketButtons.BombAl", "click MerketButtons.meteorAl", "click MerketButtons.timeAl", "click MerketButtons.tokenAl");
        Assert.Equal(0, PlayerPrefs.GetInt("elmas"));
        Assert.Equal((3, 1, 1, 1), (PlayerPrefs.GetInt("bombaSayisi"), PlayerPrefs.GetInt("meteorSayisi"),
            PlayerPrefs.GetInt("timeSayisi"), PlayerPrefs.GetInt("tokenSayisi")));
        Assert.Equal(("x 3", "x 1", "x 1", "x 1"), (market.bombText.text, market.meteorText.text, market.timeText.text, market.tokenText.text));
    }

    [Fact]
    public void Too_few_diamonds_open_the_no_diamond_panel_and_close_it_after_a_second()
    {
        Market(("elmas", 4));
        // Four diamonds are too few for a bomb, so nothing is bought or spent and the panel gets
        // noDiamond.
        Type("click MerketButtons.BombAl");
        Assert.Equal(0, Find<PowerUps>().bomb);
        Assert.Equal(4, PlayerPrefs.GetInt("elmas"));
        var panel = Find<animationPanel>();
        Assert.Equal("noDiamond ", panel.anim.triggers);
        // diamondKapan follows between 0.9 and 1.1 seconds later.
        Type("wait 0.9");
        Assert.Equal("noDiamond ", panel.anim.triggers);
        Type("wait 0.2");
        Assert.Equal("noDiamond diamondKapan ", panel.anim.triggers);
    }

    [Fact]
    public void What_one_run_of_play_saved_is_there_in_the_next()
    {
        var main = typeof(Game).Assembly.EntryPoint;
        File.Delete("playerprefs.txt");
        PlayerPrefs.DeleteAll();
        // Runs the real entry point on two typed lines: this run earns 10 diamonds and then
        // changes scene.
        Printed(() => { Console.SetIn(new StringReader("click Buttons.onDiamond\nclick Buttons.bolum_ac Market\n")); main.Invoke(null, new object[] { new string[0] }); });
        // The in-memory prefs are emptied between the two runs, so the second run's show can only
        // report elmas = 10 from what the first run left in playerprefs.txt. That file is deleted
        // before and after the test.
        PlayerPrefs.DeleteAll();
        var printed = Printed(() => { Console.SetIn(new StringReader("show\nquit\n")); main.Invoke(null, new object[] { new string[0] }); });
        Assert.Contains("saved elmas = 10", printed);
        File.Delete("playerprefs.txt");
    }
}
