// The game's two scenes, built in code as the Unity player builds them from its scene files, in their
// plainest working form. Art is blank: materials, textures and clips are named placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes by creating placeholder objects and setting script fields directly. LoadScene
/// runs a builder with activation held off, so no Awake, OnEnable or Start runs until every field
/// below is set, whatever the order of the assignments.
/// </summary>
public static class Scenes
{
    // Each clickable object stands in a row of its own, in front of the levels, so no two overlap.
    static int row;

    public static void Register()
    {
        // The loading scene is a single object carrying Loadingjs.
        PlayerLoop.RegisterScene("loading", () => new GameObject("Loading").AddComponent<Loadingjs>());
        PlayerLoop.RegisterScene("game", BuildGame);
    }

    /// <summary>
    /// Position is set before the parent because assigning a parent keeps the world position. So x,
    /// y and z are world coordinates: Obj("StatLastScore", stats, 30) sits at x 30 like its parent,
    /// not at 60.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        if (parent != null) g.transform.parent = parent.transform;
        // Setting active asks the frame loop to refresh the object, which does nothing while a
        // scene is being built.
        g.active = active;
        return g;
    }

    static GameObject Button(string name, GameObject parent = null)
    {
        // Buttons take their parent's x and a row y of 1000 plus ten per earlier button. The ray
        // test treats a collider as position plus or minus half the scale, here 0.5, so a ray at y
        // 1010 can hit the second button of a build but not the third, at 1020.
        var g = Obj(name, parent, parent == null ? 0 : parent.transform.position.x, 1000 + 10 * row++);
        g.tag = "Btn";
        g.AddComponent<Collider>();
        // Each button gets a fresh material named after it, which show prints.
        g.AddComponent<MeshRenderer>().material = Mat(name);
        g.AddComponent<AudioSource>();
        return g;
    }

    /// <summary>
    /// Each asset is only an object carrying the given name.
    /// </summary>
    static Material Mat(string name) => new Material { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
    static Texture Tex(string name) => new Texture { name = name };

    static TextMesh Label(GameObject g, string text)
    {
        var tm = g.AddComponent<TextMesh>();
        tm.text = text;
        return tm;
    }

    static Movements Moves(GameObject g, float distance, string axe = "x")
    {
        var m = g.AddComponent<Movements>();
        m.Distance = distance;
        // Every Movements made here gets the same duration and shake; only its distance and axis
        // vary.
        m.Duration = 0.5f;
        m.Axe = axe;
        m.Shake = new Vector3(0.1f, 0.1f, 0);
        return m;
    }

    static GameObject Prefab(GameObject g)
    {
        // AutoDestroy is added before MakePrefab, so copies made by Instantiate carry it. The
        // prefab itself leaves the object list and never runs.
        g.AddComponent<AutoDestroy>();
        PlayerLoop.MakePrefab(g);
        return g;
    }

    static void BuildGame()
    {
        // Reset so that every build of the game scene lays its buttons out from y 1000 again.
        row = 0;
        // Instantiate keeps the original's own active flag, so explosion copies start inactive,
        // while copies of the bonus and score effects below start active.
        var fxExplosion = Prefab(Obj("Fx_Explosion", active: false));
        var fxBonus = Obj("Fx_Bonus");
        Moves(fxBonus, 1, "y");
        Prefab(fxBonus);
        var fxScore = Obj("Fx_Score");
        Label(fxScore, "");
        // Ai is set on the score effect's Movements only; the bonus effect's keeps the default.
        Moves(fxScore, 1, "y").Ai = true;
        Prefab(fxScore);

        var leaderBoard = Obj("LeaderBoardService");
        leaderBoard.AddComponent<LeaderBoardService>();
        var storeService = Obj("StoreService");
        storeService.AddComponent<StoreService>();

        var cameraTarget = Obj("CameraTarget");
        // The camera, at world z -10, is a child of CameraTarget, so it moves with the target. The
        // MainCamera tag is what lets Camera.main, and so the host's tap, find it.
        var myCamera = Obj("Main Camera", cameraTarget, z: -10);
        myCamera.tag = "MainCamera";
        myCamera.AddComponent<Camera>();
        var mainAudio = myCamera.AddComponent<AudioSource>();
        // Controls on the camera has isBall false; the ball model's Controls keeps the default.
        myCamera.AddComponent<Controls>().isBall = false;
        myCamera.AddComponent<CameraShake>();
        myCamera.AddComponent<touchtest>();
        var fxLightBall = Obj("Fx_LightBall", cameraTarget, active: false);
        var lightBallAudio = fxLightBall.AddComponent<AudioSource>();
        var fireFx = Obj("FireFx", fxLightBall).AddComponent<ParticleSystem>();
        var glowFx = Obj("GlowFx", fxLightBall).AddComponent<ParticleSystem>();
        // Scores_Text starts inactive, so its Score child, with the score label and script, does
        // not run until it is turned on.
        var scoresText = Obj("Scores_Text", cameraTarget, active: false);
        var score = Obj("Score", scoresText);
        var scoreText = Label(score, "0");
        var scoreScript = score.AddComponent<Score>();
        scoreScript.Fx_Score = fxScore;
        scoreScript.tm = scoreText;

        var bg = Obj("Bg", z: 20);
        var bgScroll = bg.AddComponent<BgScroll>();
        var bgMat = Mat("Bg1Mat");
        // Grey background material. It is also the Bg1 store item's material below, so that item
        // and the scene share one Material.
        bgMat.color = new Color(0.5f, 0.5f, 0.5f, 1);
        bg.AddComponent<MeshRenderer>().material = bgMat;
        bgScroll.LightColor = new Color(1, 1, 1, 1);
        var tapHint = Obj("TapHint");
        tapHint.AddComponent<Clignote>();
        tapHint.AddComponent<MeshRenderer>().material = Mat("TapHint");
        var pause = Obj("Pause");
        Moves(pause, -2, "y");
        var ballsText = Obj("BallsText");
        var ballsTm = Label(ballsText, "3");
        Moves(ballsText, 1);
        var coinsTm = Label(Obj("Coins"), "0");

        var bonusContainer = Obj("BonusContainer");
        var bonus = Obj("Bonus", bonusContainer);
        Label(bonus, "0");
        bonus.AddComponent<AudioSource>();
        var bonusScript = bonus.AddComponent<Bonus>();
        var icone = Obj("Icone", bonusContainer, 2);
        Moves(icone, 5);
        bonusScript.Icone = icone;
        bonusScript.BallsLeft = ballsText;
        bonusScript.Score = score;
        bonusScript.Sound = Clip("bonus");

        var fireBallUi = Obj("FireBall_ui");
        var fireBall = fireBallUi.AddComponent<FireBall_ui>();
        fireBallUi.AddComponent<AudioSource>();
        Moves(fireBallUi, 1);
        fireBall.Sound = Clip("fire");
        fireBall.er = Obj("FireBallFill", fireBallUi).AddComponent<Image>();
        // A single Image is given to both FireBall_ui and BgScroll.
        fireBall.FireBallBg_ui = bgScroll.FireBallBg_ui = Obj("FireBallBg", fireBallUi).AddComponent<Image>();
        fireBall.Text = Obj("FireBallText", fireBallUi).AddComponent<Text>();

        // The menus, the store and the statistics, destroyed by Play.
        var mainMenu = Obj("MainMenu");
        var play = Button("Play", mainMenu);
        var playScript = play.AddComponent<Play_btn>();
        play.AddComponent<btn>().Sound = Clip("click");
        Moves(play, 1);
        var storeBtn = Button("StoreBtn", mainMenu);
        var storeBtnScript = storeBtn.AddComponent<Store_btn>();
        // FirstStoreVisit gets its ball and background items at the end of the store build, once
        // those buttons exist.
        var firstVisit = storeBtn.AddComponent<FirstStoreVisit>();
        storeBtn.AddComponent<btn>().Sound = Clip("click");
        Moves(storeBtn, 1);
        var statsBtn = Button("StatsBtn", mainMenu);
        var statistics = statsBtn.AddComponent<Statistics>();
        // The stats button moves its page with the same Store_btn script as the store button; both
        // are set up in the slide table below.
        var statsBtnScript = statsBtn.AddComponent<Store_btn>();
        // Makes Sound first, then Vibration. Each toggle's prefs key and asset names come from its
        // button name, for example SoundOn and SoundOff.
        foreach (var vibrates in new[] { false, true })
        {
            var toggle = Button(vibrates ? "Vibration" : "Sound", mainMenu);
            var onOff = toggle.AddComponent<SoundOnOff>();
            onOff.isVibreur = vibrates;
            onOff.PrefName = toggle.name;
            onOff.MyCamera = myCamera;
            onOff.Texture1 = Tex(toggle.name + "On");
            onOff.Texture3 = Tex(toggle.name + "Off");
            onOff.Mat1 = Mat(toggle.name + "On");
            onOff.Mat3 = Mat(toggle.name + "Off");
            onOff.Icone = Obj(toggle.name + "Icon", toggle);
            onOff.Icone.AddComponent<MeshRenderer>().material = Mat(toggle.name + "Icon");
        }
        Button("LeaderBoard", mainMenu).AddComponent<LeaderBoard>().MyObject = leaderBoard;
        Button("MoreGames", mainMenu).AddComponent<VisitPage>();
        var noAdsBtn = Button("NoAds", mainMenu);
        var noAds = noAdsBtn.AddComponent<NoAds>();
        // The NoAds button carries a StoreService of its own, while NoAds.MyStore points at the
        // shared StoreService object.
        noAdsBtn.AddComponent<StoreService>();
        noAds.MyStore = storeService;
        noAds.Message = "NoAds";
        noAds.Orange = Mat("Orange");
        noAds.Grey = Mat("Grey");

        // Stats, Store and CoinPage stand at x 30 with a Movements distance of -30; their children
        // and buttons are placed at the same x 30.
        var stats = Obj("Stats", x: 30);
        Moves(stats, -30);
        statistics.LastScore = Label(Obj("StatLastScore", stats, 30), "0");
        statistics.BestScore = Label(Obj("StatBestScore", stats, 30), "0");
        statistics.Coins = Label(Obj("StatCoins", stats, 30), "0");
        statistics.TotalCoins = Label(Obj("StatTotalCoins", stats, 30), "0");
        statistics.Visits = Label(Obj("StatVisits", stats, 30), "0");
        statistics.Plays = Label(Obj("StatPlays", stats, 30), "0");
        var statsBack = Button("StatsBack", stats).AddComponent<Store_btn>();

        var store = Obj("Store", x: 30);
        Moves(store, -30);
        var storeBack = Button("StoreBack", store).AddComponent<Store_btn>();
        var coinsBox = Obj("StoreCoinsBox", store, 30);
        Moves(coinsBox, 1);
        var storeCoins = Obj("StoreCoins", coinsBox, 30);
        var storeCoinsTm = Label(storeCoins, "0");
        storeCoins.AddComponent<Store_TotalCoins>().Store_Coins = storeCoinsTm;
        storeCoins.AddComponent<UpdateCoinsValue>().txt = storeCoinsTm;
        var tabs = new[] { Button("BallsTab", store), Button("BgTab", store) };
        for (var i = 0; i < 2; i++)
        {
            // Each tab is linked to the other through 1 - i. BallsTab starts hit, with message Out
            // and value -1; BgTab starts with In and +1.
            var tab = tabs[i].AddComponent<StoreSwitch_btn>();
            tab.Sound = Clip("click");
            tab.Store = store;
            tab.OtherBtn = tabs[1 - i];
            // Fresh TabOn and TabOff materials for each tab, so the two tabs never share a
            // Material.
            tab.ActivMat = Mat("TabOn");
            tab.DisActivMat = Mat("TabOff");
            tab.Hited = i == 0;
            tab.Message = i == 0 ? "Out" : "In";
            tab.Value = i == 0 ? -1 : 1;
        }

        // The coin page and its button, kept after Play.
        var getCoins = Button("GetCoins");
        var coinPage = Obj("CoinPage", x: 30);
        Moves(coinPage, -30);
        // Pack1 starts inactive; Play gets it and VideoPack below.
        var pack1 = Obj("Pack1", coinPage, 30, active: false);
        var videoPack = Obj("VideoPack", coinPage, 30);
        var buyer = Button("BuyCoins", coinPage).AddComponent<Buyer>();
        buyer.MyStore = storeService;
        buyer.Message = "BuyCoins";
        var coinsBack = Button("CoinsBack", coinPage);
        var getCoinsScript = getCoins.AddComponent<Store_btn>();
        // GetCoins carries three scripts: its slide, BackToStore with CoinsBack as Back and itself
        // as cl, and FromStore pointing at CoinsBack.
        var backToStore = getCoins.AddComponent<BackToStore>();
        backToStore.Stat = true;
        backToStore.Back = coinsBack;
        backToStore.cl = getCoins;
        getCoins.AddComponent<FromStore>().Obj = coinsBack;
        var coinsBackScript = coinsBack.AddComponent<Store_btn>();
        // Every button that slides a page. In-buttons send In and back buttons send Out to the
        // page they move.
        var slides = new[] { (storeBtnScript, store, "In"), (storeBack, store, "Out"), (statsBtnScript, stats, "In"),
            (statsBack, stats, "Out"), (getCoinsScript, coinPage, "In"), (coinsBackScript, coinPage, "Out") };
        foreach (var (slide, page, message) in slides)
        {
            slide.Sound = Clip("slide");
            slide.Store = page;
            slide.Message = message;
            // No button activates anything by default. Refresh is true only for StoreBtn and
            // StoreBack, while every button gets the store coin label.
            slide.ActivatingObj = new GameObject[0];
            slide.Refresh = page == store;
            slide.CoinsToRefresh = storeCoins;
        }
        // Must come after the loop, which would otherwise overwrite it with the empty array:
        // CoinsBack alone activates GetCoins.
        coinsBackScript.ActivatingObj = new[] { getCoins };

        playScript.CameraTarget = cameraTarget;
        playScript.Pause = pause;
        playScript.Store = store;
        playScript.MainMenu = mainMenu;
        playScript.Stats = stats;
        playScript.Pack1 = pack1;
        playScript.VideoPack = videoPack;

        // The game-over panel and the rate prompt.
        var gui = Obj("GUI_ExtraBall", active: false);
        // The panel starts inactive, so its buttons are neither found by name nor hit by rays
        // until it is activated.
        var guiScript = gui.AddComponent<GUI_Script>();
        var addBall = Button("AddBall", gui);
        var addBallScript = addBall.AddComponent<AddBall>();
        Moves(addBall, 5);
        var addBallPrice = Obj("AddBallPrice", gui);
        // The label text and Price are both 10 but are set separately; changing one does not
        // change the other.
        addBallScript.PriceTxt = Label(addBallPrice, "10");
        addBallScript.Sound = Clip("buy");
        addBallScript.Price = 10;
        addBallScript.Coins = coinsTm;
        addBallScript.CameraTarget = cameraTarget;
        addBallScript.GetCoins = getCoins;
        addBallScript.DisabledMat = Mat("Disabled");
        var restart = Button("Restart", gui);
        var restartScript = restart.AddComponent<Restart>();
        Moves(restart, 5);
        restartScript.fx = Obj("RestartFx", active: false);
        Moves(restartScript.fx, 1);
        restartScript.CameraTarget = cameraTarget;
        var submit = Button("Submit", gui);
        var submitScript = submit.AddComponent<ScoreSubmit>();
        Moves(submit, 5);
        submitScript.MyObject = leaderBoard;
        submitScript.MyScore = scoreText;
        var statScore = Obj("StatScore", gui).AddComponent<StatScore>();
        statScore.Score = scoreText;
        statScore.MyScore = Label(Obj("MyScore", statScore.gameObject), "0");
        statScore.HightScore = Label(Obj("HightScore", statScore.gameObject), "0");
        guiScript.Vanishing = new[] { addBallPrice };
        guiScript.Moving = new[] { addBall, restart, submit };

        // Rate starts inactive; each of its three buttons gets the panel as Rate.
        var rate = Obj("Rate", active: false);
        Moves(rate, 30);
        Button("RateSure", rate).AddComponent<RateSure>().Rate = rate;
        Button("RateNo", rate).AddComponent<RateNo>().Rate = rate;
        Button("RateNotNow", rate).AddComponent<RateNotNow>().Rate = rate;

        // The model of every ball, copied by the levels' Engine.
        var modelBall = Obj("ModelBall", z: 10, active: false);
        // The model is inactive at z 10, the depth of the levels. Goal.OnTriggerEnter acts only on
        // the tag "Ball", and copies keep the tag.
        modelBall.tag = "Ball";
        var ball = modelBall.AddComponent<Ball>();
        modelBall.AddComponent<Controls>();
        var ballRenderer = modelBall.AddComponent<MeshRenderer>();
        ballRenderer.material = Mat("Ball1Mat");
        // The ball's own renderer starts off, while IntroBall has a renderer of its own with
        // another material of the same name.
        ballRenderer.enabled = false;
        var trail = modelBall.AddComponent<TrailRenderer>();
        trail.time = 0.5f;
        trail.material = Mat("Ball1Trail");
        modelBall.AddComponent<Rigidbody>();
        modelBall.AddComponent<HingeJoint>();
        modelBall.AddComponent<Collider>();
        // Children are placed at the model's x and y at z 10, so they move with each copy of the
        // model.
        var axe = Obj("Axe", modelBall, z: 10);
        var rope = Obj("Rope", modelBall, z: 10);
        Moves(rope, 1, "y");
        var introBall = Obj("IntroBall", modelBall, z: 10);
        Moves(introBall, 1.5f);
        introBall.AddComponent<MeshRenderer>().material = Mat("Ball1Mat");
        var ropeAxe = axe.AddComponent<RopeAxe>();
        ropeAxe.Rope = rope;
        ropeAxe.IntroBall = introBall;
        var lightFx = Obj("LightFx", modelBall, z: 10);
        var lightFxBurst = Obj("LightFxBurst", lightFx, z: 10, active: false);
        lightFxBurst.AddComponent<AutoDestroy>();
        lightFx.AddComponent<LightBallDestroy>().Fx_Destroy = lightFxBurst;
        // Ball's Rope field gets the Axe object, whose RopeAxe holds the Rope. Instantiate
        // redirects references to objects inside the model, such as Axe and FxPos, to each copy's
        // own children. CameraTarget and the explosion prefab stay shared.
        ball.Rope = axe;
        ball.Fx_Destroy = fxExplosion;
        ball.Fx_Pos = Obj("FxPos", modelBall, z: 10);
        ball.CameraTarget = cameraTarget;
        ball.MainMat = Mat("pol1Mat");
        // Fifteen textures, BallTexture0 to BallTexture14.
        ball.Textures = new Texture[15];
        for (var i = 0; i < 15; i++) ball.Textures[i] = Tex("BallTexture" + i);

        // Name and price pairs; each price becomes both the price label's text and PriceInt.
        var ballItems = new[] { ("Ball1", 0), ("Ball2", 50), ("pol1", 100) };
        var bgItems = new[] { ("Bg1", 0), ("Bg2", 50) };
        var items = new Dictionary<string, GameObject>();
        foreach (var (list, isBackground) in new[] { (ballItems, false), (bgItems, true) })
            foreach (var (name, price) in list)
            {
                // Item buttons are children of Store, so they take its x 30 and the next rows.
                var g = Button(name, store);
                items[name] = g;
                var item = g.AddComponent<Store_Item>();
                item.isBackground = isBackground;
                item.UnlockSound = Clip("unlock");
                item.BuySound = Clip("buy");
                item.ID = name;
                item.LockedMat = Mat(name + "Locked");
                item.UnLockedMat = Mat(name + "Unlocked");
                item.SelectedMat = Mat(name + "Selected");
                item.Preview = Obj(name + "Preview", g, 30);
                item.Preview.AddComponent<MeshRenderer>();
                item.PreviewLockedMat = Mat("PreviewLocked");
                item.PreviewMat = Mat(name + "Preview");
                item.Price = Obj(name + "Price", g, 30);
                Label(item.Price, price.ToString());
                item.PriceInt = price;
                item.PreviewBall = Obj(name + "PreviewBall", g, 30, active: false);
                // Background items get the scene's Bg object as ModelBall, and ball items get the
                // ball model.
                item.ModelBall = isBackground ? bg : modelBall;
                // Ball1, pol1 and Bg1 share a Material already in use: Ball1 gets the model
                // renderer's, pol1 the ball's MainMat and Bg1 the grey background's. Ball2 and Bg2
                // get new ones named Ball2Mat and Bg2Mat.
                item.ItemBallMat = name == "pol1" ? ball.MainMat : name == "Ball1" ? ballRenderer.material : name == "Bg1" ? bgMat : Mat(name + "Mat");
                item.ItemBallTrailRendererMat = Mat(name + "Trail");
                item.ModelIntroBall = introBall;
                item.ModelFX = ball;
                item.ItemFX = fxExplosion;
                item.Coins = storeCoinsTm;
                item.Coins_Store = getCoins;
            }
        // A second pass because OtherItems points at buttons made later in the first pass. Each
        // item lists only the others of its own kind: Ball1 gets Ball2 and pol1, and Bg1 gets Bg2.
        foreach (var (list, _) in new[] { (ballItems, false), (bgItems, true) })
            foreach (var (name, _) in list)
                items[name].GetComponent<Store_Item>().OtherItems = list.Where(o => o.Item1 != name).Select(o => items[o.Item1]).ToArray();
        firstVisit.OrignalBall = items["Ball1"];
        firstVisit.OrignalBg = items["Bg1"];

        // The fifty levels: the camera shows Level0 at Play, then one more at each passed goal.
        var levels = new GameObject[50];
        var boxMat = Mat("Box");
        var spikeMat = Mat("BoxSpiky");
        var arrowOn = Mat("ArrowOn");
        var arrowOff = Mat("ArrowOff");
        for (var i = 0; i < 50; i++)
        {
            // Levels stand 100 units apart on x, from 0 to 4900, at z 10; every part below is
            // placed relative to that x.
            float x = 100 * i, z = 10;
            var level = levels[i] = Obj("Level" + i, x: x, z: z, active: false);
            var engine = level.AddComponent<Engine>();
            // Spawn, three units up, is given to Engine as its Ball.
            engine.Ball = Obj("Spawn", level, x, 3, z);
            engine.ModelBall = modelBall;
            engine.BallsText = ballsTm;
            engine.CameraTarget = cameraTarget;
            var box = Obj("Box", level, x, -2, z);
            // Twice as wide as tall, so a ray hits it anywhere from x - 1 to x + 1 and within half
            // a unit of y -2.
            box.transform.localScale = new Vector3(2, 1, 1);
            engine.Obstacles = new[] { box };
            var boxScript = box.AddComponent<Box>();
            boxScript.Sound = Clip("bounce");
            boxScript.Bound = true;
            var bound = box.AddComponent<Bound>();
            Moves(box, 1);
            box.AddComponent<AudioSource>();
            box.AddComponent<MeshRenderer>().material = boxMat;
            box.AddComponent<Collider>();
            // Spikes start inactive, half a unit under the box, tagged Spike, and are handed to
            // Bound.
            var spikes = Obj("Spikes", level, x, -2.5f, z, active: false);
            spikes.AddComponent<Spike>();
            Moves(spikes, 0.5f, "y");
            spikes.AddComponent<Collider>();
            spikes.tag = "Spike";
            var flech = Obj("Flech", level, x, -1, z);
            var flechScript = flech.AddComponent<Flech>();
            // One arrow a unit to the left of the level and one a unit to the right, both starting
            // with ArrowOn, the same material given as aMaterial.
            flechScript.Obj1 = Obj("Arrow1", flech, x - 1, -1, z);
            flechScript.Obj1.AddComponent<MeshRenderer>().material = arrowOn;
            flechScript.Obj2 = Obj("Arrow2", flech, x + 1, -1, z);
            flechScript.Obj2.AddComponent<MeshRenderer>().material = arrowOn;
            flechScript.aMaterial = arrowOn;
            flechScript.dMaterial = arrowOff;
            bound.Sound = Clip("spikes");
            bound.SpikeMat = spikeMat;
            bound.OriginalMat = boxMat;
            bound.Spikes = spikes;
            bound.Flech = flech;
            bound.Value = 0.5f;
            var coin = Obj("Coin", level, x + 1, 0, z);
            var coinScript = coin.AddComponent<Coin>();
            coin.AddComponent<Collider>();
            coinScript.Fx_Coin = Obj("Fx_Coin", coin, x + 1, 0, z, active: false);
            coinScript.Fx_Coin.AddComponent<AutoDestroy>();
            coinScript.Fx_Bonus = fxBonus;
            coinScript.tm = coinsTm;
            // Goal at y -6 gets the score and the camera target, so a ball entering it sends up
            // with 1 to Score and Next to CameraTarget.
            var goal = Obj("Goal", level, x, -6, z);
            var goalScript = goal.AddComponent<Goal>();
            goal.AddComponent<Collider>();
            goalScript.CameraTarget = cameraTarget;
            goalScript.Score = score;
            // Mover, three units right and three down, moves two units in a ping-pong loop with Ai
            // on.
            var mover = Obj("Mover", level, x + 3, -3, z);
            mover.AddComponent<Mover>();
            var moving = Moves(mover, 2);
            moving.Ai = true;
            moving.LoopType = iTween.LoopType.pingPong;
            mover.AddComponent<Collider>();
            // MovingSound stands opposite Mover, three units to the left.
            var movingSound = Obj("MovingSound", level, x - 3, -3, z);
            var movingSoundScript = movingSound.AddComponent<MovingSound>();
            movingSoundScript.In = Clip("whooshIn");
            movingSoundScript.Out = Clip("whooshOut");
            movingSound.AddComponent<AudioSource>();
            movingSound.AddComponent<Collider>();
        }

        // Added after the level array is filled. Because of the build flag, its Awake runs only
        // after all of these fields are set either way.
        var target = cameraTarget.AddComponent<CameraTarget>();
        target.Bg = bg;
        target.Distance = 20;
        target.FinishDistance = -10;
        target.StartDistance = 5;
        target.Levels = levels;
        target.Scores_Text = scoresText;
        target.Score = score;
        target.BonusContainer = bonusContainer;
        // Sixty zeros, ten more entries than there are levels.
        target.Picks = new int[60];
        target.GUI_ExtraBall = gui;
        target.Pause = pause;
        target.Rate = rate;
        target.MyCamera = myCamera;
        target.Fx_LightBall = fxLightBall;
        target.MainAudio = mainAudio;
        target.LightBallAudio = lightBallAudio;
        target.FireFx = fireFx;
        target.GlowFx = glowFx;
        target.FireBall_ui = fireBallUi;
        // LightBallToggle also gets Fx_LightBall.
        cameraTarget.AddComponent<LightBallToggle>().Fx_LightBall = fxLightBall;
    }
}
