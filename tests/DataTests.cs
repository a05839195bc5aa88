/*
 * Checks the game's data services: saving and reloading the user record, the config tables read
 * from text files, the asset list, the event hub, ad callbacks, effect sounds and timed tasks.
 * Tests that need a booted game call NewRun first, so singletons start fresh and saves land in the
 * per-test folder GameTest sets up; the others build their object directly.
 */
using System;
using System.IO;
using Engine;
using UnityEngine;
using Util;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void SaveRoundTripAndEmptyStore()
    {
        NewRun();
        // The first run has no save, so ReadData reports false; a store holding only "{}" also
        // reads as false, yet getUserInfo still gives a default user at level 1 with sound on.
        Assert.False(Singleton<SaveDataManager>.Instance.ReadData());
        LocalDataManager.Instance.setStringValue(LocalDataDefine.LOCAL_KEY_USER_SAVEDATA, "{}");
        Assert.False(Singleton<SaveDataManager>.Instance.ReadData());
        UserInfo info = Singleton<SaveDataManager>.Instance.getUserInfo();
        Assert.True(info.Lv == 1 && info.SoundState);
        info.Gold = 12;
        info.GiftInd.Add(3);
        info.SoundState = false;
        // The second NewRun clears every instance, so ReadData must restore the gold, gift list
        // and sound flag from the store, not from memory.
        Singleton<SaveDataManager>.Instance.SaveData();

        NewRun();
        Assert.True(Singleton<SaveDataManager>.Instance.ReadData());
        UserInfo read = Singleton<SaveDataManager>.Instance.getUserInfo();
        Assert.Equal(12, read.Gold);
        Assert.Equal(new[] { 3 }, read.GiftInd);
        Assert.False(read.SoundState);
    }

    [Fact]
    public void TablesLoadIntoTheirRows()
    {
        // A manager built outside a run has loaded no tables, so even a known name gives null.
        Assert.Null(new ConfigDataManager().getJsonFile("Craft"));
        NewRun();
        ConfigDataManager config = Singleton<ConfigDataManager>.Instance;
        // getJsonFile gives back a name that LoadJson resolves to a file under Resources/FileData,
        // as the Empty case below shows; an unknown name such as Stats gives null.
        Assert.Null(config.getJsonFile("Stats"));
        Assert.Equal("QuestArea", config.getJsonFile("QuestArea"));
        // LoadJson returns the file's rows in order; row 0 of Craft has Zoom 1.5, which also
        // closes its ToString.
        CraftDataDefine craft = config.LoadJson<CraftDataDefine>(config.getJsonFile("Craft"))[0];
        Assert.Equal(1.5, craft.Zoom);
        Assert.EndsWith("Offsets: 0,0,Zoom: 1.5", craft.ToString());
        Assert.StartsWith("ID: 2,Item_ID: 2002, Materials: Clay", config.LoadJson<MaterialsDataDefine>(config.getJsonFile("Materials"))[1].ToString());
        Assert.Equal("Any fruit left?", config.LoadJson<AdventurersTalks>(config.getJsonFile("AdventurersTalks"))[1].Talks);
        Assert.EndsWith("AreaName: Orchard,AreaDescription: Rows of apple trees", config.LoadJson<QuestAreaDefine>(config.getJsonFile("QuestArea"))[0].ToString());
        // A zero-length file yields null rather than an empty list; the file is written beside the
        // test binaries and removed afterwards.
        string empty = Path.Combine(AppContext.BaseDirectory, "Resources", "FileData", "Empty.txt");
        File.WriteAllText(empty, "");
        Assert.Null(config.LoadJson<QuestAreaDefine>("Empty"));
        File.Delete(empty);
    }

    [Fact]
    public void AssetListCompletesTheLoad()
    {
        LoadResManager loader = new LoadResManager();
        loader.LoadRes();
        // Completion is visible as soon as LoadRes returns, with no frames stepped.
        Assert.True(loader.m_bComplete);
        Assert.Contains("Prefab/FruitData/f7", AssetLoadManager.Instance.m_assetList);
    }

    [Fact]
    public void EventsReachEveryListenerUntilDetached()
    {
        // Each listener adds a different multiple of the payload, so 11 proves both ran exactly
        // once: 1 from the first plus 10 from the second.
        int calls = 0;
        Action<object> first = data => calls += (int)data;
        Action<object> second = data => calls += 10 * (int)data;
        EventsMgr.Instance.AttachEvent("Test_Event", first);
        EventsMgr.Instance.AttachEvent("Test_Event", second);
        EventsMgr.Instance.DispatchEvent("Test_Event", 1);
        Assert.Equal(11, calls);
        EventsMgr.Instance.DetachEvent("Test_Event", first);
        EventsMgr.Instance.DetachEvent("Test_Event", second);
        // With both listeners detached, a second dispatch must leave the total at 11.
        EventsMgr.Instance.DispatchEvent("Test_Event", 1);
        Assert.Equal(11, calls);
    }

    [Fact]
    public void AdAnswersComeBackThroughAndroidHelper()
    {
        NewRun();
        string result = null;
        // In this run ShowAd calls the fail action straight away; later AndroidHelper callbacks
        // still reach the same pair: complete gives success, skip gives fail.
        ControlsBase<AdControl>.Instance.ShowAd("1", () => result = "success", () => result = "fail");
        Assert.Equal("fail", result);
        AndroidHelper.Instance.AdCompleteCallback();
        Assert.Equal("success", result);
        AndroidHelper.Instance.AdSkipCallback();
        Assert.Equal("fail", result);
    }

    [Fact]
    public void SoundPlaysUnlessStopped()
    {
        NewRun();
        AudioManager.PlayEffectAudio("ev_hit_kiwi");
        Assert.Equal("ev_hit_kiwi", LastSound());
        // With m_isStop set, PlayEffectAudio plays nothing, so the kiwi hit stays the last clip on
        // the scene's first AudioSource.
        AudioManager.m_isStop = true;
        AudioManager.PlayEffectAudio("ev_hit_lemon");
        Assert.Equal("ev_hit_kiwi", LastSound());
    }

    [Fact]
    public void TimeTaskRunsItsAction()
    {
        bool ran = false;
        TimeTask task = new TimeTask();
        task.Action = () => ran = true;
        // DoAction runs the assigned Action at once, with no frames stepped.
        task.DoAction();
        Assert.True(ran);
    }
}
