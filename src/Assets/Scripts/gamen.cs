/*
 * Keeps this sprite inside the visible screen by clamping its position in LateUpdate, after Update
 * has moved it. The screen edge and the sprite's half-size are worked out once in Start. Later
 * window resizes or camera moves do not change these limits.
 */
using UnityEngine;

public class gamen : MonoBehaviour
{
    private Camera mainCamera;
    private Vector2 screenBounds;
    private float playerWidth;
    private float playerHeight;

    void Start()
    {
        mainCamera = Camera.main;
        screenBounds = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, mainCamera.transform.position.z));

        // スプライトの幅と高さを取得
        playerWidth = transform.GetComponent<SpriteRenderer>().bounds.extents.x;
        playerHeight = transform.GetComponent<SpriteRenderer>().bounds.extents.y;
    }

    void LateUpdate()
    {
        Vector3 viewPos = transform.position;

        // スクリーンの境界内にプレイヤーを制限する
        viewPos.x = Mathf.Clamp(viewPos.x, screenBounds.x * -1 + playerWidth, screenBounds.x - playerWidth);
        viewPos.y = Mathf.Clamp(viewPos.y, screenBounds.y * -1 + playerHeight, screenBounds.y - playerHeight);

        transform.position = viewPos;
    }
}
