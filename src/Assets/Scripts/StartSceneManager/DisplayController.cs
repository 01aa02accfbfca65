/*
 * Sets the main orthographic camera from the screen aspect at a 640 reference width, never below
 * 960. For example, 1080×1920 gives 1137.8, so orthographicSize is 568.9.
 */
using UnityEngine;
using UnityEngine.UI;

//解像度設定
public class DisplayController : MonoBehaviour {

	public static void AdjustCamera(){
		Vector2 resolution = new Vector2 ((float)Screen.width, (float)Screen.height);
		float cameraSize = ((resolution.y / resolution.x) * 640.0f);
		//カメラサイズは960以下にならないようにする
		if (cameraSize < 960) {
			cameraSize = 960;
		}
		float cameraZoom = cameraSize * 0.5f;
		Camera.main.orthographicSize = cameraZoom;
		Camera.main.transform.position = new Vector3 (0, 0, -10);
	}
}
