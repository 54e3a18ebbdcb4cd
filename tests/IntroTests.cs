using System;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

public class IntroTests
{
    static long Now { get { return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond; } }

    [Fact]
    public void StoryStepsThroughItsMessagesThenTheHotelClosesAndTheMusicLoops()
    {
        Start("intro");
        Do("wait 1.1");
        Assert.True(Shown("ManFace3") && Shown("LabelMan"));
        Do("button \"Game Manager intro\" StoryGo");
        Assert.True(Shown("ManFace2") && !Shown("ManFace3"));
        Assert.Equal(Fa.faConvert("اینجا همیشه جای عجیبی بود..."), Text("MSGTextBox"));
        Do("button \"Game Manager intro\" StoryGo");
        Assert.True(Shown("WomanFace1") && Shown("LabelWoman") && !Shown("LabelMan"));
        for (int i = 3; i <= 9; i++)
            Do("button \"Game Manager intro\" StoryGo");
        Assert.False(Shown("MSGBOX") || Shown("Hotel"));
        Assert.True(Shown("BGCover"));
        Assert.Contains("IntroMusicSound (loop)", AudioSource.played);
        Assert.Equal(9, PlayerPrefs.GetInt("MSG1006500"));
    }

    [Fact]
    public void LaterStartsShowTheHotelTwoSecondsWithoutTheStory()
    {
        Start("intro", "MSG1006500=9");
        Do("wait 1.5");
        Assert.True(Shown("Hotel"));
        Assert.False(Shown("MSGBOX"));
        Do("wait 0.6");
        Assert.False(Shown("Hotel"));
        Assert.True(Shown("BGCover"));
    }

    [Fact]
    public void TutorialShowsTheHandAfterTheFirstMessageAndHidesAtTheSecond()
    {
        Start("intro");
        Do("wait 2.4", "key Escape");
        Assert.True(Shown("DialogDesc") && Shown("Hand"));
        Assert.Equal(20, Find("Game Manager intro").GetComponent<GameManagerIntro>().state);
        Assert.False(Shown("ExitDialog"));
        Do("button \"Game Manager intro\" StoryGo");
        Assert.False(Shown("DialogDesc"));
        Assert.Equal(0, Find("Game Manager intro").GetComponent<GameManagerIntro>().state);
    }

    [Fact]
    public void CoinsScoreAndEnergyShowTheSavedValues()
    {
        Start("intro");
        Assert.Equal("120", Text("CoinTXT"));
        Assert.Equal("100/100", Text("energyTXT"));
        Start("intro", "s1e2l759=4500", "s1C2o115000=7", "E1g2r956=40", "strt4587Tim=" + Now);
        Assert.Equal("4500", Text("CoinTXT"));
        Assert.Equal("7/25", Text("ScoreTXT"));
        Assert.Equal(7, Find("ScoreSlider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal("40/100", Text("energyTXT"));
    }

    [Fact]
    public void EnergyGainsOneAMinuteAtStartAndOnResumeUpTo100()
    {
        Start("intro", "E1g2r956=95", "strt4587Tim=" + (Now - 3 * 60000 - 1000));
        Assert.Equal("98/100", Text("energyTXT"));
        Do("pause");
        PlayerPrefs.SetString("strt4587Tim", (Now - 60000 - 1000).ToString());
        Do("resume");
        Assert.Equal("99/100", Text("energyTXT"));
        Do("pause");
        PlayerPrefs.SetString("strt4587Tim", (Now - 5 * 60000).ToString());
        Do("resume");
        Assert.Equal("100/100", Text("energyTXT"));
        Assert.Equal(Fa.faConvert("انرژی کامل است"), Text("energyTimerTXT"));
        Assert.Equal(100, PlayerPrefs.GetInt("E1g2r956"));
    }

    [Fact]
    public void EnergyTimerCountsDownAndAFullMinuteAddsOne()
    {
        Start("intro", "E1g2r956=97", "strt4587Tim=" + (Now - 59500));
        Assert.Equal("00:0", Text("energyTimerTXT"));
        Thread.Sleep(700);
        Do("wait 0.1");
        Assert.Equal("98/100", Text("energyTXT"));
        Assert.Matches("^00:(59|60)$", Text("energyTimerTXT"));
        Assert.Equal(98, PlayerPrefs.GetInt("E1g2r956"));
    }

    [Fact]
    public void BuyEnergyFillsItFor900CoinsElseOpensTheCoinShop()
    {
        Start("intro", "s1e2l759=1000", "E1g2r956=50", "strt4587Tim=" + Now);
        Do("button \"Game Manager intro\" BuyEnergy");
        Assert.Equal(100, PlayerPrefs.GetInt("s1e2l759"));
        Assert.Equal(100, PlayerPrefs.GetInt("E1g2r956"));
        Assert.Equal("100", Text("CoinTXT"));
        Assert.Equal("100/100", Text("energyTXT"));
        Start("intro", "s1e2l759=899", "E1g2r956=50", "strt4587Tim=" + Now);
        Do("button \"Game Manager intro\" BuyEnergy");
        Assert.True(Shown("CoinShop"));
        Assert.Equal(50, PlayerPrefs.GetInt("E1g2r956"));
    }

    [Fact]
    public void BackKeyOpensTheExitDialogResumeClosesItExitQuits()
    {
        Start("intro", "MSG1006500=9");
        Do("key Escape");
        Assert.True(Shown("ExitDialog"));
        Do("button \"Game Manager intro\" ResumeGame");
        Assert.False(Shown("ExitDialog"));
        Do("button \"Game Manager intro\" ExitGame");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void StartMainGameLoadsTheMapWithTheTapSound()
    {
        Start("intro");
        Do("button \"Game Manager intro\" StartMainGame");
        Assert.NotNull(Camera.main.GetComponent<cameraScroll>());
        Assert.Contains("ButtonTap", AudioSource.played);
    }

    [Fact]
    public void DraggingOnTheMapMovesTheCameraUpToItsBounds()
    {
        Start("map");
        Do("down 700 300", "down 400 300", "wait 0.1");
        Assert.InRange(Camera.main.transform.position.x, 6.5f, 9.5f);
        Do("wait 1", "up");
        Assert.Equal(6, Camera.main.transform.position.x);
        Do("down 100 300", "down 400 300", "wait 2", "up");
        Assert.Equal(14, Camera.main.transform.position.x);
    }

    [Fact]
    public void FaJoinsPersianLettersForLeftToRightDrawing()
    {
        Assert.Equal("ﺖﺳﺍ ﻞﻣﺎﮐ ﯼﮊﺮﻧﺍ", Fa.faConvert("انرژی کامل است"));
        Assert.Equal("12 ﻻ\nﺎﺑ", Fa.faConvert("لا 12\nبا"));
    }
}
