/*
 * Builds the Stg_Serect scene: the planet that spins on a level up, the buttons the tutorial shows
 * step by step, the level-up, no-coins, tutorial, mission, video-coin, review and setting windows,
 * the balloon, the coin counter and the video objects. The scripts sit under Manager (one object
 * each, named after the script); the setting window holds Setting and SettingMangaer.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each screen object, window and manager is built here, and then the managers are wired to one
/// another through named fields, in an order where each reference exists before it is handed on.
/// </summary>
public static class StgSerectScene
{
    public static void Build()
    {
        // Kept so Stg_Serect_Mangaer can receive the camera object as _char_put.
        GameObject camera = Host.MainCamera();
        // The ad object is tagged "Ad" and carries AdfuriMoveManger. The rewarded-video utility
        // gets an object of its own.
        GameObject ad = Host.Obj("Ad");
        ad.tag = "Ad";
        ad.AddComponent<AdfuriMoveManger>();
        Host.Obj("AdfurikunMovieRewardUtility").AddComponent<AdfurikunMovieRewardUtility>();
        // The 3D planet sits at z 5 with no parent. LvUpMangaer receives it as _katamari3D, and
        // Stg_Serect_Mangaer receives its MoveRevolution.
        GameObject planet = Host.Obj("Katamari", null, 0, 0, 5);
        MoveRevolution revolution = Host.Add<MoveRevolution>(planet, "_rotationY", 180);

        GameObject canvas = Host.Ui("Canvas");
        // One CoinManager is shared by LvUpMangaer, DailyMissonMangaer and KoukokuGetManger, so
        // each coin change they pass to Coin_Set lands on the same shown counter.
        CoinManager coin = Host.Coin(canvas);
        GameObject toumei = Host.Image("Toumei", canvas);
        Host.Image("Btn_Start", canvas, 0, -400);
        GameObject roket = Host.Image("Btn_Roket", canvas, -250, 650);
        GameObject gacha = Host.Image("Btn_Gacha", canvas, 250, -600);
        GameObject itoko = Host.Image("Btn_Itoko", canvas, -250, -600);
        Host.Image("Btn_Games", canvas, 250, 400);
        Host.Image("Btn_Setting", canvas, 250, 500);
        // Each level button gets a child price tag 80 units below it. Both tags are named Kakaku
        // and are told apart only by their parent.
        GameObject kLv = Host.Image("KatamariLV", canvas, -200, -200);
        GameObject tLv = Host.Image("TimeLV", canvas, 200, -200);
        GameObject kKakaku = Host.Image("Kakaku", kLv, 0, -80);
        GameObject tKakaku = Host.Image("Kakaku", tLv, 0, -80);
        GameObject lvUp = Host.Image("LvUp", canvas);
        GameObject okanenai = Host.Image("Okanenai", canvas);
        GameObject tutorial = Host.Image("Tutorial", canvas);
        GameObject daily = Host.Image("DailyMisson", canvas);
        GameObject missonGet = Host.Image("MissonGet", canvas);
        GameObject kWindow = Host.Image("KoukokuCoinGet", canvas);
        GameObject board = Host.Image("MasageBoard", canvas, 0, 200);
        GameObject review = Host.Image("Review", canvas);
        GameObject btnMisson = Host.Image("Btn_Misson", canvas, -500, 200);
        GameObject kikyu = Host.Image("Kikyu", canvas, 0, 500);
        GameObject arrow = Host.Image("Yajirushi", canvas);
        GameObject setting = Host.Image("Setting", canvas);

        // what a setting's toggles show and set
        setting.AddComponent<Setting>();
        SettingMangaer settingMangaer = setting.AddComponent<SettingMangaer>();
        ToggleGroup group = Host.Ui("Quality", setting).AddComponent<ToggleGroup>();
        // There is one quality toggle per label, in this order, so a toggle's index in _toggle
        // matches its label.
        string[] labels = { "最低", "低い", "ふつう", "最高" };
        Toggle[] toggles = new Toggle[labels.Length];
        for (int i = 0; i < labels.Length; i++)
        {
            // The toggles are stacked 100 apart downward from y 150, giving 150, 50, -50 and -150.
            toggles[i] = Host.Ui("Quality" + i, group.gameObject, 0, 150 - 100 * i).AddComponent<Toggle>();
            // Joining the group means switching one toggle on turns the others off.
            toggles[i].group = group;
            Host.Text("Label", toggles[i].gameObject, labels[i]);
            // All four toggles report their changes to the same Toggle_Quality handler.
            Host.OnChange(toggles[i], settingMangaer.Toggle_Quality);
        }
        // These fields are set after the loop, so SettingMangaer receives the group and a full
        // array of four toggles.
        Fields.Set(settingMangaer, "toggleGroup", group);
        Fields.Set(settingMangaer, "_toggle", toggles);
        // The window is hidden only once its contents are built. Stg_Serect_Mangaer holds it as
        // _setting.
        setting.SetActive(false);

        GameObject m = Host.Obj("Manager");
        // Five of these six points sit 100 units above Btn_Start, KatamariLV, TimeLV, Btn_Gacha
        // and Btn_Itoko, the last four being the buttons also passed below. The second point sits
        // 180 units below Btn_Roket.
        Vector2[] za = { new Vector2(0, -300), new Vector2(-250, 470), new Vector2(-200, -100), new Vector2(200, -100),
            new Vector2(250, -500), new Vector2(-250, -500) };
        // This is built first because Stg_Serect_Mangaer and LvUpMangaer both take this instance,
        // so it must already exist.
        Tutorial_Mangaer tutorialMangaer = Host.Part<Tutorial_Mangaer>(m, "_tutorial_Gamen", tutorial, "_text", Host.Text("Text", tutorial),
            "_yajirushi", arrow, "_za", za, "_roket", roket, "_katamariLV", kLv, "_timeLV", tLv, "_gatya", gacha, "_itoko", itoko);
        // Built before LvUpMangaer, which takes it as _stg_Serect_Mangaer. The rocket button also
        // gets its Map_Roket component here.
        Stg_Serect_Mangaer stg = Host.Part<Stg_Serect_Mangaer>(m, "_map_Roket", roket.AddComponent<Map_Roket>(), "_toumei", toumei,
            "_katamariMoveRevolution", revolution, "_setting", setting, "_char_put", camera, "_tutorial_Mangaer", tutorialMangaer);
        // _namber holds Lv_Max sprites with no texture, named Lv1 upward, with index 0 holding
        // Lv1. The Bikuri marks sit 60 right and 60 up on each level button. _lvUp_btn is the text
        // inside the Btn_Ok button in the level-up window.
        LvUpMangaer lvUpMangaer = Host.Part<LvUpMangaer>(m, "_stg_Serect_Mangaer", stg,
            "_namber", Enumerable.Range(1, DateManager.Lv_Max).Select(i => new Sprite { name = "Lv" + i }).ToArray(),
            "_katamariObj", kLv, "_timeObj", tLv, "_katamariBikuri", Host.Image("Bikuri", kLv, 60, 60), "_timeBikuri", Host.Image("Bikuri", tLv, 60, 60),
            "_katamariLVImage", Host.Image("Lv", kLv).GetComponent<Image>(), "_timeLVImage", Host.Image("Lv", tLv).GetComponent<Image>(),
            "_katamri_text", Host.Text("Text", kKakaku), "_time_text", Host.Text("Text", tKakaku), "_lvUpGamen", lvUp,
            "_katamari_kakaku", kKakaku, "_time_kakaku", tKakaku, "_lvUp_setumei", Host.Text("Text", lvUp),
            "_lvUp_btn", Host.Text("Text", Host.Image("Btn_Ok", lvUp, 0, -200)), "_okanenai_Gamen", okanenai,
            "_okanenai_setumei", Host.Text("Text", okanenai), "_katamari3D", planet, "_coinManager", coin, "_tutorial_Mangaer", tutorialMangaer);
        // MissonOut is at the mission button's own starting place (-500, 200), and MissonIn is 250
        // units to its right.
        DailyMissonMangaer dailyMangaer = Host.Part<DailyMissonMangaer>(m,
            "_targetObj", new[] { Host.Ui("MissonIn", canvas, -250, 200), Host.Ui("MissonOut", canvas, -500, 200) }, "_toumei", toumei,
            "_coinManager", coin, "_btn_Misson", btnMisson, "_nokoriTime", Host.Text("Time", btnMisson), "_dailyMisson", daily,
            "_rikuestText", Host.Text("Text", daily), "_dailyMisson_get", missonGet, "_coingetText", Host.Text("Text", missonGet));
        // Btn_Misson is added only now, once the mission manager exists to be handed to it.
        Host.Add<Btn_Misson>(btnMisson, "_dailyMissonMangaer", dailyMangaer);
        // The balloon and KoukokuGetManger point at each other. The component is added first so
        // the manager can take it, then Fields.Set fills in the back link. All of this finishes
        // inside Build, before Btn_CoinGet.Start calls Coin_Set through that link.
        Btn_CoinGet btnCoinGet = kikyu.AddComponent<Btn_CoinGet>();
        KoukokuGetManger koukoku = Host.Part<KoukokuGetManger>(m, "_btn_CoinGet", kikyu, "_btn_CoinGetS", btnCoinGet,
            "_koukokuCoinGet", kWindow, "_setumei", Host.Text("Text", kWindow), "_coinManager", coin, "_lvUpMangaer", lvUpMangaer,
            "_masageBoard", board, "_masageText", Host.Text("Text", board));
        Fields.Set(btnCoinGet, "_koukokuGetManger", koukoku);
        // ReviewMangaer is given only its window.
        Host.Part<ReviewMangaer>(m, "_gamen", review);
    }
}
