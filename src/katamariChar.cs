/*
 * Keeps the selected character next to the rolling katamari. Start spawns the character prefab as
 * a child, and each Update copies the katamari's local position onto this object. Char_Z offsets
 * the character by the current katamari level, and Anime_set drives its animator while the
 * character exists.
 */
using UnityEngine;

public class katamariChar : MonoBehaviour
{

    [SerializeField] private GameObject _katamari;

    private GameObject _char_Obj = null;
    private Animator _charAnimator;

    // Start is called before the first frame update
    void Start()
    {
        char_put();
    }

    // Update is called once per frame
    void Update()
    {
        // This copies the local position, not the world position, so this object and _katamari
        // line up only when they share the same parent.
        gameObject.transform.localPosition = _katamari.transform.localPosition;
    }

    private void char_put()
    {


        string prefab_name = PrefabName.PrefabName_Set(DateManager.Char_Serect);

        GameObject serectChar = Resources.Load(prefab_name) as GameObject;
        GameObject ins;
        ins = Instantiate(serectChar, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        
        ins.transform.parent = gameObject.transform;
        
        float sca = 0.2f;
       
        ins.transform.localScale = new Vector3(sca, sca, sca);

        _char_Obj = ins;
        _charAnimator = ins.GetComponent<Animator>();
        _charAnimator.runtimeAnimatorController = Instantiate(Resources.Load("char_anime")) as RuntimeAnimatorController;
        // Only the root of the spawned instance is moved to the Player layer; its children keep
        // their prefab layers.
        _char_Obj.layer = LayerMask.NameToLayer("Player");
        Char_Z();
    }

    /// <summary>
    /// Offsets grow with GameMangaer.Katamari_Lv: level 1 gives local (0, -0.38, -0.66) and level
    /// 14 gives (0, -2.09, -2.51). The value named z goes to local y, and the one named y to local
    /// z. Any level outside 1 to 14 destroys the character, after which the null checks here and in
    /// Anime_set make both methods do nothing.
    /// </summary>
    public void Char_Z()
    {
        if (_char_Obj != null )
        {
            float z = 0;
            float y = 0;
            switch (GameMangaer.Katamari_Lv)
            {
                case 1:
                    z = -0.38f;
                    y = -0.66f;
                    break;
                case 2:
                    z = -0.31f;
                    y = -0.69f;
                    break;
                case 3:
                    z = -0.43f;
                    y = -0.73f;
                    break;
                case 4:
                    z = -0.58f;
                    y = -0.8f;
                    break;
                case 5:
                    z = -0.62f;
                    y = -0.93f;
                    break;
                case 6:
                    z = -0.71f;
                    y = -1.1f;
                    break;
                case 7:
                    z = -0.9f;
                    y = -1.67f;
                    break;
                case 8:
                    z = -1.03f;
                    y = -1.79f;
                    break;
                case 9:
                    z = -1.19f;
                    y = -1.92f;
                    break;
                case 10:
                    z = -1.26f;
                    y = -2.24f;
                    break;
                case 11:
                    z = -1.45f;
                    y = -2.24f;
                    break;
                case 12:
                    z = -1.59f;
                    y = -2.36f;
                    break;
                case 13:
                    z = -1.74f;
                    y = -2.41f;
                    break;
                case 14:
                    z = -2.09f;
                    y = -2.51f;
                    break;
                default:
                    Destroy(_char_Obj);
                    break;
            }
            _char_Obj.transform.localPosition = new Vector3(0, z, y);
        }

    }

    public void Anime_set(int nam)
    {
        if (_char_Obj != null)
        {
            _charAnimator.SetInteger("Ugoki",nam);
        }

    }
}
