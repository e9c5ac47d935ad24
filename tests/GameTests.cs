using System;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using Facebook.Unity;
using OnePF;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene and a PlayerPrefs file of its own.
public class GameTests
{
    public GameTests()
    {
        // LoadScene sends OnDisable to every live object and drops pending Invokes. Static values
        // such as ItemManager's picks are not reset.
        SceneManager.LoadScene("Test");
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
    }

    static GoldInapp Gold()
    {
        var gameObject = new GameObject("Gold");
        var text = gameObject.AddComponent<TextMesh>();
        gameObject.AddComponent<RollNumber>();
        var gold = gameObject.AddComponent<GoldInapp>();
        gold.txtMesh = text;
        // One frame sends Start, so the text shows the saved balance.
        Engine.Run(Time.deltaTime);
        return gold;
    }

    [Fact]
    public void HomeButtonsLoadTheLevelsShowTheLeaderboardAndInvite()
    {
        Environment.SetEnvironmentVariable("FB_APP_ID", "42");
        FB.Init();
        var home = new GameObject("Home").AddComponent<ButtonHomeController>();
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        home.LeaderBoard();
        home.InviteFB();
        home.StartGame();
        Console.SetOut(output);
        Assert.Contains("Leaderboard shown", log.ToString());
        Assert.Equal(new Uri("https://fb.me/42"), FB.Mobile.sentInvite);
        Assert.Equal("ChoseLevel", SceneManager.loadedScene);
    }

    [Fact]
    public void GoldIsSavedSpentCheckedAndShownAfterARestart()
    {
        var gold = Gold();
        gold.UpdateGold(500);
        gold.UpdateGold(-200);
        Assert.Equal(300, PlayerPrefs.GetInt("Gold"));
        Assert.True(gold.CheckGold(300));
        Assert.False(gold.CheckGold(301));
        SceneManager.LoadScene("Home");
        // The PlayerPrefs file set by the constructor is still in use, so a fresh counter reads
        // 300.
        Assert.Equal("300", Gold().txtMesh.text);
    }

    [Fact]
    public void GoldRollsFromTheOldBalanceToTheNewOneInHalfASecond()
    {
        var gold = Gold();
        gold.UpdateGold(1000);
        // Twelve frames of 0.02 s, starting from a balance of 0 as the 745 check shows: over half
        // a second RollNumber shows 1000 × 0.24 / 0.5 = 480.
        Engine.Run(0.24f);
        Assert.InRange(int.Parse(gold.txtMesh.text), 400, 500);
        // Thirteen more frames carry the roll past its duration. RollNumber then writes the end
        // value itself instead of a computed one.
        Engine.Run(0.26f);
        Assert.Equal("1000", gold.txtMesh.text);
    }

    [Fact]
    public void InAppDialogSlidesOutQuadToZeroAndHidesWhereItStood()
    {
        var gameObject = new GameObject("DialogInapp");
        gameObject.transform.position = new Vector3(0, 8, 0);
        var dialog = gameObject.AddComponent<DialogInapp>();
        // Start runs on this frame, before Show is clicked, as it does on the home screen.
        Engine.Run(Time.deltaTime);
        dialog.Show();
        Engine.Run(0.16f);
        Assert.InRange(dialog.transform.position.y, 1, 3);
        Engine.Run(0.2f);
        Assert.Equal(0, dialog.transform.position.y);
        dialog.OnClickNo();
        // Going back needs no frames: the dialog stands at y 8 again at once.
        Assert.Equal(8, dialog.transform.position.y);
    }

    static DialogItemManager Items()
    {
        var items = new GameObject("DialogItem").AddComponent<DialogItemManager>();
        items.life = new GameObject("life");
        items.powerUp = new GameObject("powerUp");
        items.superPower = new GameObject("superPower");
        foreach (var item in new[] { items.life, items.powerUp, items.superPower }) item.AddComponent<SpriteRenderer>();
        return items;
    }

