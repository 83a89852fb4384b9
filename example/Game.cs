// The start: does Unity's part. Builds scene 0 (loading) and scene 1 (the game) as the editor would wire them,
// runs frames, and takes typed commands (click, type, wait, show, focus).
using System;
using System.IO;
using System.Linq;
using System.Text;
using DORVONIX;
using KBEngine;
using SG;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state lives in static fields of Engine, Server and KBEngineApp. open resets these before it
/// builds scene 0.
/// </summary>
public static class Game
{
    /// <summary>
    /// Every frame the harness runs advances time by this many seconds, so one second of game time
    /// is 50 frames.
    /// </summary>
    public const float step = 0.02f;
    /// <summary>
    /// Holds the address returned by WebServer.start. It is kept across open calls so the web
    /// server starts once, and it is handed to RankManage and NetWorkTime as their host.
    /// </summary>
    static string web;

    /// <summary>A fresh engine with scene 0 built; the loading has not run yet.</summary>
    public static void open()
    {
        Engine.reset();
        // Drops the out-event registrations left by objects of an earlier run, so those objects no
        // longer receive fireOut calls after a reset.
        KBEngine.Event.clearAll();
        // Set to null so that KBEMain's Awake in the game scene makes a new app. Until then
        // EntityCall.newCall returns null.
        KBEngineApp.app = null;
        // Each open gets a fresh in-process server, with the account name admin in its admins
        // list.
        Server.instance = new Server();
        Server.instance.admins.Add("admin");
        // Set before any scene code runs, so game code that reads Application.platform sees
        // Android.
        Application.platform = RuntimePlatform.Android;
        web = web ?? WebServer.start(Path.Combine(AppContext.BaseDirectory, "www"));
        Engine.scenes[0] = loadingScene;
        Engine.scenes[1] = gameScene;
        // Builds scene 0 only. No frame has run yet, so the loading components have not started.
        Engine.load(0);
    }

    /// <summary>open, then the loading runs to its end and the game scene starts.</summary>
    public static void start(Action everyFrame = null)
    {
        open();
        // Runs frames until the engine reports scene 1; if the loading never switches scenes, this
        // loop does not end. everyFrame runs after each frame, which is how Main prints progress.
        while (Engine.scene != 1) { Engine.frame(step); everyFrame?.Invoke(); }
        // Runs one more frame once scene 1 is current, so the game scene gets its first frame
        // before start returns.
        Engine.frame(step);
    }

    public static void wait(float seconds)
    {
        // Runs about seconds/step frames: wait(1) runs 50 frames and wait(0.01) runs none.
        // Subtracting half a step keeps float drift in t from adding an extra frame.
        for (float t = 0; t < seconds - step / 2; t += step) Engine.frame(step);
    }

    /// <summary>The first object whose full path ends with path.</summary>
    public static GameObject find(string path) => all(path).FirstOrDefault();
    /// <summary>
    /// Returns the first match that carries a T component and skips matches without one. The result
    /// is null only if no matching object has a T.
    /// </summary>
    public static T find<T>(string path) => all(path).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    /// <summary>
    /// A path matches when it equals the object's full path or ends with it after a slash. For
    /// example, num_txt matches LoadManage/num_txt but not xnum_txt. Matches come in
    /// Engine.gameObjects order.
    /// </summary>
    static System.Collections.Generic.IEnumerable<GameObject> all(string path) =>
        Engine.gameObjects.Where(g => { string p = Util.getGameObjectPath(g.transform); return p == path || p.EndsWith("/" + path); });

