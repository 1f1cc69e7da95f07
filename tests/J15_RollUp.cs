/*
 * Feeds items to the katamari on stage 1 by touching them with its trigger. Item26 sticks, grows
 * the size to 40 mm, and shows the pickup panel and model. Item27 reaches 50 mm and level 2, which
 * scales the ball, trigger and camera offset by 1.2 and moves the character. Item90 is too large
 * and bounces off, and a copy without a Rigidbody is also rejected and stays under its parent.
 */
using UnityEngine;
using Xunit;

public class J15_RollUp : Play
{
    const string P = "GameMangaer/Stg/Stg1_naka0(Clone)/";

    [Fact]
    public void J15_ItemsAtTheLevelStickAndGrowTheKatamariABiggerOneBounces()
    {
        DateManager.Stg_Serect = 1;
        Run("load Game", "click Canvas/Start Btn_Skip");
        GameMangaer g = GameObject.Find("GameMangaer").GetComponent<GameMangaer>();
        GameObject item = GameObject.Find(P + "Item26");
        string said = Run("touch Katamari/Trigger " + P + "Item26");
        // 40 mm reads as 4cm 0mm in the goal panel, while the pickup panel shows the item's own
        // 1cm 0mm.
        Assert.Equal(40, g.Get_gensaisu());
        Assert.Equal("Katamari", item.transform.parent.name);
        Assert.Equal(Item_Date.Item_Name[26], TextAt("Canvas/GetItem/Name"));
        Assert.Equal("<size=22>1cm</size><size=20>0mm</size>", TextAt("Canvas/GetItem/Point"));
        Assert.True(Shown("ItemCamera/Model26"));
        Assert.Contains("[sound] SE13", said);
        Assert.Equal("<size=30>4cm</size><size=25>0mm</size>", TextAt("Canvas/Mokuhyo/Gensaizu"));
        Assert.Equal(1, GameMangaer.Katamari_Lv);

        // the second reaches 50 mm: level 2
        Vector3 offset = GameObject.Find("Main Camera").transform.position - GameObject.Find("Katamari").transform.position;
        said = Run("touch Katamari/Trigger " + P + "Item27");
        Assert.Equal(2, GameMangaer.Katamari_Lv);
        Assert.Contains("[sound] SE4", said);
        Assert.False(Shown("ItemCamera/Model26"));
        Assert.True(Shown("ItemCamera/Model27"));
        Assert.Equal("LV:2\n次サイズ：100", TextAt("Canvas/Lv"));
        Assert.Equal(1.2f, GameObject.Find("Katamari/Ball").transform.localScale.x, 3);
        Assert.Equal(1.2f, GameObject.Find("Katamari/Trigger").GetComponents<SphereCollider>()[1].radius, 3);
        Assert.Equal(new Vector3(0, -0.31f, -0.69f), GameObject.Find("KatamariChar").transform.GetChild(0).localPosition);
        Vector3 offset2 = GameObject.Find("Main Camera").transform.position - GameObject.Find("Katamari").transform.position;
        // The camera offset is measured before the level-up and must be exactly 1.2 times larger
        // after it, matching the new ball scale.
        Assert.Equal(offset * 1.2f, offset2);

        // too big: it bounces off and the size stays
        said = Run("touch Katamari/Trigger " + P + "Item90", "frames 3");
        Assert.Equal(50, g.Get_gensaisu());
        Assert.Equal("Stg1_naka0(Clone)", GameObject.Find(P + "Item90").transform.parent.name);
        Assert.True(GameObject.Find(P + "Item90").GetComponent<Rigidbody>().velocity.y > 0);
        Assert.Matches("SE15|SE57|SE58", said);

        // a fixed one, without a Rigidbody, stays put
        Run("new Fixed", "new Item90 Fixed", "add Fixed/Item90 BoxCollider", "add Fixed/Item90 Item_Manager");
        GameObject.Find("Fixed/Item90").tag = "Item";
        said = Run("touch Katamari/Trigger Fixed/Item90");
        Assert.Matches("SE15|SE57|SE58", said);
        Assert.Equal("Fixed", GameObject.Find("Fixed/Item90").transform.parent.name);
    }
}
