/*
 * Tilts the object from its starting rotation toward the mouse, by up to range degrees per axis.
 */
using UnityEngine;

public class TiltWindow : MonoBehaviour
{
    public Vector2 range = new Vector2(5, 3);
    Transform mTrans;
    Quaternion mStart;
    Vector2 mRot = Vector2.zero;

    void Start()
    {
        mTrans = transform;
        mStart = mTrans.localRotation;
    }

    void Update()
    {
        Vector3 mousePos = Input.mousePosition;
        float halfWidth = Screen.width * 0.5f;
        float halfHeight = Screen.height * 0.5f;
        // Offsets from screen centre are normalised to -1..1, so the right edge gives dx 1 and a
        // 5-degree yaw at default range; the Lerp below eases toward it.
        float dx = Mathf.Clamp((mousePos.x - halfWidth) / halfWidth, -1, 1);
        float dy = Mathf.Clamp((mousePos.y - halfHeight) / halfHeight, -1, 1);
        mRot = Vector2.Lerp(mRot, new Vector2(dx, dy), Time.deltaTime * 5f);
        mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
    }
}
