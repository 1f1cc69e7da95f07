/*
 * Builds the Gacha scene: the coin counter, the pull buttons (Manager/GachaManager Btn_Gacha 1 or
 * 5, Btn_Back), the katamari that rolls toward the wall tagged GachaKabe, and its trigger child
 * with ObjJointKatamari (touch Katamari/Trigger Kabe hands on the contact).
 */
using UnityEngine;

public static class GachaScene
{
    public static void Build()
    {
        Host.MainCamera();
        GameObject canvas = Host.Ui("Canvas");
        CoinManager coin = Host.Coin(canvas);
        Host.Image("Btn_Gacha1", canvas, -200, -500);
        Host.Image("Btn_Gacha5", canvas, 200, -500);
        Host.Image("Btn_Back", canvas, -250, 700);
        GameObject kabe = Host.Obj("Kabe", null, 0, 0, 5);
        kabe.tag = "GachaKabe";
        kabe.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        GameObject katamari = Host.Obj("Katamari", null, 0, 0, -5);
        Rigidbody rb = katamari.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        katamari.AddComponent<SphereCollider>();
        GameObject trigger = Host.Obj("Trigger", katamari);
        trigger.AddComponent<SphereCollider>().isTrigger = true;
        GachaManager gacha = Host.Part<GachaManager>(Host.Obj("Manager"), "_coinManager", coin, "_katamariRb", rb);
        Host.Add<ObjJointKatamari>(trigger, "_gachaManager", gacha, "_particle", Host.Obj("Particle", katamari));
    }
}
