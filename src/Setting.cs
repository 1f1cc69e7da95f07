/*
 * Closes the settings panel this component sits on when its exit button is pressed.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public void Btn_Exit()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE1");
        gameObject.SetActive(false);
    }

}
