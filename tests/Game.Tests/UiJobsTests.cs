/*
 * Drives the booted scene's UI windows, adapters, effects and small helper classes through their
 * C# and Lua entry points, then steps frames with UnityHost so that Awake, Update, coroutines and
 * timers run before each assertion. The constructor and Dispose bracket every test: the old data
 * path and screen size are captured first, the scene is booted on a new temporary directory, and
 * afterwards the host is reset, both values are restored and the directory is deleted. The helpers
 * Child, Adapter, Shown and Render build objects under GUIRoot, report which grid children are
 * active, and call OnRenderImage by reflection as a camera render would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FendaFen;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Xunit;
using static TestHost;

/// <summary>
/// Panels, the loading and tip windows, UI helpers, the view switch, the word filter, the
/// post effects, the version file and the small classes nothing else in the game reaches.
/// Each test boots the scene in a fresh persistentDataPath.
/// </summary>
public class UiJobsTests : IDisposable
{
    /// <summary>
    /// Field initialisers run before the constructor body, so these hold the path and screen size
    /// from before Boot and SetResolution change them, which is what Dispose puts back.
    /// </summary>
    private readonly string m_OldDir = UnityHost.PersistentDataPath;
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "uijobs-" + Guid.NewGuid().ToString("N"));
    private readonly int m_ScreenWidth = Screen.width;
    private readonly int m_ScreenHeight = Screen.height;

    public UiJobsTests()
    {
        // The directory must exist before Boot, because the game writes files such as Version.txt
        // into it while the scene is built.
        Directory.CreateDirectory(m_Dir);
        // The setup lambda runs inside Boot after the reset and before BuildScene, so the new
        // scene reads and writes under m_Dir from its first frame.
        Boot(Program.DefaultWebUrl, () => UnityHost.PersistentDataPath = m_Dir);
    }

    public void Dispose()
    {
        // The scene is torn down before the path is restored, so nothing still running writes into
        // the old directory; the recursive delete then removes whatever the game wrote into this
        // one.
        UnityHost.Reset();
        UnityHost.PersistentDataPath = m_OldDir;
        Screen.SetResolution(m_ScreenWidth, m_ScreenHeight, false);
        Directory.Delete(m_Dir, true);
    }

    static Transform GuiRoot
    {
        get { return GameObject.Find("GUIRoot").transform; }
    }

    /// <summary>
    /// Assigning transform.parent keeps the world transform, so under a scaled UI root the local
    /// scale would not be one; it is set back to one so sizes and positions read in parent units.
    /// </summary>
    static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        return go;
    }

    [Fact]
    public void PanelManagerOpensWindowsAndPrefabsUnderGUIRoot()
    {
        // The Lua table TestWin supplies the Awake that the window's LuaBehaviour calls with the
        // new object, so TestWin.go lets the test check that the Lua side received the same
        // GameObject.
        Lua("TestWin = { Awake = function(go) TestWin.go = go end }; P = CS.Panel(); P:ShowWin('TestWin')");
        GameObject win = GameObject.Find("GUIRoot/TestWin");
        Assert.NotNull(win.GetComponent<LuaBehaviour>());
        Assert.Same(win, Util.GetLuaFeild("TestWin", "go"));

        // ShowPrefab instantiates the prefab under the given parent, names it with the full
        // resource path, and passes the new object and the last argument (the TestWin table) to
        // the callback.
        Lua("P:ShowPrefab(TestWin.go, 'ItemRes/HpTitle', function(go, t) t.shown = go end, TestWin)");
        Assert.Same(win.transform.GetChild(0).gameObject, Util.GetLuaFeild("TestWin", "shown"));
        Assert.Equal("ItemRes/HpTitle", win.transform.GetChild(0).name);

        PanelManager panel = LuaHelper.GetPanelManager();
        // Unlike ShowPrefab, CreatePrefab names the instance after the last part of the path and
        // leaves it at the scene root.
        GameObject hero = panel.CreatePrefab("ItemRes/HpTitle");
        Assert.Equal("HpTitle", hero.name);
        Assert.Null(hero.transform.parent);
        Assert.Equal("eff_xcbc_04", panel.GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xcbc_04").name);
    }

    [Fact]
    public void LoadingBarAdvancesWhilePoolPreloadsThenCloses()
    {
        LoadingWin.Instance.StartLoading(3, true, true, "更新中");
        bool done = false;
        // The callback fires only after all three bundles are loaded, so done doubles as the
        // loop's exit condition.
        PoolManager.Instance.LoadBundleAsny(new[] { "ResExport/ItemRes/HpTitle", "ResExport/ItemRes/StateTitle", "ResExport/ItemRes/HpProgress" }, () => done = true);
        UIProgressBar bar = GameObject.Find("GUIRoot/UILoading/LoadResBarObj/Progress Bar").GetComponent<UIProgressBar>();
        // At most 60 frames, so a stalled load fails the assertion below rather than hanging the
        // run.
        for (int i = 0; i < 60 && !done; i++)
        {
            UnityHost.Step();
        }
        Assert.True(done);
        Assert.Equal(1f, bar.value);
        Assert.Equal("更新中4", GameObject.Find("GUIRoot/UILoading/LoadResBarObj/Label").GetComponent<UILabel>().text);

        // Closing hides the window at once; it stays in the hierarchy, inactive, until 301 further
        // frames have passed, after which Find returns null.
        LoadingWin.Instance.CloseLoading();
        Assert.False(GuiRoot.Find("UILoading").gameObject.activeSelf);
        UnityHost.Step(5 * 60 + 1);
        Assert.Null(GuiRoot.Find("UILoading"));
    }

    [Fact]
    public void TimedLoadingFromLuaFillsTheBarAndCloses()
    {
        Lua("Framework.Util.StartLoading(1)");
        UIProgressBar bar = GameObject.Find("GUIRoot/UILoading/LoadResBarObj/Progress Bar").GetComponent<UIProgressBar>();
        Assert.Equal(0f, bar.value);
        // 0.02 a step of 0.01 s, one step a frame.
        UnityHost.Step(25);
        // 25 frames at 0.02 each give 0.5; the range allows for one frame more or less.
        Assert.InRange(bar.value, 0.45f, 0.55f);
        // 55 frames in all is more than the 50 needed to reach 1, so the bar is full and the
        // window has hidden itself.
        UnityHost.Step(30);
        Assert.True(bar.value >= 1f);
        Assert.False(GuiRoot.Find("UILoading").gameObject.activeSelf);
    }

    [Fact]
    public void TipDialogButtonsCallTheirCallbacks()
    {
        List<string> calls = new List<string>();
        UIFirstTips.Instance.Show("first time?", () => calls.Add("ok"), () => calls.Add("cancel"));
        Assert.Equal("first time?", GameObject.Find("UIFirstTips(Clone)/bg/Tip").GetComponent<UILabel>().text);

        Assert.True(UICamera.Click(GameObject.Find("UIFirstTips(Clone)/BtnCancel")));
        // This Show passes no cancel callback, so the final click on BtnCancel adds nothing; the
        // list therefore shows each button calls only the callback of the latest Show.
        UIFirstTips.Instance.Show("again", () => calls.Add("ok2"));
        Assert.True(UICamera.Click(GameObject.Find("UIFirstTips(Clone)/BtnConfirm")));
        Assert.True(UICamera.Click(GameObject.Find("UIFirstTips(Clone)/BtnCancel")));
        Assert.Equal(new[] { "cancel", "ok2" }, calls);
    }

    /// <summary>
    /// An object under GUIRoot with the components and an adapter of that method, woken as a
    /// prefab is: the fields are set before Awake.
    /// </summary>
    static UIAdapter Adapter(string name, UIAdaptMethod method, Vector2 value, params Type[] components)
    {
        GameObject go = new GameObject(name);
        // An inactive object does not run Awake when components are added, so Method and
        // AdaptValue are in place before UIAdapter wakes on SetActive(true).
        go.SetActive(false);
        go.transform.parent = GuiRoot;
        go.transform.localScale = Vector3.one;
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        UIAdapter adapter = go.AddComponent<UIAdapter>();
        adapter.Method = (int)method;
        adapter.AdaptValue = value;
        return adapter;
    }

    [Fact]
    public void UIAdapterFitsAWidgetOnAWideAndOnATallScreen()
    {
        // Two portrait screens: 1536x2048 with a width-to-height ratio of 0.75, and 1080x2340, a
        // much taller one.
        foreach (int[] size in new[] { new[] { 1536, 2048 }, new[] { 1080, 2340 } })
        {
            Screen.SetResolution(size[0], size[1], true);
            UISprite fill = Adapter("Fill", UIAdaptMethod.Fill, Vector2.zero, typeof(UISprite)).GetComponent<UISprite>();
            UISprite scale = Adapter("Scale", UIAdaptMethod.Scale, Vector2.zero, typeof(UISprite)).GetComponent<UISprite>();
            // A 200x100 widget, two to one, so the Scale result can be checked against the
            // proportion.
            scale.width = 200;
            scale.height = 100;
            fill.gameObject.SetActive(true);
            scale.gameObject.SetActive(true);
            UnityHost.Step();

            // Fill: the screen's width in UIRoot units; Scale: the screen's height, keeping the
            // widget's proportions.
            Assert.Equal(GuiRoot.GetComponent<UIRoot>().activeHeight * size[0] / size[1], fill.width);
            // Scale sets the height to the screen height and keeps two to one: on 1080x2340 that
            // is 2340 by 4680.
            Assert.Equal(size[1], scale.height);
            Assert.Equal(size[1] * 2, scale.width);
            // The adapters are destroyed at once so the next screen size starts without the
            // previous Fill and Scale objects under GUIRoot.
            UnityEngine.Object.DestroyImmediate(fill.gameObject);
            UnityEngine.Object.DestroyImmediate(scale.gameObject);
        }
    }

    [Fact]
    public void UIAdapterPlacesAnchorsCamerasElementsEffectsAndDepthOnATallScreen()
    {
        Screen.SetResolution(1080, 2340, true);
        // ratio compares the default aspect with this screen's, 2340/1080 or about 2.17; pixels is
        // how many screen pixels one UIRoot unit spans.
        float ratio = UIAdapter.DEFAULT_ASPECT_RATIO / (2340 / 1080f);
        float pixels = 2340f / GuiRoot.GetComponent<UIRoot>().activeHeight;
        UIAdapter offset = Adapter("Offset", UIAdaptMethod.Offset, new Vector2(10, 20), typeof(UIAnchor));
        UIAdapter anchor = Adapter("Anchor", UIAdaptMethod.Scale, Vector2.zero, typeof(UIAnchor));
        // The anchor's offset is set before activation, so the adapter's Awake scales this 100
        // rather than zero.
        anchor.GetComponent<UIAnchor>().pixelOffset = new Vector2(100, 0);
        UIAdapter camera = Adapter("Cam", UIAdaptMethod.Scale, Vector2.zero, typeof(Camera));
        camera.GetComponent<Camera>().orthographic = true;
        camera.GetComponent<Camera>().orthographicSize = 1f;
        // Stretch with a value of 100 spreads the listed elements 100 units apart centred on the
        // parent: two land at -50 and 50, three at -100, 0 and 100.
        UIAdapter stretch = Adapter("Stretch", UIAdaptMethod.Stretch, new Vector2(100, 0));
        stretch.Elements.Add(Child("A", stretch.transform).transform);
        stretch.Elements.Add(Child("B", stretch.transform).transform);
        UIAdapter stretchOdd = Adapter("StretchOdd", UIAdaptMethod.Stretch, new Vector2(100, 0));
        foreach (string name in new[] { "A", "B", "C" })
        {
            stretchOdd.Elements.Add(Child(name, stretchOdd.transform).transform);
        }
        // The RenderQueue adapter sits on a UIPanel and is checked through the material of a
        // MeshRenderer in its child.
        UIAdapter queue = Adapter("Effect", UIAdaptMethod.RenderQueue, Vector2.zero, typeof(UIPanel));
        MeshRenderer mesh = Child("Mesh", queue.transform).AddComponent<MeshRenderer>();
        UIAdapter depth = Adapter("Depth", UIAdaptMethod.Depth, new Vector2(1, 0));
        // All adapters are activated together and one step is taken, so each gets its Awake and
        // one Update before the checks.
        foreach (UIAdapter a in new[] { offset, anchor, camera, stretch, stretchOdd, queue, depth })
        {
            a.gameObject.SetActive(true);
        }
        UnityHost.Step();

        // Offsets are in screen pixels: 2340 of them span GUIRoot's height.
        Assert.Equal(10 * pixels, offset.GetComponent<UIAnchor>().pixelOffset.x, 3);
        // A Scale adapter on a UIAnchor multiplies the offset by both pixels and ratio and sets
        // the object's x scale to ratio.
        Assert.Equal(100 * pixels * ratio, anchor.GetComponent<UIAnchor>().pixelOffset.x, 3);
        Assert.Equal(ratio, anchor.transform.localScale.x, 4);
        // The camera is set once from its first size, though Awake and Update both adapt it.
        Assert.Equal(1f + (1f / ratio - 1f) / 2f, camera.GetComponent<Camera>().orthographicSize, 4);
        Assert.Equal(-50f, stretch.Elements[0].localPosition.x, 3);
        Assert.Equal(50f, stretch.Elements[1].localPosition.x, 3);
        Assert.Equal(-100f, stretchOdd.Elements[0].localPosition.x, 3);
        Assert.Equal(100f, stretchOdd.Elements[2].localPosition.x, 3);
        Assert.Equal(3100, mesh.material.renderQueue);
        // With an AdaptValue of 1, Depth moves the object to z = 1/ratio^4.
        Assert.Equal(1f / (ratio * ratio * ratio * ratio), depth.transform.localPosition.z, 3);
    }

    [Fact]
    public void WrapGridHidesChildrenFarOutsideTheScrolledPanel()
    {
        GameObject list = Child("List", GuiRoot);
        // The clip is 400 units tall centred on the panel, so it spans y from -200 to 200; items
        // sit every 100 units downward from 0.
        list.AddComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 400, 400);
        list.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
        GameObject grid = Child("Grid", list.transform);
        for (int i = 0; i < 10; i++)
        {
            Child("Item" + i, grid.transform).transform.localPosition = new Vector3(0, -100 * i, 0);
        }
        grid.AddComponent<WrapGrid>();
        UnityHost.Step();
        // Only the items at 0, -100 and -200 lie within the clip, so Item3 and below start hidden.
        Assert.Equal("Item0 Item1 Item2", Shown(grid));

        // The press opens the drag on the scroll view; without it the drag would not move the
        // content.
        Assert.True(UICamera.Press(list, true));
        // A drag of 400 units of the UI.
        UICamera.Drag(list, new Vector2(0, 400f * Screen.height / GuiRoot.GetComponent<UIRoot>().activeHeight));
        UICamera.Press(list, false);
        // The content moved up 400, so item i sits at 400-100i; the clip range -200..200 then
        // covers i from 2 to 6.
        Assert.Equal("Item2 Item3 Item4 Item5 Item6", Shown(grid));
    }

    /// <summary>
    /// Collects the names of active children in child order, joined by spaces, so one string
    /// compares the visible set.
    /// </summary>
    static string Shown(GameObject grid)
    {
        List<string> names = new List<string>();
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            if (grid.transform.GetChild(i).gameObject.activeSelf)
            {
                names.Add(grid.transform.GetChild(i).name);
            }
        }
        return string.Join(" ", names);
    }

    [Fact]
    public void DebugViewShowsUpdateMessagesInItsChatInput()
    {
        GameObject view = Child("DebugView", GuiRoot);
        GameObject chat = Child("ChatInput", view.transform);
        ChatInput input = chat.AddComponent<ChatInput>();
        chat.GetComponent<UIInput>().label = Child("Label", chat.transform).AddComponent<UILabel>();
        input.textList = chat.AddComponent<UITextList>();
        // DebugView is added only after the ChatInput, its label and text list are wired, so it
        // finds them ready when it starts.
        view.AddComponent<DebugView>();
        UnityHost.Step();

        GameFacade facade = Singleton<GameFacade>.Instance;
        facade.SendNotification("UpdateMessage", "files listed");
        facade.SendNotification("UpdateDownload", 3);
        facade.SendNotification("UpdateExtract", "a.zip");
        facade.SendNotification("UpdateProgress", "50%");
        chat.GetComponent<UIInput>().value = "[ff0000]typed[-]";
        input.OnSubmit();
        // Each of the four notifications adds one paragraph, the int as "3"; OnSubmit adds the
        // typed text without its colour markup and empties the input.
        Assert.Equal(new[] { "files listed", "3", "a.zip", "50%", "typed" }, input.textList.paragraphs);
        Assert.Equal("", chat.GetComponent<UIInput>().value);
    }

    [Fact]
    public void ChangeSceneRunsItsLuaCallbackOnEachViewChange()
    {
        object[] seen = Lua("local seen = {}; for _, id in ipairs({ 3, 1, 2, 3, 4 }) do Framework.Util.ChangeScene(id, function() seen[#seen + 1] = id end) end; return table.concat(seen, ',')");
        // Ids 1 and 2 are both the main view; 4 is no view and gets no call.
        Assert.Equal("3,1,2,3", seen[0]);
        // Since id 4 changes nothing, the last view set is that of the final id 3, which this
        // shows is the battle view.
        Assert.Equal(SceneManager.EView.BattleView, SceneManager.Instance.m_ELastView);
    }

    [Fact]
    public void FilterReplacesTheWordsOfItsList()
    {
        // Assets/Resources/ResExport/Config/BadWords.txt: "badword", "damn", "坏话", tab-separated.
        object[] r = Lua("Framework.Util.FilterCtor('BadWords'); return Framework.Util.FilterReplace('you damn badword, 说坏话', '#'), Framework.Util.FilterReplace('clean', '')");
        // Each character of a listed word becomes the replacement character, so "damn" becomes
        // four marks and "badword" seven; text with no listed word comes back unchanged even with
        // an empty replacement.
        Assert.Equal("you #### #######, 说##", r[0]);
        Assert.Equal("clean", r[1]);
    }

    /// <summary>
    /// What the renderer does for a camera each frame: each of its scripts with OnRenderImage gets
    /// the image drawn so far and a target.
    /// </summary>
    static void Render(GameObject camera)
    {
        foreach (MonoBehaviour mb in camera.GetComponents<MonoBehaviour>())
        {
            // The lookup takes public and non-public methods; each call gets a new 4x4 source and
            // destination.
            MethodInfo m = mb.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (m != null)
            {
                m.Invoke(mb, new object[] { new RenderTexture(4, 4, 0), new RenderTexture(4, 4, 0) });
            }
        }
    }

    [Fact]
    public void ShaderEffectsSetFromLuaRunAtEachRender()
    {
        GameObject camera = GameObject.Find("GUIRoot/Camera");
        Lua("local cam = luanet.import_type('UnityEngine.GameObject').Find('GUIRoot/Camera'); Renders = 0; "
            + "Fx = cam:AddComponent(ShaderEffect.GetClassType()); Fx:SetShader('Custom/Wave'); Fx:SetLuaFunc(function() Renders = Renders + 1 end); "
            + "Hsv = cam:AddComponent(ShaderColorEffect.GetClassType()); Hsv:SetShader('Custom/HSV'); Hsv.enable = true");
        Render(camera);
        // Fx is not yet enabled, so a render does not call its Lua function; Lua numbers reach C#
        // as long, hence 0L.
        Assert.Equal(0L, Lua("return Renders")[0]);
        Lua("Fx.enable = true");
        Render(camera);
        Render(camera);
        // With Fx enabled, each of the two renders calls the Lua function once.
        Assert.Equal(2L, Lua("return Renders")[0]);
        Assert.Equal("Custom/Wave", camera.GetComponent<ShaderEffect>().material.name);
        Assert.Equal("Custom/HSV", camera.GetComponent<ShaderColorEffect>().shader.name);

        // RenderPlot: the two source cameras keep their images, the third draws after the callback.
        RenderTexture rt = new RenderTexture(4, 4, 0);
        typeof(RenderPlot).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(camera.AddComponent<RenderPlot>(), new object[] { rt, null });
        // A RenderPlot of the default type keeps the image it receives in the static rt1.
        Assert.Same(rt, RenderPlot.rt1);
        RenderPlot.luaFunc = Lua("return function() Renders = 100 end")[0];
        RenderPlot final = camera.AddComponent<RenderPlot>();
        // Type 2 calls the static luaFunc during its render, which sets Renders to 100.
        final.type = 2;
        typeof(RenderPlot).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(final, new object[] { rt, new RenderTexture(4, 4, 0) });
        // luaFunc is static and outlives this component, so it is cleared before anything else
        // renders.
        RenderPlot.luaFunc = null;
        Assert.Equal(100L, Lua("return Renders")[0]);
    }

    [Fact]
    public void VersionFileIsWrittenAndReadBack()
    {
        GlobalManager global = GlobalManager.Instance;
        // A fresh data directory gives version 0.0.0, and the boot has already written that to
        // Version.txt.
        Assert.Equal("0.0.0", global.GetVersion());
        Assert.Equal("0.0.0", File.ReadAllText(Path.Combine(m_Dir, "Version.txt")).Trim());

        // The loading window is opened first so that SetVersion finds its version label to update.
        LoadingWin.Instance.StartLoading(1, true, true);
        global.SetVersion("1.2.3");
        Assert.Equal("1.2.3", global.GetVersion());
        Assert.Equal("1.2.3", AppConst.version);
        // The label shows its fixed prefix followed by the version just set.
        Assert.Equal("版本号:1.2.3", GameObject.Find("GUIRoot/UILoading/lblversion").GetComponent<UILabel>().text);
        LoadingWin.Instance.CloseLoading();

        // The flags live in PlayerPrefs.
        Assert.False(global.IsLocalResFinish());
        global.SetLocalResFinish();
        Assert.True(global.IsLocalResFinish());
        global.SetPlayingLog("a|b");
        Assert.Equal("a|b", global.GetPlayingLog());
    }

    [Fact]
    public void TimePeriodsAreKeptByCategoryAndExtended()
    {
        TimePeriod period = new TimePeriod(DateTime.Now.AddSeconds(-10), DateTime.Now.AddSeconds(-5));
        // Init registers the period with 7 as its entry key and 9 as its category, so it is found
        // both by the pair and through the category's Entries.
        period.Init(7, 9);
        Assert.Same(period, TimePeriod.Get(7, 9));
        Assert.Same(period, TimePeriod.Get(9).Entries[7]);
        Assert.True(period.IsOver);
        // The period ended five seconds ago, so it is over and its remaining time reads 0:00.
        Assert.Equal("0:00", period.DeltaString);

        // Extending an ended period counts from now.
        period.AccAddTime(90);
        Assert.False(period.IsOver);
        // The 90 seconds count from now, not from the old end; the range allows for time passing
        // during the test.
        Assert.InRange(period.Delta.TotalSeconds, 85, 90);
        Assert.StartsWith("1:", period.DeltaString);
        TimePeriod.Remove(7, 9);
        Assert.Null(TimePeriod.Get(7, 9));
    }

    [Fact]
    public void ScheduleRunsStartThenEndActionsOverItsPeriod()
    {
        // A period that has begun starts at once and ends when its two seconds are up; a second
        // schedule under a code still running is refused.
        List<string> seen = new List<string>();
        Schedule.New("ui-test", new TimePeriod(DateTime.Now.AddSeconds(-1), DateTime.Now.AddSeconds(2)), () => seen.Add("start"), () => seen.Add("end"));
        // Same code while the first schedule is still running, so this one is refused and "again"
        // never appears.
        Schedule.New("ui-test", new TimePeriod(5), () => seen.Add("again"), null);
        Assert.Equal(new[] { "start" }, seen);
        UnityHost.Step(100);
        // After 100 frames the first schedule is still running; its end action comes within the
        // following 30.
        Assert.Equal(new[] { "start" }, seen);
        UnityHost.Step(30);
        Assert.Equal(new[] { "start", "end" }, seen);

        // End stops it before its end action.
        Schedule.New("ui-test", new TimePeriod(2), () => seen.Add("start2"), () => seen.Add("end2"));
        // The new schedule has already run its start action; End removes it so its end action
        // never runs, which 150 more frames confirm.
        Schedule.End("ui-test");
        UnityHost.Step(150);
        Assert.Equal(new[] { "start", "end", "start2" }, seen);
    }

    [Fact]
    public void GameTimeTellsWhetherNowIsBetweenTwoTimesOfDay()
    {
        // Seconds since midnight; a window from one minute before to one minute after includes
        // now, one starting a minute ahead does not.
        int now = (int)(GameTime.Now - GameTime.Today).TotalSeconds;
        Assert.True(GameTime.IsBetween(now - 60, now + 60));
        Assert.False(GameTime.IsBetween(now + 60, now + 120));
    }

    [Fact]
    public void PlayerUtilsSavesAndLoadsEveryLevel()
    {
        List<Player> players = new List<Player>();
        // Level is never set here; the value read back is the position plus one, so
        // loaded[6].Level is 7.
        for (int i = 0; i < 297; i++)
        {
            players.Add(new Player { Locked = i > 5, Stars = i % 4, HightScore = i * 10, Background = i % 3 });
        }
        new PlayerUtils().Save(players);
        List<Player> loaded = new PlayerUtils().Load();
        Assert.Equal(297, loaded.Count);
        Assert.Equal(7, loaded[6].Level);
        Assert.True(loaded[6].Locked);
        // i = 6: Locked since 6 > 5, Stars 6 % 4 = 2; i = 296: score 2960 and background 296 % 3 =
        // 2.
        Assert.Equal(2, loaded[6].Stars);
        Assert.Equal(2960, loaded[296].HightScore);
        Assert.Equal(2, loaded[296].Background);
    }

    [Fact]
    public void ResourceUpdaterHandsTheDownloadToItsCallback()
    {
        string file = Path.Combine(m_Dir, "notice.txt");
        File.WriteAllText(file, "hello");
        string got = null;
        // A plain local path is loaded, and the callback receives the finished request whose text
        // is the file's contents.
        GameManager.MyStartCoroutine(ResourceUpdater.CoroutineLoad(file, www => got = www.text));
        for (int i = 0; i < 60 && got == null; i++)
        {
            UnityHost.Step();
        }
        Assert.Equal("hello", got);
    }

    [Fact]
    public void MonsterLimitBuffsCountDownByTurn()
    {
        SkillTypeDataControl control = new SkillTypeDataControl();
        LimiteMonstbuffType buff = (LimiteMonstbuffType)1;
        // Buff 1 is given two turns; each SubtractLimiteMonstBuff takes one away.
        control.AddLimiteMonstBuff(buff, 2);
        control.SubtractLimiteMonstBuff();
        Assert.True(control.GetLimiteMonstBuffActive(buff));
        control.SubtractLimiteMonstBuff();
        control.SubtractLimiteMonstBuff();
        // After three turns buff 1 is no longer active, and buff 2, never added, reads inactive as
        // well.
        Assert.False(control.GetLimiteMonstBuffActive(buff));
        Assert.False(control.GetLimiteMonstBuffActive((LimiteMonstbuffType)2));
    }

    [Fact]
    public void PieceCounterWarnsAtThreeAndEndsAtZero()
    {
        GameObject piece = Child("Bomb", GuiRoot);
        PosTitleCount title = piece.AddComponent<PosTitleCount>();
        title.Label1 = Child("Label1", piece.transform).AddComponent<UILabel>();
        title.Label2 = Child("Label2", piece.transform).AddComponent<UILabel>();
        title.InitCount(5, "x", true);
        Assert.Equal("x5", title.Label2.text);
        Assert.Equal(2, piece.transform.childCount);

        // 5 - 2 = 3 does not end the count, so false is returned and a warning effect is added as
        // a third child.
        Assert.False(title.ChangeCount(-2, true));
        Transform warning = piece.transform.GetChild(2);
        Assert.StartsWith("eff_xcbc_04", warning.name);
        Assert.True(warning.gameObject.activeSelf);
        // Back at 5 the warning is hidden but left in place as a child.
        Assert.False(title.ChangeCount(2, true));
        Assert.False(warning.gameObject.activeSelf);
        // 5 - 9 would be -4, but the count stops at 0 and true reports the end.
        Assert.True(title.ChangeCount(-9, true));
        Assert.Equal(0, title.GetCount());
        Assert.Equal("x0", title.Label1.text);
    }

    [Fact]
    public void PlayerInfoTakesTheMapPlayersBackground()
    {
        // MapPlayer is static and set before the component exists, so its Background is read when
        // PLayerInfo starts.
        PLayerInfo.MapPlayer = new Player { Background = 2 };
        PLayerInfo info = Child("Player", GuiRoot).AddComponent<PLayerInfo>();
        info.Score = 9;
        UnityHost.Step();
        Assert.Same(info, PLayerInfo.Info);
        Assert.Equal(2, PLayerInfo.BACKGROUND);
        // On starting, the component registers itself as Info, copies the map player's background
        // into the static BACKGROUND and resets Score.
        Assert.Equal(0, info.Score);
    }

    [Fact]
    public void TestBehavioursLoadTheLoginWindowAndFillTheNotice()
    {
        GameObject holder = Child("Tests", GuiRoot);
        TestBundle bundle = holder.AddComponent<TestBundle>();
        bundle.parent = holder.transform;
        TestGonggao notice = holder.AddComponent<TestGonggao>();
        notice.label = holder.AddComponent<UILabel>();
        // One step runs both behaviours: TestBundle loads the login window under its parent and
        // TestGonggao sets its label's text.
        UnityHost.Step();
        Assert.Equal("fffffffffffff", notice.label.text);
        Assert.StartsWith("LoginWin", holder.transform.GetChild(0).name);
    }

    /// <summary>Sound: a Sound-table id's clip plays on the source of its kind; the switches silence it.</summary>
    [Fact]
    public void SoundIdPlaysItsClipOnItsSourceAndIsSilentWhenSwitchedOff()
    {
        MusicManager music = LuaHelper.GetMusicManager();
        // The boot's background music, id 13, loops on the music source.
        Assert.Equal("s13", music.m_cAudioSource.clip.name);
        Assert.True(music.m_cAudioSource.isPlaying);
        Assert.True(music.m_cAudioSource.loop);

        music.PlaySpare(125);
        Assert.Equal("s125", music.m_cAudioSourceEffictSpare.clip.name);
        Assert.True(music.m_cAudioSourceEffictSpare.isPlaying);
        // OverlapVideo picks the source by piece type: ObstacCASE plays on the CASE source, and
        // the wall source gets no clip.
        music.OverlapVideo(125, ChessType.ObstacCASE);
        Assert.True(music.m_cAudioSourceEffictCASE.isPlaying);
        Assert.Null(music.m_cAudioSourceEffictWall.clip);

        // Effects off: no source takes the clip.
        music.StateOtherMusic(false);
        // With effects off, both the stone and the general effect call return without giving their
        // source a clip.
        music.StoneVideo(125);
        music.Play(125);
        Assert.Null(music.m_cAudioSourceStone.clip);
        Assert.Null(music.m_cAudioSourceEffict.clip);

        // Music off stops the track; a new track chosen meanwhile starts when it is back on.
        music.StateBgMusic(false);
        Assert.False(music.m_cAudioSource.isPlaying);
        // While music is off, a newly chosen track is stored but not played.
        music.PlayBacksoundID(125);
        Assert.False(music.m_cAudioSource.isPlaying);
        music.StateBgMusic(true);
        // Turning music back on plays the track chosen while it was off.
        Assert.Equal("s125", music.m_cAudioSource.clip.name);
        Assert.True(music.m_cAudioSource.isPlaying);
    }
}
