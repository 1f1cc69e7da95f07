/*
 * Builds the Space_World scene: the seven planets, the best score (the eighth bounce, for a new
 * best), the king with his words and mouth, the rocket, and the back button
 * (Manager/Uchu_Mangaer Btn_Modoru).
 */
using UnityEngine;

public static class SpaceWorldScene
{
    public static void Build()
    {
        Host.MainCamera();
        GameObject planets = Host.Obj("Planets");
        GameObject[] stg = new GameObject[DateManager.Stg_Max];
        MoveBigSmall[] bigSmall = new MoveBigSmall[DateManager.Stg_Max + 1];
        for (int i = 0; i < stg.Length; i++)
        {
            stg[i] = Host.Obj("Planet" + (i + 1), planets, -3 + i, 0, 0);
            bigSmall[i] = stg[i].AddComponent<MoveBigSmall>();
        }
        GameObject canvas = Host.Ui("Canvas");
        GameObject best = Host.Ui("Best", canvas, 0, 500);
        bigSmall[stg.Length] = best.AddComponent<MoveBigSmall>();
        GameObject ousama = Host.Image("Ousama", canvas, 0, 300);
        Host.Image("Btn_Modoru", canvas, -250, 700);
        Uchu_Roket roket = Host.Image("Roket", canvas, 0, -800).AddComponent<Uchu_Roket>();
        Host.Part<Uchu_Mangaer>(Host.Obj("Manager"), "_uchu_Roket", roket, "_toumei", Host.Image("Toumei", canvas), "_stg_Obj", stg,
            "_bigSmall", bigSmall, "_ousamaGloop", ousama, "_ousama_text", Host.Text("Text", ousama),
            "_kuti_animator", Host.Image("Kuti", ousama, 0, -100).AddComponent<Animator>(), "_best_text", Host.Text("Text", best));
    }
}
