/*
 * Moves a menu cursor between two fixed positions with the Up and Down arrow keys, and on Space
 * loads the scene that matches the current position; Escape quits. The chosen spot is kept in
 * targetPosition and written to the transform every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArrowMove : MonoBehaviour
{
    Vector2 position1 = new Vector2(-4f, -1.4f); // 位置1
    Vector2 position2 = new Vector2(-4f, 1.5f);   // 位置2

    private Vector2 targetPosition;

    void Start()
    {
        // 初期位置をposition2に設定
        targetPosition = position2;
        transform.position = targetPosition;
    }

    void Update()
    {
        // 矢印キー下が押されたら位置1に移動
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Debug.Log("Moving Down"); // 一時的なログ
            targetPosition = position1;
        }

        // 矢印キー上が押されたら位置2に移動
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            Debug.Log("Moving Up"); // 一時的なログ
            targetPosition = position2;
        }
        // Both Space checks read the target set earlier in this same frame, so pressing Down and
        // Space together loads gamescene at once.
        if (Input.GetKeyDown(KeyCode.Space) && targetPosition == position1)
        {
            SceneManager.LoadScene("gamescene");
        }
        if (Input.GetKeyDown(KeyCode.Space) && targetPosition == position2)
        {
            SceneManager.LoadScene("SelectScene2");
        }
        // 移動を行う
        transform.position = targetPosition;
    
    // Escキーで終了
    if (Input.GetKeyDown(KeyCode.Escape))
    {
        Application.Quit();
    }
}
}
