/*
 * Scrolling background piece: each frame it moves down along its local Y axis at speed units per
 * second, and once its world Y is at or below resetPositionY it jumps back to startPositionY,
 * keeping X and Z.
 */
using UnityEngine;

public class Haikei_B : MonoBehaviour
{
        // 移動速度を調整するための変数（Inspectorで調整可能）
        public float speed = 2f;

        // 下に移動していき、この値以下になると初期位置にリセットされます（Inspectorで調整可能）
        public float resetPositionY = -17f;

        // 初期位置をリセットするY座標（Inspectorで調整可能）
        public float startPositionY = 12.8f;

        // ゲーム開始時のオブジェクトの位置を記憶しておく変数
        private Vector3 startPosition;

        void Start()
        {
            Debug.Log("Current Position: " + transform.position.y);
            // オブジェクトの現在位置を記録し、それを開始位置として使います
            startPosition = transform.position;
        }

        /// <summary>
        /// Example with the defaults: at speed 2 a piece starting at 12.8 reaches -17 after (12.8 +
        /// 17) / 2 = 14.9 seconds and then snaps to 12.8. The snap sets Y outright, so any
        /// overshoot past -17 in that frame is dropped.
        /// </summary>
        void Update()
        {
            // 毎フレーム、オブジェクトを下方向に移動させます
            // Time.deltaTimeを使うことで、フレームレートに依存しない一定速度での移動が可能になります
            transform.Translate(Vector2.down * speed * Time.deltaTime);
    
            // オブジェクトのY座標が指定した値( resetPositionY )を下回った場合
            if (transform.position.y <= resetPositionY)
            {
                // 新しい開始位置（初期位置）を作ります
                // X座標と初期位置はそのまま、Y座標は startPositionY に戻します
                Vector3 newStartPosition = new Vector3(transform.position.x, startPositionY, transform.position.z);
        
                // オブジェクトを新しい開始位置に戻します
                transform.position = newStartPosition;
    }
}
}