    [Fact]
    public void HidingTheItemsDialogDimsAndRefundsEachPickedItemOnce()
    {
        var gold = Gold();
        var items = Items();
        ItemManager.life = true;
        ItemManager.superPower = true;
        // Hiding the dialog sends OnDisable, which refunds the picked items and dims the unpicked
        // ones.
        items.gameObject.SetActive(false);
        // Starting from 0, the refund for life and superPower together comes to 10000.
        Assert.Equal(10000, gold.gold);
        Assert.Equal(0.3f, items.powerUp.GetComponent<SpriteRenderer>().color.a);
        items.gameObject.SetActive(true);
        // A second hide adds nothing, so the first one cleared the picks.
        items.gameObject.SetActive(false);
        Assert.Equal(10000, gold.gold);
    }

    [Fact]
    public void ConfirmedItemsDialogKeepsItsItemsAndShowingItResetsCheck()
    {
        var gold = Gold();
        var items = Items();
        // check survives scene loads, so the test sets it and the 749 check shows that showing the
        // dialog resets it. powerUp is cleared at the end for later tests.
        DialogItemManager.check = true;
        ItemManager.powerUp = true;
        items.gameObject.SetActive(false);
        Assert.Equal(0, gold.gold);
        Assert.True(ItemManager.powerUp);
        Assert.Equal(1, items.life.GetComponent<SpriteRenderer>().color.a);
        items.gameObject.SetActive(true);
        Assert.False(DialogItemManager.check);
        ItemManager.powerUp = false;
    }

    static InAppManager InApp()
    {
        var inApp = new GameObject("InApp").AddComponent<InAppManager>();
        inApp.skuListAndroid = new List<string> { "gold" };
        Engine.Run(Time.deltaTime);
        return inApp;
    }

    [Fact]
    public void UnpaidPurchaseFailsAndANullCallbackKeepsTheLastOne()
    {
        var inApp = InApp();
        var heard = new List<bool>();
        inApp.PurchaseProduct("gold", result => heard.Add(result.success));
        // The store is unpaid, so both purchases fail. The null callback leaves the earlier one in
        // place, and it hears both failures.
        inApp.PurchaseProduct("gold", null);
        Assert.Equal(new[] { false, false }, heard);
    }

    [Fact]
    public void SoldPurchaseSucceedsAndIsConsumed()
    {
        var inApp = InApp();
        var consumed = new List<string>();
        Action<Purchase> onConsumed = purchase => consumed.Add(purchase.Sku);
        OpenIABEventManager.consumePurchaseSucceededEvent += onConsumed;
        // selling and the consume handler are static, so both are put back before the asserts can
        // fail.
        OpenIAB.selling = true;
        bool success = false;
        inApp.PurchaseProduct("gold", result => success = result.success);
        OpenIAB.selling = false;
        OpenIABEventManager.consumePurchaseSucceededEvent -= onConsumed;
        Assert.True(success);
        Assert.Equal(new[] { "gold" }, consumed);
    }

    [Fact]
    public void DisabledInAppManagerHearsNoStoreEvent()
    {
        var inApp = InApp();
        bool heard = false;
        // Disabling sends OnDisable. The callback never runs, so the manager heard no failure
        // event.
        inApp.gameObject.SetActive(false);
        inApp.PurchaseProduct("gold", result => heard = true);
        Assert.False(heard);
    }

    [Fact]
    public void GameContextKeepsItsDefaultsUntilAConfigIsSet()
    {
        var context = SingletonGame<GameContext>.Instance;
        // The instance is shared by every test, so the config is cleared first. Asking twice shows
        // the defaults don't change once answered.
        context.crossAdConfig = null;
        Assert.True(context.IsShowInter());
        Assert.False(context.IsGooglePlus());
        Assert.True(context.IsShowInter());
        context.crossAdConfig = new CrossAdsConfig { googlePlus = true, interShow = false };
        Assert.True(context.IsGooglePlus());
        Assert.False(context.IsShowInter());
    }
}
