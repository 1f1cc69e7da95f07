/*
 * Shows the frame rate in a Text, averaged over windows of at least half a second of real time, so
 * time scale does not affect it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fps : MonoBehaviour
{

	[SerializeField]
	Text _fpsText;

	int frameCount;
	float prevTime;


	int _level_now;

	int _level_fps = 25;




	// Use this for initialization
	void Start () {
		frameCount = 0;
		prevTime = 0.0f;

		//現在のレベル値を取得
		_level_now = QualitySettings.GetQualityLevel();
			


	}
	
	// Update is called once per frame
	void Update () {
		frameCount++;
		float time = Time.realtimeSinceStartup - prevTime;

		if (time >= 0.5f)
		{
			float fpsNow;

			// For example, 30 frames over 0.5 s shows 60FPS.
			fpsNow = frameCount / time;

			_fpsText.text = fpsNow.ToString() + "FPS";

		
			frameCount = 0;
			prevTime = Time.realtimeSinceStartup;
		}

	}


}
