/*
 * Builds the Title scene: the camera the character stands before, the bouncing logo, the balloons
 * that rise after 3 s and the start button (Manager/TitleManger Btn_Start).
 */
using UnityEngine;

public static class TitleScene
{
    public static void Build()
    {
        GameObject camera = Host.MainCamera();
        GameObject canvas = Host.Ui("Canvas");
        MoveBigSmall logo = Host.Image("Logo", canvas, 0, 300).AddComponent<MoveBigSmall>();
        GameObject husen = Host.Ui("Husen", canvas);
        for (int i = 0; i < 3; i++)
        {
            Host.Image("Husen" + i, husen, -200 + 200 * i, -850 + 100 * i).AddComponent<Husen>();
        }
        Host.Image("Btn_Start", canvas, 0, -300);
        Host.Part<TitleManger>(Host.Obj("Manager"), "_camera", camera, "_moveBigSmall", logo, "_husen", husen);
    }
}
