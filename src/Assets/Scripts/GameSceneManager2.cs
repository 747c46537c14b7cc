/*
 * Match timer that counts from the first frame: the static time grows by each frame's delta while
 * both sentou.currentHealth and sentou2.currentHealth2 are nonzero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameSceneManager2 : MonoBehaviour
{
   

    public static float time;
    
    void Start()
    {
        time = 0;
        
    }

    public void Update()
    {
        
        var p1Health = sentou.currentHealth;
        var p2Health = sentou2.currentHealth2;
        // 勝敗判定
        if (p1Health != 0 && p2Health != 0)
        {
            

            time += Time.deltaTime;
            Debug.Log(time);
            
        }

        // Unlike the timer, this check still runs after either health reaches zero.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        

    }
}
