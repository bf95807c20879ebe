using UnityEngine;

/// <summary>
/// Keeps the camera orthographic, with its size matched to the pixel height of its screen area.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		mTrans = transform;
		// Set only once in Start. Update keeps adjusting the size but never switches the
		// projection back.
		mCam.orthographic = true;
	}

	void Update ()
	{
		// Half the viewport height in pixels, times the world y scale. Example: a full rect on a
		// 1080-pixel screen at scale 1 gives 540.
		float val = ((mCam.rect.yMax * Screen.height) - (mCam.rect.yMin * Screen.height)) * 0.5f * mTrans.lossyScale.y;
		// Only writes when the value differs, which avoids assigning it every frame.
		if (!Mathf.Approximately(mCam.orthographicSize, val))
		{
			mCam.orthographicSize = val;
		}
	}
}
