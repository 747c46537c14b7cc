/*
 * Quits the application when Escape is pressed; Application.Quit has no effect inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class esc : MonoBehaviour
{
    void Update()
    {
        // Escキーが押されたらアプリケーションを終了
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
