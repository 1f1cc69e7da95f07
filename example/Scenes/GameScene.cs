/*
 * Builds the Game scene. Roots: AdfurikunMovieRewardUtility, AdfuriMoveManger (tagged Ad), Canvas
 * (Start with StartMangaer: Btn_Skip; the king's bubble Start/Ousama/Hukidashi: Btn_Put; Time,
 * Mokuhyo, GetItem, Coin, Dash, Stop: Btn_Stop/Btn_Exit/Btn_Title/Btn_Map/Btn_ReStart, Tukomi:
 * Serifu_Set N, TimeOut: Btn_Continue), Katamari (the rolling body; Ball with KatamariManager:
 * Btn_Down 1|0, Btn_Up 1|0, Btn_Dash; Trigger with ObjJointTrigar), KatamariChar, GameMangaer with the
 * pieces under GameMangaer/Stg, Main Camera, ItemCamera (Item3D's models) and, inactive until the
 * result, ResultCamera and ResultCanvas (Btn_Exit, Ad_Start). Stage piece prefabs Stg<n>_mae0,
 * _naka0, _naka1, _ato0 (stage 9 has no ato) are 20 long, with chk/chkSize, chk/chkEnd,
 * chk/chkStg, items Item<N> of the stage's levels, a Coin and DashItem0/1. Components are made in
 * the order their Start must run: the time-out window before GameMangaer, which hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in one pass with no frame between steps. When two scripts refer to each other,
/// the one made first gets its reference afterwards through Fields.Set. GameMangaer refers to
/// nearly everything, so it gets its fields last.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The length of one stage piece: chkSize spans it, chkEnd sits at its back edge, -Len/2, and
    /// the katamari starts two lengths out, at z 40.
    /// </summary>
    const float Len = 20f;

    public static void Build()
    {
        Host.Obj("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility>();
        GameObject ad = Host.Obj("AdfuriMoveManger");
        ad.tag = "Ad";
        ad.AddComponent<AdfuriMoveManger>();

        // the play's display
        GameObject canvas = Host.Ui("Canvas");
        GameObject start = Host.Ui("Start", canvas);
        GameObject ousama = Host.Ui("Ousama", start, 0, 200);
        // Bubble puts a King under ousama, which Find(ousama, "King") looks up below; the returned
        // controller lives on Hukidashi, and that object is handed on as the bubble.
        TextController startText = Bubble(ousama);
        GameObject btnTap = Host.Image("Btn_Tap", start);
        GameObject btnSkip = Host.Image("Btn_Skip", start, 250, 500);
        GameObject time = Host.Ui("Time", canvas, -250, 550);
        Animator timeAnimator = time.AddComponent<Animator>();
        GameObject mokuhyo = Host.Ui("Mokuhyo", canvas, 200, 550);
        GameObject moya = Host.Image("Moya", mokuhyo);
        // The ring turns at -90 about z but starts disabled; StartMangaer receives it as
        // _moveRevolution.
        MoveRevolution ring = Host.Add<MoveRevolution>(Host.Image("Ring", mokuhyo), "_rotationZ", -90);
        ring.enabled = false;
        Text lv = Host.Text("Lv", canvas);
        GameObject getItem = Host.Image("GetItem", canvas, -447, -198);
        GameObject getItem3D = Host.Image("GetItem3D", canvas, -447, -198);
        CoinManager coin = Host.Coin(canvas);
        GameObject dash = Host.Ui("Dash", canvas, 0, 450);
        // Five gauges, 50 apart and centred, at x -100, -50, 0, 50 and 100.
        GameObject[] gauge = new GameObject[5];
        for (int i = 0; i < gauge.Length; i++)
        {
            gauge[i] = Host.Image("Gauge" + i, dash, -100 + 50 * i, 0);
        }
        DashMangaer dashMangaer = Host.Add<DashMangaer>(dash, "_gauge", gauge);
        GameObject dashObj = Host.Image("DashEffect", canvas);
        GameObject btnL = Host.Image("Btn_L", canvas, -200, -500);
        GameObject btnR = Host.Image("Btn_R", canvas, 200, -500);
        Host.Image("Btn_Dash", canvas, 0, -500);
        GameObject bgmName = Host.Ui("BgmName", canvas, 0, 400);
        BgmNameMangaer bgmNameMangaer = Host.Add<BgmNameMangaer>(bgmName, "_nameText", Host.Text("Text", bgmName));
        GameObject stop = Host.Image("Stop", canvas, 250, 450);
        Host.Add<StopMangaer>(stop, "_stopSerect", Host.Image("Menu", stop));
        GameObject tukomi = Host.Ui("Tukomi", canvas, 0, -200);
        GameObject tukomiOusama = Host.Ui("Ousama", tukomi);
        TextController tukomiText = Bubble(tukomiOusama);
        // The same Ousama object fills both _tukomiObj and _ousamaToHukidashi; _gameMangaer is set
        // later, once GameMangaer exists.
        TukomiMangaer tukomiMangaer = Host.Add<TukomiMangaer>(tukomi, "_tukomiObj", tukomiOusama, "_ousamaToHukidashi", tukomiOusama,
            "_textController", tukomiText, "_osamaObj", Find(tukomiOusama, "King"), "_hukidashiObj", tukomiText.gameObject);

        // the time-out window, the rainbow and its video offer
        GameObject timeout = Host.Image("TimeOut", canvas);
        GameObject king = Host.Image("King", timeout, 0, 200);
        GameObject offer = Host.Ui("Ad", timeout, 0, -200);
        GameObject bar = Host.Ui("Bar", offer);
        // BarColor is sized 200 by 20; Size needs the RectTransform that Image gives it.
        Size(Host.Image("BarColor", bar), 200, 20);
        uGui_BarMove barMove = bar.AddComponent<uGui_BarMove>();
        Host.Image("Btn_Continue", offer, 0, -100);
        // The rainbow starts inactive; RainbowMangaer is added to it only after the result canvas
        // it points to exists.
        GameObject rainbow = Host.Off(Host.Ui("Rainbow", timeout));
        TimeOutMangaer timeOutMangaer = Host.Add<TimeOutMangaer>(timeout, "_osama", king, "_ad_Obj", offer, "_rainbow", rainbow,
            "_hukidashi", Host.Text("Hukidashi", timeout, "時間切レダヨ").gameObject, "_kaoAni", Host.Ui("Kao", king).AddComponent<Animator>(),
            "_kutiAni", Host.Ui("Kuti", king).AddComponent<Animator>(), "_bar", barMove);

        // the katamari: the body rolls, Ball spins it for a dash, Trigger rolls things up
        GameObject katamari = Host.Obj("Katamari", null, 0, 2.94f, Len * 2);
        katamari.tag = "Katamari";
        Rigidbody rb = katamari.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        katamari.AddComponent<Pauser>();
        GameObject ball = Host.Obj("Ball", katamari);
        ball.AddComponent<MeshRenderer>();
        ball.AddComponent<Pauser>();
        GameObject trigger = Host.Obj("Trigger", katamari);
        // Trigger holds two spheres, a solid one of radius 0.9 and a trigger of radius 1, so the
        // trigger reaches 0.1 past the solid surface; ObjJointTrigar gets them as _player_ball and
        // _hit_ball.
        SphereCollider playerBall = trigger.AddComponent<SphereCollider>();
        playerBall.radius = 0.9f;
        SphereCollider hitBall = trigger.AddComponent<SphereCollider>();
        hitBall.radius = 1f;
        hitBall.isTrigger = true;
        // This one katamariChar is later passed both as _charAnimation and as _katamariChar.
        katamariChar chara = Host.Add<katamariChar>(Host.Obj("KatamariChar"), "_katamari", katamari);

        // the game and its stage pieces
        GameObject game = Host.Obj("GameMangaer");
        game.tag = "GameMangaer";
        // Stg is created before the GameMangaer component and is handed to it as _stg_All.
        GameObject stg = Host.Obj("Stg", game);
        GameMangaer gameMangaer = game.AddComponent<GameMangaer>();
        game.AddComponent<Pauser>();
        // Collects each item number placed in any piece, once and in ascending order, so
        // ItemCamera gets exactly one model per item that can appear.
        SortedSet<int> used = new SortedSet<int>();
        for (int n = 1; n <= 9; n++)
        {
            // Field names are built from n, so n = 3 sets Prefab_Stg3_mae, Prefab_Stg3_naka and
            // Prefab_Stg3_ato. Stage 9 gets no ato, so 35 pieces are made in all.
            Fields.Set(gameMangaer, "Prefab_Stg" + n + "_mae", new[] { Piece(n, "mae0", used) });
            Fields.Set(gameMangaer, "Prefab_Stg" + n + "_naka", new[] { Piece(n, "naka0", used), Piece(n, "naka1", used) });
            if (n < 9)
            {
                Fields.Set(gameMangaer, "Prefab_Stg" + n + "_ato", new[] { Piece(n, "ato0", used) });
            }
        }

        GameObject camera = Host.MainCamera();
        // The camera sits 8 up and 10 behind the katamari's start along z, at (0, 8, 30).
        camera.transform.position = new Vector3(0, 8, Len * 2 - 10);
        CameraTargetMove cameraTargetMove = Host.Add<CameraTargetMove>(camera, "_target", katamari);
        GameObject itemCamera = Host.Obj("ItemCamera", null, 0, -100, 0);
        itemCamera.AddComponent<Camera>();
        // Indexed by item number, with one slot per entry of Item_Lv. Slots of items never placed
        // stay null, and each model made starts inactive under ItemCamera, 100 below the origin.
        GameObject[] models = new GameObject[Item_Date.Item_Lv.Length];
        foreach (int nam in used)
        {
            models[nam] = Host.Off(Host.Obj("Model" + nam, itemCamera));
        }
        Item3D item3D = Host.Add<Item3D>(itemCamera, "_item", models);

        // _yajirushiSprite holds yajirushi_on at index 0 and yajirushi at index 1.
        KatamariManager katamariManager = Host.Add<KatamariManager>(ball, "_charAnimation", chara, "_gameMangaer", gameMangaer,
            "_dashMangaer", dashMangaer, "_player", katamari, "_rb", rb, "_btn_L", btnL, "_btn_R", btnR,
            "_yajirushiSprite", new[] { new Sprite { name = "yajirushi_on" }, new Sprite { name = "yajirushi" } },
            "_btnL_Imgae", btnL.GetComponent<Image>(), "_btnR_Imgae", btnR.GetComponent<Image>(), "_dashObj", dashObj,
            "_dashAnimator", dashObj.AddComponent<Animator>(), "_moveText", Host.Text("MoveText", canvas));
        ObjJointTrigar objJointTrigar = Host.Add<ObjJointTrigar>(trigger, "_gameMangaer", gameMangaer, "_katamariMesh", ball,
            "_katamari", katamari, "_katamariManager", katamariManager, "_katamariObj", katamari,
            "_player_ball", playerBall, "_hit_ball", hitBall);
        StartMangaer startMangaer = Host.Add<StartMangaer>(start, "_timeObj", time, "_mokuhyoObj", mokuhyo,
            "_hukidashiObj", startText.gameObject, "_osamaObj", Find(ousama, "King"), "_ousamaToHukidashi", ousama,
            "_btn_Tap", btnTap, "_btn_Skip", btnSkip, "_startMangaer", start, "_textController", startText,
            "_gameMangaer", gameMangaer, "_moveRevolution", ring, "_charAnimation", chara, "_katamariManager", katamariManager);
        // Each of these three references points to an object made after its holder, so it is
        // filled in only now.
        Fields.Set(katamariManager, "_startMangaer", startMangaer);
        Fields.Set(tukomiMangaer, "_gameMangaer", gameMangaer);
        Fields.Set(timeOutMangaer, "_gameMangaer", gameMangaer);

        // the result: its 3-D stand and its canvas
        GameObject resultCamera = Host.Off(Host.Obj("ResultCamera", null, 0, 100, 0));
        resultCamera.AddComponent<Camera>();
        GameObject osamaOuji = Host.Obj("OsamaOuji", resultCamera);
        GameObject result = Host.Off(Host.Ui("ResultCanvas"));
        GameObject resultRainbow = Host.Image("Rainbow", result);
        GameObject resultTarget = Host.Ui("RainbowTarget", result, 0, 1000);
        GameObject score = Host.Ui("Score", result, 0, 200);
        GameObject resultCoin = Host.Ui("Coin", result, 0, 100);
        Text coinText = Host.Text("Text", resultCoin);
        GameObject hukidashiOk = Host.Image("Hukidashi_Ok", result, 0, 400);
        GameObject hukidashiNg = Host.Image("Hukidashi_Ng", result, 0, 400);
        Text mokuhyouText = Host.Text("Mokuhyou", result);
        // The mokuhyou text is set to pulse in a loop but starts disabled; ResultMangaer holds it
        // as _moveBigSmall.
        MoveBigSmall missMove = Host.Add<MoveBigSmall>(mokuhyouText.gameObject, "_loop", true);
        missMove.enabled = false;
        GameObject board = Host.Image("MasageBoard", result);
        ResultMangaer resultMangaer = Host.Add<ResultMangaer>(result, "_hosikuzu", Host.Off(Host.Obj("Hosikuzu", resultCamera)),
            "_gameMangaer", gameMangaer, "_coinManager", coin, "_kaminariObj", Host.Obj("Kaminari", resultCamera),
            "_resultCamera", resultCamera, "_osama_ouji", osamaOuji, "_katamari", katamari, "_katamariManager", katamariManager,
            "_katamariRigi", rb, "_itemCamera", itemCamera, "_GameMain", game, "_rainbowImage", resultRainbow,
            "_target", resultTarget, "_score", score, "_coin", resultCoin, "_btn_ad", Host.Image("Btn_Ad", result, -150, -300),
            "_btn_ok", Host.Image("Btn_Ok", result, 150, -300), "_score_text", Host.Text("Text", score), "_coin_text", coinText,
            "_coinMoveBigSmall", coinText.gameObject.AddComponent<MoveBigSmall>(), "_hukidashi_Ok", hukidashiOk,
            "_ok_text", Host.Text("Text", hukidashiOk), "_hukidashi_Ng", hukidashiNg, "_ng_text", Host.Text("Text", hukidashiNg),
            "_targetKatamari", Host.Obj("TargetKatamari", resultCamera, 0, 20, 0),
            "_kuti_animator", Host.Ui("Kuti", result).AddComponent<Animator>(), "_te_animator", Host.Ui("Te", result).AddComponent<Animator>(),
            "_bestObj", Host.Image("Best", result, 0, 300), "_mokuhyouText", mokuhyouText, "_moveBigSmall", missMove,
            "_haikeiAnimator", Host.Ui("Haikei", result).AddComponent<Animator>(), "_masageBoard", board,
            "_masageText", Host.Text("Text", board));
        // This manager links the play canvas, the result canvas and ResultMangaer, so it can only
        // be added once all three exist.
        Host.Add<RainbowMangaer>(rainbow, "_canvas", canvas, "_resultCanvas", result, "_resultMangaer", resultMangaer,
            "_rainbowImage", Host.Image("Image", rainbow, 0, 1000), "_target", Host.Ui("Target", rainbow));

        // Both item displays get their GetItem here, because GameMangaer's fields read them back
        // with GetComponent.
        Host.Add<GetItem>(getItem);
        Host.Add<GetItem>(getItem3D);
        // GameMangaer's fields are set last, once every object they point to exists; the Hun, Min,
        // Gensaizu, Name, Point and StgNam texts are created on the spot in this call.
        Host.Set(gameMangaer, "_startObj", start, "_moyaObj", moya, "_dengerObj", Host.Image("Denger", canvas),
            "_hunText", Host.Text("Hun", time), "_minText", Host.Text("Min", time),
            "_mokuhyouText", Host.Text("Text", mokuhyo), "_gensaizuText", Host.Text("Gensaizu", mokuhyo),
            "_getItem", getItem.GetComponent<GetItem>(), "_getItem_3D", getItem3D.GetComponent<GetItem>(),
            "_item3D", item3D, "_nameText", Host.Text("Name", getItem), "_pointText", Host.Text("Point", getItem),
            "_item_moveBigSmall", getItem3D.AddComponent<MoveBigSmall>(), "_objJointTrigar", objJointTrigar,
            "_katamariObj", katamari, "_coinManager", coin, "_stg_All", stg, "_timeoutObj", timeout,
            "_timeOutMangaer", timeOutMangaer, "_katamariChar", chara, "_charAnimation", chara,
            "_cameraTargetMove", cameraTargetMove, "_text_katamari_Lv", lv, "_text_stgNam", Host.Text("StgNam", canvas),
            "_bgmNameMangaer", bgmNameMangaer, "_katamariManager", katamariManager, "_timeAnimator", timeAnimator);
    }

    // A king with a speech bubble: Hukidashi holds the TextController that types the lines.
    static TextController Bubble(GameObject ousama)
    {
        // The king's mouth Animator sits on Kuti under King, which is placed at x -200 to the left
        // of the bubble, and TextController receives it as _ousamaKuti.
        Animator kuti = Host.Ui("Kuti", Host.Image("King", ousama, -200, 0)).AddComponent<Animator>();
        GameObject hukidashi = Host.Ui("Hukidashi", ousama, 50, 0);
        GameObject waku = Host.Image("Waku", hukidashi);
        Text text = Host.Text("Text", hukidashi);
        GameObject next = Host.Image("Next", hukidashi);
        TextControllerWaku textControllerWaku = Host.Add<TextControllerWaku>(hukidashi, "_wakuSpae", 10, "_fontSize", 20,
            "_fontHight", 24, "_myText", text, "_hukidashiSakiObj", Size(Host.Image("Saki", hukidashi), 40, 40),
            "_hukidashiObj", waku, "_textObj", text.gameObject, "_cursor", next);
        iTweenScale_One scale = Host.Add<iTweenScale_One>(hukidashi, "_start_Scalse", 0.5f, "_end_Scalse", 1f);
        return Host.Add<TextController>(hukidashi, "uiText", text, "_nextImage", next, "_textControllerWaku", textControllerWaku,
            "_iTweenScale_One", scale, "_ousamaKuti", kuti);
    }

    // A stage piece prefab of stage n: items rollable at the stage's first level, one too big and
    // three movers a level up, a coin and two dash items.
    static GameObject Piece(int n, string kind, SortedSet<int> used)
    {
        // The stage's first katamari level is 2n - 1, so stage 1 uses level 1 and stage 9 uses
        // level 17. For n = 2, lv is 3: three items of level 3 go at z -6, three of level 4 at z
        // 2, and one of level 5 at z 6.
        int lv = n * 2 - 1;
        GameObject piece = Host.Obj("Stg" + n + "_" + kind);
        GameObject chk = Host.Obj("chk", piece);
        // chkSize is a flat 10 by 0.1 box that spans the piece's full length in z.
        Host.Obj("chkSize", chk).AddComponent<MeshRenderer>().transform.localScale = new Vector3(10, 0.1f, Len);
        // chkEnd is placed at the back edge and chkStg across the middle, both as triggers; only
        // chkStg gets a tag.
        Wall("chkEnd", chk, -Len / 2);
        Wall("chkStg", chk, 0).tag = "chkStg";
        for (int i = 0; i < 3; i++)
        {
            // Three first-level items side by side at x -3, 0 and 3, indices 0 to 2 of that
            // level's list.
            Item(piece, Pick(lv, i), -3 + 3 * i, -6, used).AddComponent<BoxCollider>();
        }
        // Index 6 of level lv + 2, placed alone at the far end.
        Item(piece, Pick(lv + 2, 6), 0, 6, used).AddComponent<BoxCollider>();
        // This item gets Item_Manager's _move set to true, MasageTeki with an Animator on the same
        // object, and a capsule collider instead of a box.
        GameObject teki = Item(piece, Pick(lv + 1, 3), -3, 2, used);
        teki.AddComponent<CapsuleCollider>();
        Fields.Set(teki.GetComponent<Item_Manager>(), "_move", true);
        Host.Add<MasageTeki>(teki, "_animator", teki.AddComponent<Animator>());
        // AddComponent returns the BoxCollider, so its gameObject leads back to the item for
        // MasageJump.
        Item(piece, Pick(lv + 1, 4), 0, 2, used).AddComponent<BoxCollider>().gameObject.AddComponent<MasageJump>();
        Host.Add<MasageRevolution>(Item(piece, Pick(lv + 1, 5), 3, 2, used), "_rotationY", 90).gameObject.AddComponent<BoxCollider>();
        Pickup(piece, "Coin", -3, -2).AddComponent<Coin_Manager>();
        for (int i = 0; i < 2; i++)
        {
            Pickup(piece, "DashItem" + i, 2 + 2 * i, -2).AddComponent<DashItem_Mangaer>();
        }
        // GameMangaer's arrays receive MakePrefab's results.
        return Engine.MakePrefab(piece);
    }

    // a trigger across the piece at z
    static GameObject Wall(string name, GameObject chk, float z)
    {
        // Scaled 10 by 10 by 1, so the wall spans the piece's 10-wide floor.
        GameObject go = Host.Obj(name, chk, 0, 0, z);
        go.transform.localScale = new Vector3(10, 10, 1);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    static GameObject Item(GameObject piece, int nam, float x, float z, SortedSet<int> used)
    {
        // Each item placed records its number, and those numbers decide which models ItemCamera
        // gets.
        used.Add(nam);
        GameObject go = Host.Obj("Item" + nam, piece, x, 0.5f, z);
        go.tag = "Item";
        go.AddComponent<MeshRenderer>();
        // Every item is tagged Item and carries a MeshRenderer, Rigidbody, Item_Manager and
        // Pauser; the caller adds the collider.
        go.AddComponent<Rigidbody>();
        go.AddComponent<Item_Manager>();
        go.AddComponent<Pauser>();
        return go;
    }

    // a coin or dash item, tagged with its name's kind
    static GameObject Pickup(GameObject piece, string name, float x, float z)
    {
        GameObject go = Host.Obj(name, piece, x, 0.5f, z);
        // A name starting with Coin is tagged Coin, and any other name DashItem.
        go.tag = name.StartsWith("Coin") ? "Coin" : "DashItem";
        go.AddComponent<SphereCollider>().isTrigger = true;
        return go;
    }

    // the i-th item of katamari level lv, or of the highest level below it that has items
    static int Pick(int lv, int i)
    {
        // Walks down from lv to 1 and uses the first level that has items, with i wrapping around
        // that level's list. If level 4 holds items 7 and 9, Pick(4, 3) gives 9, since 3 % 2 is 1.
        // If no level from lv down has any items, i itself is returned.
        for (; lv > 0; lv--)
        {
            List<int> items = new List<int>();
            for (int k = 0; k < Item_Date.Item_Lv.Length; k++)
            {
                if (Item_Date.Item_Lv[k] == lv)
                {
                    items.Add(k);
                }
            }
            if (items.Count > 0)
            {
                return items[i % items.Count];
            }
        }
        return i;
    }

    static GameObject Find(GameObject parent, string name)
    {
        // Transform.Find looks only beneath parent, so each bubble's King is found under its own
        // Ousama even though several objects are named King.
        return parent.transform.Find(name).gameObject;
    }

    /// <summary>
    /// The cast only works for objects made with Ui or Image, whose transform is a RectTransform.
    /// </summary>
    static GameObject Size(GameObject go, float w, float h)
    {
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }
}
