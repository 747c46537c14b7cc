/*
 * Result screen: every frame it hides both result objects, then shows hiddenObject when only
 * sentou.currentHealth is nonzero, or hiddenObject2 when only sentou2.currentHealth2 is nonzero.
 * Joystick button 0 or Space returns to TitleScene, and Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndingManager : MonoBehaviour
{
    public GameObject hiddenObject;
    
    public GameObject hiddenObject2;
     void Start()
    {
       
    }

    void Update()
    {
        // Hiding both first means that when both healths are zero, or both are nonzero, neither
        // object is shown.
        hiddenObject.SetActive(false);
        hiddenObject2.SetActive(false);
        // 勝敗判定
        var p1Health = sentou.currentHealth;
        var p2Health = sentou2.currentHealth2;
        if (p1Health != 0 && p2Health == 0)
        {
            // プレイヤー１の勝利
            hiddenObject.SetActive(true);

        }
        else if (p1Health == 0 && p2Health != 0)
        {
            // プレイヤー２の勝利
            hiddenObject2.SetActive(true);

        }

        Debug.Log(GameSceneManager.time);

        
        if (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
        {
            SceneManager.LoadScene("TitleScene");
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }
}
