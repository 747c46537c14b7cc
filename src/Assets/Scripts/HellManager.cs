/*
 * Counts seconds since Start in a static field that any script can read, logs it every frame and
 * quits on Escape.
 */
using UnityEngine;

public class HellManager : MonoBehaviour
{
    public static float time;

    void Start()
    {
        time = 0;
    }

    public void Update()
    {
        time += Time.deltaTime;
        Debug.Log("solo3" + time.ToString());

        // Escキーが押されたらアプリケーションを終了
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
