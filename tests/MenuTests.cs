/*
 * Drives the main menu from a save: HUD texts and the background chosen by saved values, pausing
 * tied to the menu's visibility, the settings sound switch, Escape handling and the exit dialog,
 * starting a game by button or pointer press, and HUD views refreshed by named events. Each test
 * calls RunFromSave first, so the menu is reached by booting from a written save with the tutorial
 * done.
 */
using Engine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchOpensMenuWithSavedUser()
    {
        // UiBgInd 1 shows the sprite named background, and WeapsonInd 2 shows the prefab Weapon_3;
        // gift texts read GiftNum over 4.
        RunFromSave(u => { u.Gold = 5; u.Diamond = 6; u.Lv = 3; u.GiftNum = 2; u.UiBgInd = 1; u.WeapsonInd = 2; });
        MainMenuView menu = Find<MainMenuView>();
        Assert.Equal("2/4", menu.m_Gift.text);
        Assert.Equal("background", menu.m_GgImage.sprite.name);
        Assert.Equal(new[] { "5", "6", "2/4", "等级:3" }, new[] { Find<CoinView>().m_Txt.text, Find<DiamondView>().m_Txt.text, Find<GiftView>().m_Txt.text, Find<LvView>().m_Txt.text });
        Assert.False(menu.m_sysView.gameObject.activeSelf || menu.m_shopView.gameObject.activeSelf || menu.m_pauseView.gameObject.activeSelf);
        // The weapon appears only after Main_Menu_Reflush and a frame, leaving exactly one child.
        EventsMgr.Instance.DispatchEvent("Main_Menu_Reflush", null);
        Frames(1);
        Assert.Equal(1, menu.m_WeasponBg.childCount);
        Assert.Equal("Weapon_3(Clone)", menu.m_WeasponBg.GetChild(0).name);
    }

    [Fact]
    public void MenuResumesWhenShownAndPausesWhenHidden()
    {
        RunFromSave(u => { });
        GameObject menu = Find<MainMenuView>().gameObject;
        // Hiding the menu sets time scale 0 and showing it sets 1, with no frame stepped.
        menu.SetActive(false);
        Assert.Equal(0, Time.timeScale);
        menu.SetActive(true);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackgroundToggles()
    {
        RunFromSave(u => { });
        // The default UiBgInd 0 shows background_1; each ClickBgCg flips the index between 0 and
        // 1, and the sprite with it.
        Image background = Find<MainMenuView>().m_GgImage;
        Assert.Equal("background_1", background.sprite.name);
        Click<MainMenuView>("ClickBgCg");
        Assert.Equal("background", background.sprite.name);
        Assert.Equal(1, Game.m_UserInfo.UiBgInd);
        Click<MainMenuView>("ClickBgCg");
        Assert.Equal("background_1", background.sprite.name);
        Assert.Equal(0, Game.m_UserInfo.UiBgInd);
    }

    [Fact]
    public void SettingsSwitchTheSound()
    {
        RunFromSave(u => { });
        Click<MainMenuView>("ClickSys");
        Frames(2);
        SysView sys = Find<SysView>();
        // With sound on, the panel reads 开, left-aligned, with the logo at x 35; ClickSound slides
        // the logo past the middle by 0.1 s and to x -35 by 0.3 s, shows 关 right-aligned and turns
        // SoundState off.
        Assert.Equal(new object[] { "开", TextAnchor.MiddleLeft, 35f }, new object[] { sys.m_SoundTxt.text, sys.m_SoundTxt.alignment, sys.m_SoundLogo.localPosition.x });
        Click<SysView>("ClickSound");
        Wait(0.1f);
        Assert.InRange(sys.m_SoundLogo.localPosition.x, -30, 30);
        Wait(0.2f);
        Assert.Equal(new object[] { "关", TextAnchor.MiddleRight, -35f }, new object[] { sys.m_SoundTxt.text, sys.m_SoundTxt.alignment, sys.m_SoundLogo.localPosition.x });
        Assert.False(Game.m_UserInfo.SoundState);
        // Clearing lastPlayed shows the Back click plays nothing while sound is off; once sound is
        // on again, Back plays button_click.
        Find<AudioSource>().lastPlayed = null;
        Click<SysView>("ClickBack");
        Assert.False(sys.gameObject.activeSelf);
        Assert.Null(LastSound());
        Click<SysView>("ClickSound");
        Click<SysView>("ClickBack");
        Assert.Equal("button_click", LastSound());

        // A save with sound off sets AudioManager.m_isStop at launch and opens the panel already
        // in the off layout.
        RunFromSave(u => u.SoundState = false);
        Assert.True(AudioManager.m_isStop);
        Click<MainMenuView>("ClickSys");
        Frames(2);
        sys = Find<SysView>();
        Assert.Equal(new object[] { "关", TextAnchor.MiddleRight, -35f }, new object[] { sys.m_SoundTxt.text, sys.m_SoundTxt.alignment, sys.m_SoundLogo.localPosition.x });
    }

    [Fact]
    public void EscapeClosesPanelsThenAsksToExit()
    {
        RunFromSave(u => { });
        MainMenuView menu = Find<MainMenuView>();
        // Escape closes settings before the shop even though the shop opened later, then the shop,
        // and shows the exit dialog only once neither is open.
        Click<MainMenuView>("ClickSys");
        Click<MainMenuView>("ClickCus");
        Assert.True(menu.m_shopView.gameObject.activeSelf);
        PlayerLoop.PressKey(KeyCode.Escape);
        Assert.False(menu.m_sysView.gameObject.activeSelf);
        Assert.True(menu.m_shopView.gameObject.activeSelf);
        PlayerLoop.PressKey(KeyCode.Escape);
        Assert.False(menu.m_shopView.gameObject.activeSelf);
        Assert.False(menu.m_pauseView.gameObject.activeSelf);
        PlayerLoop.PressKey(KeyCode.Escape);
        Assert.True(menu.m_pauseView.gameObject.activeSelf);
    }

    [Fact]
    public void ExitDialogAnswers()
    {
        RunFromSave(u => { });
        PlayerLoop.PressKey(KeyCode.Escape);
        // ClickNo hides the dialog; ClickYes with m_ind as Escape left it requests quit, while
        // m_ind 0 reloads the menu and destroys the old view.
        Click<PauseView>("ClickNo");
        Assert.False(Find<PauseView>().gameObject.activeSelf);
        Click<PauseView>("ClickYes");
        Assert.True(PlayerLoop.QuitRequested);
        MainMenuView menu = Find<MainMenuView>();
        Find<PauseView>().m_ind = 0;
        Click<PauseView>("ClickYes");
        Assert.True(menu == null);
        Assert.NotNull(Find<MainMenuView>());
    }

    [Fact]
    public void StartAndPointerPressOpenTheGame()
    {
        foreach (string method in new[] { "ClickStart", "OnPointerDown" })
        {
            // The save is rebuilt for each method, so both start from the menu: each must play
            // button_click, reset the score to 0 and m_bleed to 2, and open the game view.
            RunFromSave(u => { });
            Game.m_scoreNum = 5;
            Game.m_bleed = 0;
            Click<MainMenuView>(method);
            Assert.Equal("button_click", LastSound());
            Assert.Equal(0, Game.m_scoreNum);
            Assert.Equal(2, Game.m_bleed);
            Assert.NotNull(Find<MainGameView>());
        }
    }

    [Fact]
    public void HudViewsFollowTheirEventsUntilDestroyed()
    {
        RunFromSave(u => { });
        Text coin = Find<CoinView>().m_Txt;
        Game.m_UserInfo.Gold = 9;
        Game.m_UserInfo.Diamond = 8;
        Game.m_UserInfo.GiftNum = 3;
        Game.m_UserInfo.Lv = 4;
        foreach (string name in new[] { "Coin_Reflush", "Diamond_Reflush", "Gift_Reflush", "Lv_Reflush" })
        {
            // Each event refreshes one HUD text from the current user, and gifts show as count
            // over 4.
            EventsMgr.Instance.DispatchEvent(name, null);
        }
        Assert.Equal(new[] { "9", "8", "3/4", "等级:4" }, new[] { coin.text, Find<DiamondView>().m_Txt.text, Find<GiftView>().m_Txt.text, Find<LvView>().m_Txt.text });
        // Once the game opens, Coin_Reflush no longer updates the menu's coin text, which keeps 9.
        Click<MainMenuView>("ClickStart");
        Game.m_UserInfo.Gold = 10;
        EventsMgr.Instance.DispatchEvent("Coin_Reflush", null);
        Assert.Equal("9", coin.text);
    }
}
