/*
 * Fades the attached camera's solid background between two colors, with duration forced to 20 in
 * Start. It holds the frame rate at 60 with vsync turned off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bg_camera : MonoBehaviour
{
    public Color color1;
	public Color color2;
	public Camera camera_bg;
	public float duration;
	public int target;
    void Start()
    {
		duration = 20f;
		camera_bg = GetComponent<Camera>();
		camera_bg.clearFlags = CameraClearFlags.SolidColor;
		Time.timeScale = 1f;

        target = 60;
        QualitySettings.vSyncCount = 0;

    }

    void Update()
    {
        // Example: at Time.time 30, PingPong gives 10, so t is 0.5, halfway between the two colors
        // on the way back.
        float t = Mathf.PingPong(Time.time, duration) / duration;
        camera_bg.backgroundColor = Color.Lerp(color1, color2, t);



		if (target != Application.targetFrameRate)
			Application.targetFrameRate = target;

	}
}
