/*
 * Plays a sound and slides _rainbowImage to the height of _target over one second with iTween. On
 * completion, itween_sita, named in the hash, shows and initializes the result canvas and hides
 * _canvas.
 */
using UnityEngine;

public class RainbowMangaer : MonoBehaviour {
	[SerializeField]
	GameObject _canvas;
	[SerializeField]
	GameObject _resultCanvas;
	[SerializeField]
	ResultMangaer _resultMangaer;
	[SerializeField]
	GameObject _rainbowImage,_target;
	float _startY;
	// Use this for initialization
	void Start () {
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("SE18");
		iTween.MoveTo(_rainbowImage, iTween.Hash("y",_target.transform.position.y,"time",1f,"easetype","linear","oncomplete","itween_sita","oncompletetarget",this.gameObject));
		_startY=_rainbowImage.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void itween_sita(){
		_resultCanvas.SetActive(true);
		_resultMangaer.Syoki_Set();
		_canvas.SetActive(false);
	}
}
