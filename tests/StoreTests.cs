using BazaarPlugin;
using UnityEngine;
using Xunit;
using static Play;

public class StoreTests
{
    [Fact]
    public void BillingSupportedHidesTheMessageDialog()
    {
        Start("intro");
        Assert.True(Shown("MSGDialog"));
        Do("wait 0.1");
        Assert.False(Shown("MSGDialog"));
    }

    [Fact]
    public void UnpaidPurchaseShowsTheFailureMessage()
    {
        Start("intro");
        Do("button \"Game Manager intro\" BuyCoin coin1", "wait 0.1");
        Assert.Equal(Fa.faConvert("خرید تکمیل نشد..."), Text("MSGDialogTXT"));
        Assert.True(Shown("MSGDialogBtn"));
        Assert.Equal(120, PlayerPrefs.GetInt("s1e2l759", 120));
    }

    [Fact]
    public void PaidPackAddsItsCoinsOnPage1AndBuyEnergySeesThem()
    {
        Start("intro", "E1g2r956=50", "strt4587Tim=" + System.DateTime.Now.Ticks / System.TimeSpan.TicksPerMillisecond);
        BazaarIAB.paysForTest = true;
        Do("button \"Game Manager intro\" BuyCoin coin2");
        Assert.Equal(Fa.faConvert("خرید موفقیت آمیز بود.\nبرای دریافت سکه کمی صبر کنید"), Text("MSGDialogTXT"));
        Do("wait 0.1");
        Assert.Equal(12620, PlayerPrefs.GetInt("s1e2l759"));
        Assert.Equal("12620", Text("CoinTXT"));
        Assert.Equal(Fa.faConvert("+12500 سکه اضافه شد"), Text("MSGDialogTXT"));
        Assert.True(Shown("MSGDialogBtn"));
        Do("button \"Game Manager intro\" hideDialog", "button \"Game Manager intro\" BuyEnergy");
        Assert.False(Shown("MSGDialog"));
        Assert.Equal(11720, PlayerPrefs.GetInt("s1e2l759"));
    }

    [Fact]
    public void PaidPackAddsItsCoinsOnPage3()
    {
        Start("board");
        BazaarIAB.paysForTest = true;
        Do("button GManagerBoard BuyCoin coin4", "wait 0.2");
        Assert.Equal(54120, Find("GManagerBoard").GetComponent<GManagerBoard>().coin);
        Assert.Equal("54120", Text("CoinTXT"));
        Assert.Equal("54120", Text("ShopCoinTXT"));
    }

    [Fact]
    public void FailedConsumeShowsItsMessage()
    {
        Start("intro");
        BazaarIAB.consumeProduct("coin3");
        Do("wait 0.1");
        Assert.Equal(Fa.faConvert("مشکل در تکمیل عملیات خرید...\nلطفا بازی را ببندید و دوباره\nباز کنید تا سکه اضافه شود"), Text("MSGDialogTXT"));
    }
}
