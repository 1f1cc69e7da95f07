/*
 * Blank placeholders for the game's Resources: the character prefabs (an object with an Animator),
 * the animator controller, the share and test prefabs, and the sound clips.
 */
using UnityEngine;

public static class Assets
{
    public static void Register()
    {
        for (int i = 0; i < DateManager.Char_Max; i++)
        {
            Prefab(PrefabName.PrefabName_Set(i), true);
        }
        Prefab("Prefabs/TweetSave", false);
        Engine.RegisterResource("char_anime", new RuntimeAnimatorController { name = "char_anime" });
        for (int i = 0; i <= 66; i++)
        {
            Engine.RegisterResource("Sound/SE" + i, new AudioClip { name = "SE" + i });
        }
        for (int i = 0; i <= 16; i++)
        {
            Engine.RegisterResource("Sound/Bgm" + i, new AudioClip { name = "Bgm" + i });
        }
    }

    // an object named after the path's last part
    static void Prefab(string path, bool animated)
    {
        GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        if (animated)
        {
            go.AddComponent<Animator>();
        }
        Engine.RegisterResource(path, Engine.MakePrefab(go));
    }
}
