using UnityEngine;
using Xunit;
using static Play;

public class BoardTests
{
    static GManagerBoard Manager { get { return Find("GManagerBoard").GetComponent<GManagerBoard>(); } }

    [Fact]
    public void PickedCardMovesOntoAnotherColumnForOneMove()
    {
        Start("board");
        Tap("Rock");
        Assert.True(Shown("Pointer"));
        Assert.Equal("CardSelect", Trigger("Rock"));
        Tap("Leaf");
        Assert.Equal("Slot3", Find("Rock").transform.parent.name);
        Assert.Equal(-3 + 0.7f + 0.4f, Find("Rock").transform.position.y, 2);
        Assert.False(Shown("Pointer"));
        Assert.Equal("4", Text("MoveRemainTXT"));
        Assert.Equal("1/3 2/3 2/3", Text("Slot1CapacityTXT") + " " + Text("Slot2CapacityTXT") + " " + Text("Slot3CapacityTXT"));
        Assert.Contains("Piano1", AudioSource.played);
    }

    [Fact]
    public void TappingThePickedCardOrItsColumnCancelsWithoutAMove()
    {
        Start("board");
        Tap("Rock", "Rock");
        Assert.False(Shown("Pointer"));
        Tap("Rock", "Slot1");
        Assert.Equal("Slot1", Find("Rock").transform.parent.name);
        Assert.Equal("5", Text("MoveRemainTXT"));
        Assert.Contains("CardDropSound", AudioSource.played);
    }

    [Fact]
    public void FullColumnRefusesTheCardWithItsAlert()
    {
        Start("board");
        Tap("Rock", "Leaf", "Moon", "Rock");
        Tap("Star", "Moon");
        Assert.Equal("Slot2", Find("Star").transform.parent.name);
        Assert.Equal(Fa.faConvert("این ستون پر شده! برای استفاده خالیش کن"), Text("SlotAlertTXT"));
        Assert.Equal("Rebind", Trigger("SlotAlert"));
        Assert.Equal("3", Text("MoveRemainTXT"));
    }

    [Fact]
    public void CardAtItsPlaceInTheCountedColumnIsCheered()
    {
        Start("board");
        Tap("Rock", "Leaf", "Moon", "Sun");
        Assert.Equal("Hurayyy", Trigger("Huray"));
        Assert.True(Shown("CheckMark"));
        Assert.Equal("CardGreen", Find("AnswerCardsOBJ").transform.GetChild(1).GetComponent<Animator>().lastTrigger);
        Do("wait 3");
        Assert.False(Shown("CheckMark"));
    }

    [Fact]
    public void AnswerRowInOneColumnWinsAndTapsAreNoLongerTaken()
    {
        Start("board");
        Tap("Rock", "Leaf", "Moon", "Sun", "Star", "Moon");
        Assert.True(Shown("WinPanel"));
        Assert.False(Shown("LosePanel"));
        Tap("Rock");
        Assert.False(Shown("Pointer"));
    }

    [Fact]
    public void LastMoveWithoutAWinLoses()
    {
        Start("board");
        Tap("Rock", "Leaf", "Rock", "Sun", "Rock", "Leaf", "Rock", "Sun");
        Assert.False(Shown("LosePanel"));
        Tap("Rock", "Leaf");
        Assert.True(Shown("LosePanel"));
        Assert.False(Shown("WinPanel"));
    }

    [Fact]
    public void HammerSpendsAFreeUseFirstThenCoins()
    {
        Start("board", "HammerGftCntr89567114=1", "s1e2l759=500");
        Assert.True(Shown("HammerFreeBox") && !Shown("HammerCoinBox"));
        Tap("HammerCard");
        Assert.True(Shown("HammerAlert"));
        Do("click " + Host.ClickPoint(Find("Leaf")));
        Assert.Equal("HammerShot", Trigger("HammerOBJ"));
        Assert.Equal("Slot3", Find("Leaf").transform.parent.name);
        Do("click " + Host.ClickPoint(Find("Leaf")));
        Assert.False(Shown("Pointer"));
        Do("wait 1");
        Assert.Equal("TrashParent", Find("Leaf").transform.parent.name);
        Assert.True(Find("Slot3").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("HammerGftCntr89567114", 1));
        Assert.True(!Shown("HammerFreeBox") && Shown("HammerCoinBox"));
        Assert.Equal(500, PlayerPrefs.GetInt("s1e2l759"));
        // A move made before the struck top card leaves must not make it pickable.
        Do("click " + Host.ClickPoint(Find("HammerCard")), "click " + Host.ClickPoint(Find("Rock")), "click " + Host.ClickPoint(Find("Moon")),
            "click " + Host.ClickPoint(Find("Slot3")), "click " + Host.ClickPoint(Find("Rock")));
        Assert.False(Shown("Pointer"));
        Do("wait 1");
        Assert.Equal("TrashParent", Find("Rock").transform.parent.name);
        Assert.Equal(200, PlayerPrefs.GetInt("s1e2l759"));
        Assert.Equal("200", Text("CoinTXT"));
    }

    [Fact]
    public void HammerRefusesAnAnswerCardAndWithoutCoinsOpensTheShop()
    {
        Start("board", "s1e2l759=300");
        Tap("HammerCard", "Sun");
        Assert.Equal("Slot1", Find("Sun").transform.parent.name);
        Assert.Equal(Fa.faConvert("این مهره جواب هست! نمیشه نابودش کرد"), Text("SlotAlertTXT"));
        Start("board", "s1e2l759=299");
        Tap("HammerCard");
        Assert.False(Shown("HammerAlert"));
        Assert.True(Shown("CoinShop"));
    }

    [Fact]
    public void TutorialAdvancesHintByHintAsTheTapsCallIt()
    {
        Start("board");
        Assert.True(Shown("Hint1"));
        Do("button GManagerBoard GameDescGo");
        Assert.True(Shown("Hint2") && !Shown("Hint1"));
        Tap("Rock");
        Assert.True(Shown("Hint3"));
        Tap("Leaf");
        Assert.True(Shown("Hint4"));
        Tap("Moon");
        Assert.True(Shown("Hint5"));
        Tap("Sun", "Star");
        Assert.False(Shown("DialogDesc"));
        Assert.Equal(5, PlayerPrefs.GetInt("2Desc98467int00"));
    }

    [Fact]
    public void ChangeSlotCapasitySetsTheColumnsCapacity()
    {
        Start("board");
        Do("button Board ChangeSlotCapasity5");
        Tap("Rock", "Leaf", "Moon", "Rock");
        Assert.Equal("3/5", Text("Slot3CapacityTXT"));
        Tap("Star", "Moon");
        Assert.Equal("Slot3", Find("Star").transform.parent.name);
    }
}
