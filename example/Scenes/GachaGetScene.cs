/*
 * Builds the Gacha_Get scene: six character stands (Stage/Char0 for one pull, Char1-5 for five)
 * each with its coin (tag GachaCoin), three stars, name, mystery character, particle and NEW seal,
 * six tables tagged Dai (Stage/Dai0-5), the coin counter and the again and exit buttons
 * (Manager/GachaGetMangaer Btn_Mouitido, Btn_Exit).
 */
using UnityEngine;

public static class GachaGetScene
{
    public static void Build()
    {
        Host.MainCamera();
        GameObject canvas = Host.Ui("Canvas");
        CoinManager coin = Host.Coin(canvas);
        GameObject btns = Host.Ui("Btns", canvas, 0, -500);
        Host.Image("Btn_Mouitido", btns, -200, 0);
        Host.Image("Btn_Exit", btns, 200, 0);
        GameObject target = Host.Obj("CoinTarget", null, 3, 5, 0);
        GameObject stage = Host.Obj("Stage");
        GameObject[] chars = new GameObject[6];
        GameObject[] dai = new GameObject[6];
        Char[] charS = new Char[6];
        for (int i = 0; i < 6; i++)
        {
            float x = i == 0 ? 0 : 1.2f * (i - 3);
            dai[i] = Host.Obj("Dai" + i, stage, x, -1, 0);
            dai[i].tag = "Dai";
            dai[i].AddComponent<BoxCollider>();
            GameObject c = chars[i] = Host.Obj("Char" + i, stage, x, 0, 0);
            GameObject coinObj = Host.Obj("Coin", c, 0, 1, 0);
            coinObj.tag = "GachaCoin";
            coinObj.AddComponent<BoxCollider>();
            Host.Add<GachaCoin>(coinObj, "_coinManager", coin, "_rb", coinObj.AddComponent<Rigidbody>(), "_up", 0f, "_right", 0f,
                "_time_cnt_Max", 0.5f, "_targetObj", target);
            GameObject[] star = { Host.Obj("Star1", c, -0.5f, 2, 0), Host.Obj("Star2", c, 0, 2, 0), Host.Obj("Star3", c, 0.5f, 2, 0) };
            charS[i] = Host.Add<Char>(c, "_coinObj", coinObj, "_star", star, "_char_name", Host.Text("Name", c), "_nazoChar", Host.Obj("Nazo", c),
                "_particle", Host.Off(Host.Obj("Particle", c)), "_newSprite", Host.Off(Host.Obj("New", c, 0.5f, 1.5f, 0)), "_nam", i);
            c.SetActive(false);
        }
        Host.Part<GachaGetMangaer>(Host.Obj("Manager"), "_charObj", chars, "_char", charS, "_btn_gloop", btns, "_daiObj", dai,
            "_toumeiObj", Host.Image("Toumei", canvas));
    }
}
