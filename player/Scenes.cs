/*
 * Builds each scene's object tree in code. Register gives PlayerLoop one builder per scene name,
 * and each builder creates GameObjects through Make, adds their scripts and wires the scripts'
 * public fields. Fields are set by direct assignment, or by reflection through Set when the field
 * name is computed. Panels the game opens later start inactive, so their scripts exist and are
 * referenced but are not yet running. MakeHud gives each value view its own Text object, named
 * after the view type.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built as the Unity editor would have laid them out: the objects, their
/// components and the references between them.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names are the strings Program boots and GameLaunch and GameManager pass to
        // SceneManager.LoadSceneAsync.
        PlayerLoop.RegisterScene("Launch", BuildLaunch);
        PlayerLoop.RegisterScene("MainMenu", BuildMainMenu);
        PlayerLoop.RegisterScene("MainGame", BuildMainGame);
    }

    private static void BuildLaunch()
    {
        // Launch holds a single object, whose GameLaunch script starts the services and then moves
        // on to MainMenu.
        Make("GameLaunch", null).AddComponent<GameLaunch>();
    }

    private static void BuildMainMenu()
    {
        GameObject root = Make("MainMenu", null);
        MainMenuView menu = root.AddComponent<MainMenuView>();
        menu.m_GgImage = root.AddComponent<Image>();
        menu.m_Gift = MakeText("GiftNum", root.transform);
        menu.m_WeasponBg = Make("WeasponBg", root.transform).transform;
        // The system panel starts inactive. Its SysView gets its own transform plus the sound logo
        // and label inside it.
        menu.m_sysView = Make("SysView", root.transform, false).transform;
        SysView sys = menu.m_sysView.gameObject.AddComponent<SysView>();
        sys.m_sysView = menu.m_sysView;
        sys.m_SoundLogo = Make("SoundLogo", menu.m_sysView).transform;
        sys.m_SoundTxt = MakeText("SoundTxt", menu.m_sysView);
        menu.m_shopView = Make("ShopView", root.transform, false).transform;
        menu.m_pauseView = Make("PauseView", root.transform, false).transform;
        PauseView pause = menu.m_pauseView.gameObject.AddComponent<PauseView>();
        pause.m_pauseView = menu.m_pauseView;
        pause.m_ind = 1;
        MakeHud(root.transform, typeof(CoinView), typeof(DiamondView), typeof(GiftView), typeof(LvView));
    }

    private static void BuildMainGame()
    {
        Make("Main Camera", null).AddComponent<Camera>();
        GameObject root = Make("MainGame", null);
        MainGameView view = root.AddComponent<MainGameView>();
        view.m_WeasponBg = Make("WeasponBg", root.transform).transform;
        GameObject groupMain = Make("FruitGroupMain", root.transform);
        FruitGroupMain main = groupMain.AddComponent<FruitGroupMain>();
        for (int i = 1; i <= main.m_fruitMax; i++)
        {
            GameObject obj = Make("FruitGroup" + i, groupMain.transform);
            // The m_fruitMax slots are spread evenly on a circle of radius 200 around the group.
            // With m_fruitMax 4, slot 1 sits at 90 degrees, about (0, 200), and slot 4 at 360
            // degrees, about (200, 0).
            double angle = i * 2 * Math.PI / main.m_fruitMax;
            obj.transform.localPosition = new Vector3((float)(200 * Math.Cos(angle)), (float)(200 * Math.Sin(angle)), 0);
            FruitGroup group = obj.AddComponent<FruitGroup>();
            group.m_FruitGroupMain = main;
            group.m_fruitInd = i;
        }
        MakeHud(root.transform, typeof(GiftView), typeof(LvView));

        // The four gift slots fill fields named by number, m_giftBg1 to m_giftBg4 and m_giftObj1
        // to m_giftObj4, so Set reaches them by name. Each slot's background starts hidden, while
        // its Image child is active under it.
        view.m_WinView = Make("WinView", root.transform, false).AddComponent<WinView>();
        for (int i = 1; i <= 4; i++)
        {
            GameObject bg = Make("GiftBg" + i, view.m_WinView.transform, false);
            Set(view.m_WinView, "m_giftBg" + i, bg);
            Set(view.m_WinView, "m_giftObj" + i, Make("GiftObj" + i, bg.transform).AddComponent<Image>());
        }
        view.m_WinView.m_LvTxt = MakeText("LvTxt", view.m_WinView.transform);
        view.m_WinView.m_giftTxt = MakeText("GiftTxt", view.m_WinView.transform);
        view.m_WinView.m_nextBtn = Make("NextBtn", view.m_WinView.transform).AddComponent<Button>();
        view.m_WinView.m_getGiftBtn = Make("GetGiftBtn", view.m_WinView.transform).AddComponent<Button>();

        view.m_FaileView = Make("FaileView", root.transform, false).AddComponent<FaileView>();
        // Each object is named after its field without the "m_" prefix, so m_corsNum gets a Text
        // on an object named "corsNum".
        foreach (string name in new string[] { "m_corsNum", "m_corsMaxNum", "m_Lv" })
        {
            Set(view.m_FaileView, name, MakeText(name.Substring(2), view.m_FaileView.transform));
        }
        // These fields receive the objects' Transforms, and every such object starts inactive.
        foreach (string name in new string[] { "m_lookDiamondBtn", "m_shareBtn", "m_TopBtn", "m_SaveBtn", "m_SkipBtn", "m_restartBtn" })
        {
            Set(view.m_FaileView, name, Make(name.Substring(2), view.m_FaileView.transform, false).transform);
        }
        view.m_FaileView.m_saveEf = Make("SaveEf", view.m_FaileView.transform).AddComponent<Image>();

        view.m_GuidView = Make("GuidView", root.transform, false).AddComponent<GuidView>();
        // The array is sized from the GuidView's own m_guidMax. Index i becomes the inactive
        // object GuidStep(i + 1).
        view.m_GuidView.m_guidBg = new Transform[view.m_GuidView.m_guidMax];
        for (int i = 0; i < view.m_GuidView.m_guidMax; i++)
        {
            view.m_GuidView.m_guidBg[i] = Make("GuidStep" + (i + 1), view.m_GuidView.transform, false).transform;
        }

        view.m_DialView = Make("DialView", root.transform, false).transform;
        Make("Zhizhen", view.m_DialView).AddComponent<ZhizhenView>();
        GameObject drink = Make("Drink", view.m_DialView);
        // The DrinkView is handed the SkeletonAnimation on its own object.
        drink.AddComponent<DrinkView>().m_SkeletonAnimation = drink.AddComponent<SkeletonAnimation>();
    }

    private static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject obj = new GameObject(name);
        // A null parent leaves the object at the scene root, which is how the builders make root
        // objects.
        obj.transform.SetParent(parent);
        // An inactive object keeps its whole subtree out of play, even though the children still
        // report activeSelf as true.
        obj.SetActive(active);
        return obj;
    }

    private static Text MakeText(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    // The views that show one value each in their own Text.
    private static void MakeHud(Transform parent, params Type[] views)
    {
        foreach (Type type in views)
        {
            Text text = MakeText(type.Name, parent);
            // AddComponent(type) returns a plain Component, so m_Txt is set by reflection. Each
            // listed type needs a public field of that name, or GetField returns null and the call
            // throws.
            Set(text.gameObject.AddComponent(type), "m_Txt", text);
        }
    }

    private static void Set(object target, string field, object value)
    {
        // SetValue throws if the value's type does not fit the field.
        target.GetType().GetField(field).SetValue(target, value);
    }
}
