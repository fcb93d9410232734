/*
 * Shows a frame rate averaged over each window of just over a quarter second, counting only while
 * the game speed is exactly 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour {

    public Text fpsTextMesh;

    private int _frameCount;
    private float _dt;
    private float _fps;
    private float _updateRate = 4f;

    void Update()
    {
         MeasureFps();
    }

	void MeasureFps () {
        // Frames at any other speed are neither counted nor timed, so the shown value stays
        // frozen.
        if ( GameplayData.instance.GetGameSpeed() == 1f )
        {
            _frameCount++;
            _dt += Time.deltaTime;
            // Refreshes four times a second; each reading counts only its own frames and time.
            if (_dt > 1f / _updateRate)
            {
                // 16 frames in 0.26 s gives about 61.5, shown truncated as 61.
                _fps = _frameCount / _dt;
                _frameCount = 0;
                _dt = 0f;
                DisplayFPS( _fps );
            }
        }
        
	}

    void DisplayFPS(float value)
    {
        fpsTextMesh.text = ((int)value).ToString();
    }
}
