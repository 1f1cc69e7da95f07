/*
 * Checks the moving items on stage 1 and a knock-off. With the size at 0, Item68 moves toward -z
 * straight away, while Item70 stays unturned and Item69 stays at y 0.5. Touching Item68 while
 * small removes the last three items picked up, drops the size to 10 and pushes the katamari back.
 * Raising the katamari to level 2 then starts the turner and the jumper.
 */
using UnityEngine;
using Xunit;

public class J17_Movers : Play
{
    const string P = "GameMangaer/Stg/Stg1_naka1(Clone)/";

    static Transform T(string item) => GameObject.Find(P + item).transform;

    [Fact]
    public void J17_MoversStartAtTheirLevelAndATooBigEnemyKnocksOffThreeItems()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        GameMangaer g = GameObject.Find("GameMangaer").GetComponent<GameMangaer>();
        Fields.Set(g, "_gensaisu", 0);
        float z = T("Item68").position.z;
        Run("wait 1");
        Assert.True(T("Item68").position.z < z - 1);
        Assert.Equal(Quaternion.identity, T("Item70").rotation);
        Assert.Equal(0.5f, T("Item69").position.y);

        // four level 1 items, the last without a Rigidbody, then the enemy of level 2 throws the last three off
        GameObject first = GameObject.Find(P + "Item26");
        Run("new Fixed", "new Item26 Fixed", "add Fixed/Item26 BoxCollider", "add Fixed/Item26 Item_Manager");
        GameObject.Find("Fixed/Item26").tag = "Item";
        Run("touch Katamari/Trigger " + P + "Item26", "touch Katamari/Trigger " + P + "Item27",
            "touch Katamari/Trigger " + P + "Item28", "touch Katamari/Trigger Fixed/Item26");
        // From 0 the four items add up to 40 mm; after three are knocked off, 10 mm remains and
        // only the first item is still attached.
        Assert.Equal(40, g.Get_gensaisu());
        string said = Run("touch Katamari/Trigger " + P + "Item68");
        Assert.Contains("[sound] SE11", said);
        Assert.Equal(10, g.Get_gensaisu());
        Assert.Equal("Katamari", first.transform.parent.name);
        Assert.Single(GameObject.Find("Katamari").GetComponentsInChildren<Item_Manager>());
        Assert.True(GameObject.Find("Katamari").GetComponent<Rigidbody>().velocity.z < 0);

        // at level 2 the jumper jumps and the turner turns
        Fields.Set(g, "_gensaisu", 40);
        Run("touch Katamari/Trigger " + P + "Item27", "wait 2");
        Assert.Equal(2, GameMangaer.Katamari_Lv);
        Assert.NotEqual(Quaternion.identity, T("Item70").rotation);
        Assert.True(T("Item69").position.y > 0.5f);
    }
}
