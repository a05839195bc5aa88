/*
 * Plays a level through the public flow: StartLevel writes a save with the given changes, boots
 * from it, presses Start and hands back the MainGameView. Cutting is simulated by calling
 * OnTriggerEnter on a fruit view by name and stepping a frame. Later checks read the resulting
 * score, sounds, saved user, win and fail screens, the drink skin and the dial pointer. Timed
 * effects are measured with Wait, which turns seconds into whole frames of PlayerLoop.FrameTime.
 */
using System;
using Spine;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests : GameTest
{
    private static MainGameView StartLevel(Action<UserInfo> change)
    {
        RunFromSave(change);
        Click<MainMenuView>("ClickStart");
        // One more frame runs beyond Click's own step before the game view is fetched.
        Frames(1);
        return Find<MainGameView>();
    }

    private static void Cut(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each pass cuts whichever FruitDataView FindObjectOfType returns; the frame step
            // destroys that fruit, so the next pass reaches another.
            PlayerLoop.Call(Object.FindObjectOfType(typeof(FruitDataView)), "OnTriggerEnter");
            PlayerLoop.Step();
        }
    }

    [Fact]
    public void TutorialPausesTheFirstGameUntilDone()
    {
        // GuidStap 0 means the tutorial is not done: the first level opens at time scale 0 with
        // the first guide page shown.
        GuidView guid = StartLevel(u => u.GuidStap = 0).m_GuidView;
        Assert.Equal(0, Time.timeScale);
        Assert.True(guid.gameObject.activeSelf && guid.m_guidBg[0].gameObject.activeSelf);
        // Each clickDone hides page step-1 and shows page step; the third click, on page 2, closes
        // the guide, stores GuidStap 1 and restores time scale 1.
        for (int step = 1; step < 3; step++)
        {
            Click<GuidView>("clickDone");
            Assert.False(guid.m_guidBg[step - 1].gameObject.activeSelf);
            Assert.True(guid.m_guidBg[step].gameObject.activeSelf);
        }
        Click<GuidView>("clickDone");
        Assert.False(guid.gameObject.activeSelf);
        Assert.Equal(1, Game.m_UserInfo.GuidStap);
        Assert.Equal(1, Time.timeScale);

        // With RunFromSave's default GuidStap of 1 the guide stays hidden and time runs.
        Assert.False(StartLevel(u => { }).m_GuidView.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FruitGroupTurnsWithSevenFruits()
    {
        StartLevel(u => { });
        FruitGroupMain main = Find<FruitGroupMain>();
        float angle = main.transform.localEulerAngles.z;
        // Five frames must change the z angle, so the group turns by itself; a fresh level
        // attaches Ani_Rotate_fg1.
        Frames(5);
        Assert.NotEqual(angle, main.transform.localEulerAngles.z);
        Assert.NotNull(main.GetComponent<Ani_Rotate_fg1>());
        for (int i = 0; i < 7; i++)
        {
            // Slot i holds fruit index i+1 scaled by FruitScale[i]; for example, slot 0 holds
            // fruit 1 at FruitScale[0].
            Transform fruit = main.transform.GetChild(i).GetChild(0);
            Assert.Equal(i + 1, fruit.GetComponent<FruitDataView>().m_ind);
            Assert.Equal(FruitGroup.FruitScale[i], fruit.localScale.x);
        }
    }

    [Fact]
    public void RotateIndChoosesTheTurn()
    {
        NewRun();
        // Built outside the level so only m_rotateInd differs: 5 attaches Ani_Rotate_fg5 and
        // turns, while 6 leaves the angle at 0 over five frames.
        FruitGroupMain turning = new GameObject("turning").AddComponent<FruitGroupMain>();
        turning.m_rotateInd = 5;
        FruitGroupMain still = new GameObject("still").AddComponent<FruitGroupMain>();
        still.m_rotateInd = 6;
        Frames(5);
        Assert.NotNull(turning.GetComponent<Ani_Rotate_fg5>());
        Assert.NotEqual(0, turning.transform.localEulerAngles.z);
        Assert.Equal(0, still.transform.localEulerAngles.z);
    }

    [Fact]
    public void CuttingAFruitScoresOnce()
    {
        MainGameView view = StartLevel(u => u.BestScore = 3);
        FruitDataView fruit = Find<FruitDataView>();
        // Two trigger calls before one frame must score only 1, and BestScore 3 stays because 1 is
        // lower.
        PlayerLoop.Call(fruit, "OnTriggerEnter");
        PlayerLoop.Call(fruit, "OnTriggerEnter");
        PlayerLoop.Step();
        Assert.Equal("ev_hit_apple", LastSound());
        Assert.Equal(1, Game.m_scoreNum);
        Assert.Equal(3, Game.m_UserInfo.BestScore);
        // After the frame the fruit is destroyed and one child is added under m_WeasponBg.
        Assert.True(fruit == null);
        Assert.Equal(1, view.m_WeasponBg.childCount);
        // The +1 popup rises 40 to 50 units and fades to alpha at most 0.2 within about 1.1 s,
        // then is gone by 1.3 s.
        ScoreShowView popup = Find<ScoreShowView>();
        float y = popup.transform.localPosition.y;
        Assert.Equal("+1", popup.m_Txt.text);
        Wait(1.1f);
        Assert.InRange(popup.transform.localPosition.y - y, 40, 50);
        Assert.InRange(popup.m_Txt.color.a, 0, 0.2f);
        Wait(0.2f);
        Assert.True(popup == null);
    }

    [Fact]
    public void SeventhCutClearsTheLevel()
    {
        // Level 4 with one gift owned (index 2) and best score 3: six cuts leave the win screen
        // hidden, and the seventh clears the level.
        MainGameView view = StartLevel(u => { u.Lv = 4; u.GiftNum = 1; u.GiftInd.Add(2); u.BestScore = 3; });
        WinView win = view.m_WinView;
        Cut(6);
        Assert.False(win.gameObject.activeSelf);
        Assert.Equal(6, view.m_WeasponBg.childCount);
        Cut(1);
        UserInfo user = Game.m_UserInfo;
        Assert.Equal("ev_hit_watermelon", LastSound());
        // The clear raises Lv to 5, GiftNum to 2 and BestScore to the run's 7 cuts, appends a gift
        // index from 1 to 4, and refreshes the HUD texts.
        Assert.Equal(new[] { 5, 2, 7 }, new[] { user.Lv, user.GiftNum, user.BestScore });
        Assert.InRange(user.GiftInd[1], 1, 4);
        Assert.Equal(new[] { "等级:5", "2/4" }, new[] { Find<LvView>().m_Txt.text, Find<GiftView>().m_Txt.text });
        Assert.True(win.gameObject.activeSelf);
        // The win screen fills its texts one frame later: the cleared level's number, and a gift
        // sprite named 10000 plus the new index, so index 3 gives 10003.
        Frames(1);
        Assert.Equal("第4关完成！", win.m_LvTxt.text);
        Assert.Equal((10000 + user.GiftInd[1]).ToString(), win.m_giftObj2.sprite.name);
        // Below four gifts the screen offers Next with the first gift panel, and the second panel
        // appears by 0.5 s.
        Assert.True(win.m_giftBg1.activeSelf && win.m_nextBtn.gameObject.activeSelf);
        Assert.False(win.m_giftBg2.activeSelf || win.m_getGiftBtn.gameObject.activeSelf);
        Wait(0.5f);
        Assert.True(win.m_giftBg2.activeSelf);

        // A fresh run shows the new level and gift count were saved.
        NewRun();
        Assert.Equal(new[] { 5, 2 }, new[] { Game.m_UserInfo.Lv, Game.m_UserInfo.GiftNum });
    }

    [Fact]
    public void FourGiftsOfferTheClaim()
    {
        // With four gifts already owned, a clear adds none, so Count stays 4. The screen offers
        // the claim button and third panel instead, shows sprite 10004, and reveals the fourth
        // panel by 0.5 s.
        WinView win = StartLevel(u => { u.GiftNum = 4; u.GiftInd.AddRange(new[] { 1, 2, 3, 4 }); }).m_WinView;
        Cut(7);
        Frames(1);
        Assert.Equal(4, Game.m_UserInfo.GiftInd.Count);
        Assert.True(win.m_getGiftBtn.gameObject.activeSelf && win.m_giftBg3.activeSelf);
        Assert.False(win.m_nextBtn.gameObject.activeSelf || win.m_giftBg4.activeSelf);
        Assert.Equal("10004", win.m_giftObj4.sprite.name);
        Wait(0.5f);
        Assert.True(win.m_giftBg4.activeSelf);
    }

    [Fact]
    public void WinButtons()
    {
        MainGameView view = StartLevel(u => { });
        Cut(7);
        // ClickGetGift swaps the win screen for the dial; ClickNext builds a new MainGameView,
        // destroying the old one, resets m_isSave to false and m_bleed to 2, and keeps the score
        // at 7.
        Click<WinView>("ClickGetGift");
        Assert.False(view.m_WinView.gameObject.activeSelf);
        Assert.True(view.m_DialView.gameObject.activeSelf);
        Game.m_isSave = true;
        Game.m_bleed = 0;
        Click<WinView>("ClickNext");
        Assert.True(view == null);
        Assert.NotNull(Find<MainGameView>());
        Assert.Equal(7, Game.m_scoreNum);
        Assert.False(Game.m_isSave);
        Assert.Equal(2, Game.m_bleed);
        Click<WinView>("ClickBack");
        Assert.NotNull(Find<MainMenuView>());
    }

    [Fact]
    public void FailScreen()
    {
        // ShowView fills the score, best score and level texts and offers Save and Skip; m_saveEf
        // drains from 1 to 0 over about 5 s, halfway at 2.5 s, then Restart replaces them.
        FaileView fail = StartLevel(u => { u.BestScore = 9; u.Lv = 3; }).m_FaileView;
        Game.m_scoreNum = 4;
        Click<FaileView>("ShowView");
        Assert.Equal(new[] { "4", "历史最高分数： 9", "等级 3" }, new[] { fail.m_corsNum.text, fail.m_corsMaxNum.text, fail.m_Lv.text });
        Assert.True(fail.m_SaveBtn.gameObject.activeSelf && fail.m_SkipBtn.gameObject.activeSelf);
        Assert.False(fail.m_restartBtn.gameObject.activeSelf);
        Wait(2.5f);
        Assert.InRange(fail.m_saveEf.fillAmount, 0.4f, 0.6f);
        Wait(2.5f);
        Assert.Equal(0, fail.m_saveEf.fillAmount);
        Assert.False(fail.m_SaveBtn.gameObject.activeSelf || fail.m_SkipBtn.gameObject.activeSelf);
        Assert.True(fail.m_restartBtn.gameObject.activeSelf);

        Click<FaileView>("ShowView");
        // Skip ends the offer at once.
        Click<FaileView>("ClickSkip");
        Assert.False(fail.m_SaveBtn.gameObject.activeSelf || fail.m_SkipBtn.gameObject.activeSelf);
        Assert.True(fail.m_restartBtn.gameObject.activeSelf);

        // The view is shown again and time paused first, so the save click can be seen to hide it
        // and restore time scale 1; a later ShowView no longer offers Save.
        fail.gameObject.SetActive(true);
        Time.timeScale = 0;
        Click<FaileView>("ClickSaveGame");
        Assert.True(Game.m_isSave);
        Assert.False(fail.gameObject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Click<FaileView>("ShowView");
        Assert.False(fail.m_SaveBtn.gameObject.activeSelf || fail.m_SkipBtn.gameObject.activeSelf);
        Assert.True(fail.m_restartBtn.gameObject.activeSelf);

        // Restart rebuilds the game view, destroying this fail view and zeroing the score; Home on
        // the new view opens the menu.
        Click<FaileView>("ClickRestart");
        Assert.True(fail == null);
        Assert.Equal(0, Game.m_scoreNum);
        Click<FaileView>("ClickHome");
        Assert.NotNull(Find<MainMenuView>());
    }

    [Fact]
    public void DrinkWearsItsTexture()
    {
        MainGameView view = StartLevel(u => { });
        DrinkView drink = Find<DrinkView>();
        // Within one frame of the dial showing, drink index 3 puts region attachment 10003, width
        // 64, in slot 10001.
        drink.m_drinkInd = 3;
        view.m_DialView.gameObject.SetActive(true);
        Frames(1);
        RegionAttachment attachment = (RegionAttachment)drink.m_SkeletonAnimation.skeleton.FindSlot("10001").Attachment;
        Assert.Equal("10003", attachment.Name);
        Assert.Equal(64, attachment.Width);
    }

    [Fact]
    public void PointerTiltsWhenHit()
    {
        StartLevel(u => { }).m_DialView.gameObject.SetActive(true);
        ZhizhenView pointer = Find<ZhizhenView>();
        // A hit tilts the pointer to -10 degrees within 0.1 s and back to 0 by 0.2 s.
        PlayerLoop.Call(pointer, "OnTriggerEnter");
        Wait(0.1f);
        Assert.Equal(-10, pointer.transform.localEulerAngles.z, 0);
        Wait(0.1f);
        Assert.Equal(0, pointer.transform.localEulerAngles.z, 0);
    }
}
