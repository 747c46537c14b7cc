/*
 * Solo-mode timer: Start zeroes the shared static time, Update adds each frame's delta and loads
 * SoloEndingScene once time passes 30 seconds, and Escape quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EASYManager : MonoBehaviour
{
    public static float time;
    
    void Start()
    {
        time = 0;
        
    }
    public void Update()
    {
        
        time += Time.deltaTime;
         Debug.Log("solo1" + time.ToString());
         // Strictly greater than, so at exactly 30 the scene change waits one more frame.
         if(time > 30)
         {
            SceneManager.LoadScene("SoloEndingScene");
         }

        // Escキーが押されたらアプリケーションを終了
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
