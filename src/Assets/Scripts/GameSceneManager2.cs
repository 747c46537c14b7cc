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
        
        var a = sentou.currentHealth;
        var b = sentou2.currentHealth2;
        // 勝敗判定
        if (a != 0 && b != 0)
        {
            

            time += Time.deltaTime;
            Debug.Log(time);
            
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        

    }
}