    /// <summary>Runs one command as the input of one frame, after its Starts and before its Updates.</summary>
    public static string command(string line)
    {
        // Splits into at most three parts, so the text given to type keeps its spaces: "type
        // account_input a b" gives type, account_input and "a b". An empty line gives one empty
        // word, which runs a frame and prints nothing.
        string[] words = line.Trim().Split(new[] { ' ' }, 3);
        var output = new StringBuilder();
        // wait runs its frames here, before the command's own frame, so "wait 1" advances 51
        // frames in all. If the number does not parse, there is no waiting and only the single
        // frame runs.
        if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], out float seconds)) wait(seconds);
        // Every command, including wait and unknown ones, takes exactly one frame of its own.
        Engine.frame(step, () =>
        {
            // Exceptions are logged, not thrown. So a command missing its path, such as click
            // alone, which reads words[1] and throws, only logs an error, and the loop in Main
            // goes on.
            try { run(words, output); }
            catch (Exception e) { Debug.LogException(e); }
        });
        // Returns only what run appended; log output from the game is not part of it.
        return output.ToString();
    }

    static void run(string[] words, StringBuilder output)
    {
        switch (words[0])
        {
            case "click":
                // Among all buttons on matching paths, presses the first one that is active in the
                // hierarchy and interactable. Hidden or disabled buttons on the same path are
                // passed over, such as play_btn before the ad reports ready.
                Button button = all(words[1]).Select(g => g.GetComponent<Button>())
                    .FirstOrDefault(b => b != null && b.gameObject.activeInHierarchy && b.interactable);
                if (button == null) output.AppendLine("no button to press: " + words[1]);
                else button.onClick.Invoke();
                break;
            case "type":
                InputField input = find<InputField>(words[1]);
                if (input == null) output.AppendLine("no input field: " + words[1]);
                else input.text = words.Length > 2 ? words[2] : "";
                break;
            case "show":
                foreach (GameObject g in Engine.gameObjects.ToArray())
                {
                    // Without a path, under is the object's own path, so every active Text is
                    // listed. Wrapping both strings in slashes matches whole path segments: "show
                    // MainUI" lists texts under the MainUI panel but not under an object named
                    // MainUI2.
                    string path = Util.getGameObjectPath(g.transform), under = words.Length > 1 ? words[1] : path;
                    if (g.activeInHierarchy && g.GetComponent<Text>() is Text label && ("/" + path + "/").Contains("/" + under + "/"))
                        output.AppendLine(path + ": " + label.text);
                }
                break;
            case "focus":
                // Takes no argument from the line and always passes true.
                Engine.focus(true);
                break;
            case "wait":
            // An empty line, like wait, does nothing inside its frame.
            case "":
                break;
            default:
                // Any other first word prints the list of commands.
                output.AppendLine("commands: click PATH, type PATH TEXT, wait SECONDS, show [PATH], focus");
                break;
        }
    }

    public static void Main()
    {
        // The last progress text printed, so each value is printed only once.
        string shown = "";
        start(() =>
        {
            Text num = find<Text>("num_txt");
            // The Unity bool check on num is false while no such Text exists. Only texts ending in
            // 0% are printed, so the output shows steps such as 10% and 20% and skips 15%.
            if (num && num.text != shown && num.text.EndsWith("0%")) Console.WriteLine("加载 " + (shown = num.text));
        });
        Console.WriteLine("游戏已开始。commands: click PATH, type PATH TEXT, wait SECONDS, show [PATH], focus");
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(command(line));
    }

    // ---- scene building, as the editor's Inspector would wire it ----

    static GameObject make(string name, Component parent) => new GameObject(name, parent?.transform);
    /// <summary>
    /// Each builder makes a new child object with the given name under parent's transform, or at
    /// the root when parent is null.
    /// </summary>
    static T add<T>(string name, Component parent) where T : Component => make(name, parent).AddComponent<T>();
    static Text text(string name, Component parent, string value = "")
    {
        Text t = add<Text>(name, parent);
        t.text = value;
        return t;
    }
    static Button button(string name, Component parent, Action onClick = null)
    {
        Button b = add<Button>(name, parent);
        // Each button gets a child Text named Text whose value is the button's own name, so show
        // lists buttons by name.
        text("Text", b, name);
        if (onClick != null) b.onClick.AddListener(() => onClick());
        return b;
    }
    static GameObject prefab(string name, params string[] texts)
    {
        GameObject p = Engine.prefab(name);
        // Child Texts are added in the order given. Later code relies on this order when it takes
        // them with GetChild(0), GetChild(1) and so on.
        foreach (string t in texts) text(t, p.transform);
        return p;
    }
    static LoopScrollRect list(string name, Component parent, GameObject cell)
    {
        LoopScrollRect l = add<LoopScrollRect>(name, parent);
        // Sets the list's prefab field to the given cell object.
        l.prefab = cell;
        return l;
    }

    static void loadingScene()
    {
        LoadManage load = new GameObject("LoadManage").AddComponent<LoadManage>();
        load.loadState_txt = text("loadState_txt", load, "加载中");
        load.num_txt = text("num_txt", load, "0%");
        load.proessBar = add<ProessBar>("proessBar", load);
        load.proessBar.image = add<Image>("image", load.proessBar);
        // The bar starts at current 0 of total 100, matching the 0% text above.
        load.proessBar.total_txt = text("total_txt", load.proessBar, "100");
        load.proessBar.current_txt = text("current_txt", load.proessBar, "0");
    }

    static void gameScene()
    {
        Core core = new GameObject("Core").AddComponent<Core>();
        core.difang = new GameObject("Difang").AddComponent<Difang>();
        // Core and Difang reference each other: Core gets difang, and Difang gets core back.
        core.difang.core = core;
        new GameObject("AutoGuaji").AddComponent<AutoGuaji>();
        // KBEMain makes the KBEngineApp in its Awake, pointed at the local address.
        new GameObject("KBEMain").AddComponent<KBEMain>().ip = "127.0.0.1";

        MSGManage msg = new GameObject("MSGManage").AddComponent<MSGManage>();
        // Each message prefab carries one child Text named Text.
        msg.preMSG = prefab("preMSG", "Text");
        msg.preMSG2 = prefab("preMSG2", "Text");
        msg.parentTra = make("parentTra", msg).transform;

        GameObject canvasObject = new GameObject("Canvas");
        canvasObject.AddComponent<Canvas>();
        UIControle ui = canvasObject.AddComponent<UIControle>();
        ui.local_txt = text("local_txt", ui, "所在地：洛阳");
        // The four panels sit at x = 0, 10, 20 and 30 in the order main, bag, skill, system. Their
        // UIItems join uiItems in that same order, which is also the order of the four tab buttons
        // below.
        GameObject main = make("MainUI", ui), bag = make("bag", ui), skill = make("skill", ui), system = make("system", ui);
        int x = 0;
        foreach (GameObject panel in new[] { main, bag, skill, system })
        {
            panel.transform.position = new Vector3(x, 0, 0);
            x += 10;
            ui.uiItems.Add(panel.AddComponent<UIItem>());
        }
        MainBtns tabs = add<MainBtns>("MainBtns", ui);
        tabs.main_btn = button("main_btn", tabs);
        tabs.bag_btn = button("bag_btn", tabs);
        tabs.skill_btn = button("skill_btn", tabs);
        tabs.system_btn = button("system_btn", tabs);

        buildMainUI(main);

        BagMange bagMange = bag.AddComponent<BagMange>();
        GameObject cell = prefab("BaiItem", "title_txt", "desc_txt");
        BaiItem item = cell.AddComponent<BaiItem>();
        // Children 0 and 1 are the two texts prefab made, in argument order. The two buttons added
        // next become children 2 and 3.
        item.title_txt = cell.transform.GetChild(0).GetComponent<Text>();
        item.desc_txt = cell.transform.GetChild(1).GetComponent<Text>();
        item.use_btn = button("use_btn", item);
        item.sale_btn = button("sale_btn", item);
        bagMange.scrollPlane = list("scrollPlane", bagMange, cell);

        // Must come before the TestServer wiring, which reads the UserManage that buildSystem adds
        // to the system panel.
        buildSystem(system);

        AdsManang ads = new GameObject("AdsManang").AddComponent<AdsManang>();
        ads.play_btn = button("play_btn", ads);
        // The play button stays disabled until YPAds fires onVideoReady. After that,
        // onVideoComplete calls ads.onAdsCallback.
        ads.play_btn.interactable = false;
        YPAds ypAds = new GameObject("YPAds").AddComponent<YPAds>();
        ypAds.onVideoReady.AddListener(() => ads.play_btn.interactable = true);
        ypAds.onVideoComplete.AddListener(ads.onAdsCallback);

        TestServer test = new GameObject("TestServer").AddComponent<TestServer>();
        test.btns = make("btns", test);
        // Each test button calls the TestServer method of the same name.
        button("toggle", test.btns.transform, test.toggle);
        button("add", test.btns.transform, test.add);
        button("testbags", test.btns.transform, test.testbags);
        button("clear", test.btns.transform, test.clear);
        button("sigmob_have", test.btns.transform, test.sigmob_have);
        button("sigmob_play", test.btns.transform, test.sigmob_play);
        // The system panel's test_btn also gets toggle as a listener.
        system.GetComponent<UserManage>().test_btn.onClick.AddListener(test.toggle);

        RankManage rank = new GameObject("RankManage").AddComponent<RankManage>();
        // Rankings and network time both use the local web server's address as their host.
        rank.host = web;
        GameObject rankCell = prefab("RankItem", "rank_txt", "playerName_txt", "score_txt");
        RankItem rankItem = rankCell.AddComponent<RankItem>();
        // Children 0 to 2 are the three texts, in the order prefab made them.
        rankItem.rank_txt = rankCell.transform.GetChild(0).GetComponent<Text>();
        rankItem.playerName_txt = rankCell.transform.GetChild(1).GetComponent<Text>();
        rankItem.score_txt = rankCell.transform.GetChild(2).GetComponent<Text>();
        rank.scrollPlane = list("scrollPlane", rank, rankCell);

        new GameObject("NetWorkTime").AddComponent<NetWorkTime>().host = web;
    }

    static void buildMainUI(GameObject main)
    {
        // the SwitchIMage is made before MainUI, so its click listener runs first
        Button autoGuaji_btn = button("autoGuaji_btn", main.transform);
        Image image = autoGuaji_btn.gameObject.AddComponent<Image>();
        SwitchIMage switchImage = autoGuaji_btn.gameObject.AddComponent<SwitchIMage>();
        switchImage.sprites.Add(new Sprite { name = "auto_off" });
        switchImage.sprites.Add(new Sprite { name = "auto_on" });
        // The button starts on sprite 0, auto_off. SwitchIMage holds the two sprites in the order
        // off, on.
        image.sprite = switchImage.sprites[0];

        MainUI ui = main.AddComponent<MainUI>();
        // Client sits on the same MainUI panel object.
        main.AddComponent<Client>();
        ui.autoGuaji_btn = autoGuaji_btn;
        ui.tansuo_btn = button("tansuo_btn", ui);
        ui.xiuxi_btn = button("xiuxi_btn", ui);
        ui.upguanka_btn = button("upguanka_btn", ui);
        ui.downguanka_btn = button("downguanka_btn", ui);
        ui.doubleSpeed_btn = button("doubleSpeed_btn", ui);
        // Each name must be a public field of MainUI. Otherwise GetField returns null and SetValue
        // throws, which stops the scene build. Each Text object is named after its field, so show
        // reports it by that name.
        foreach (string name in new[] { "bingli_total_txt", "bingli_txt", "moulue_total_txt", "moulue_txt", "attack_total_txt", "attack_txt",
            "defend_total_txt", "defend_txt", "wuli_display_txt", "wuli_txt", "wuli_total_txt", "zhili_display_txt", "zhili_txt",
            "zhili_total_txt", "tonglu_display_txt", "tonglu_txt", "tonglu_total_txt", "guanka_txt", "guankaTime_txt",
            "guankaTime_total_txt", "coin_txt" })
            typeof(MainUI).GetField(name).SetValue(ui, text(name, ui));

        // The enemy buttons and texts are children of difang_object. Deactivating it hides them
        // all, and click then no longer finds attack_btn or taopao_btn.
        ui.difang_object = make("difang_object", ui);
        Transform difang = ui.difang_object.transform;
        ui.attack_btn = button("attack_btn", difang);
        ui.taopao_btn = button("taopao_btn", difang);
        foreach (string name in new[] { "difang_name_txt", "difang_bingli_txt", "difang_bingli_total_txt", "difang_attack_txt",
            "difang_attack_total_txt", "difang_defend_txt", "difang_defend_total_txt" })
            typeof(MainUI).GetField(name).SetValue(ui, text(name, difang));

        ui.textControl = add<TextControl>("textControl", ui);
        ui.textControl.isPrint = true;
        ui.textControl.LayoutGroupRect = (RectTransform)ui.textControl.transform;
        ui.textControl.scrollbar = add<Scrollbar>("scrollbar", ui.textControl);
        // Makes twenty line Texts, all named content_texts, so a show on that path lists each of
        // them.
        for (int i = 0; i < 20; i++) ui.textControl.content_texts.Add(text("content_texts", ui.textControl));
    }

    static void buildSystem(GameObject system)
    {
        UserManage user = system.AddComponent<UserManage>();
        user.loginregistPlane = make("loginregistPlane", user);
        LoginControl login = user.loginregistPlane.AddComponent<LoginControl>();
        login.account_input = add<InputField>("account_input", login);
        login.password_input = add<InputField>("password_input", login);
        // One button serves as both LoginControl's and UserManage's login_btn.
        login.login_btn = user.login_btn = button("login_btn", login);
        user.loginControl = login;

        user.nickPlane = make("nickPlane", user);
        user.changNick_input = add<InputField>("changNick_input", user.nickPlane.transform);
        user.changNick_btn = button("changNick_btn", user.nickPlane.transform);
        // The nickname panel starts hidden. click skips its button until the panel is shown, but
        // type still finds the hidden input, since find does not check activity.
        user.nickPlane.SetActive(false);

        user.id_txt = text("id_txt", user, "ID:");
        user.nick_txt = text("nick_txt", user, "呢称:");
        user.upload_btn = button("upload_btn", user);
        user.download_btn = button("download_btn", user);
        user.manage_btn = button("manage_btn", user);
        user.test_btn = button("test_btn", user);

        GameObject mailCell = prefab("MailItem", "title_txt", "content_txt");
        MailItem mailItem = mailCell.AddComponent<MailItem>();
        mailItem.title_txt = mailCell.transform.GetChild(0).GetComponent<Text>();
        mailItem.content_txt = mailCell.transform.GetChild(1).GetComponent<Text>();
        mailItem.ok_btn = button("ok_btn", mailItem);
        user.scrollPlane = list("scrollPlane", user, mailCell);

        user.manage_obj = make("manage_obj", user);
        // The same AdminiManage is also kept as user._adminiManage.
        AdminiManage admin = user._adminiManage = user.manage_obj.AddComponent<AdminiManage>();
        admin.about_btn = button("about_btn", admin);
        admin.send_btn = button("send_btn", admin);
        admin.gn_dd = add<Dropdown>("gn_dd", admin);
        // The dropdown caption starts as Core.key.
        admin.gn_dd.captionText = text("captionText", admin.gn_dd, Core.key);
        admin.id_input = add<InputField>("id_input", admin);
        admin.title_input = add<InputField>("title_input", admin);
        admin.content_input = add<InputField>("content_input", admin);
        // Unlike the other cells, PrintText's Text and PrintText sit on the prefab root, not on a
        // child.
        GameObject printCell = Engine.prefab("PrintText");
        printCell.AddComponent<Text>();
        printCell.AddComponent<PrintText>();
        admin.scrollPlane = list("scrollPlane", admin, printCell);
        admin.scrollPlane.verticalScrollbar = add<Scrollbar>("verticalScrollbar", admin.scrollPlane);
    }
}
