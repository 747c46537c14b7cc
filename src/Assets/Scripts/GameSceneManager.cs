/*
 * Versus-match timer kept in the static time. Start zeroes it and starts a coroutine that sets
 * startCounting after 3 seconds. Update then adds frame time only while that flag is set and both
 * healths read from sentou and sentou2 are nonzero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameSceneManager : MonoBehaviour
{
    public static float time;
    private bool startCounting; // 時間をカウントし始めるかどうか

    void Start()
    {
        time = 0;
        StartCoroutine(StartCountingAfterDelay(3f)); // ゲーム開始から3秒後にカウント開始
    }

    void Update()
    {
        var p1Health = sentou.currentHealth;
        var p2Health = sentou2.currentHealth2;

        // 勝敗が決まっていたら時間カウントを停止
        if (p1Health == 0 || p2Health == 0)
        {
            // This early return also skips the Escape check below, so once either health is zero
            // Escape no longer quits from here.
            return;
        }

        if (startCounting)
        {
            time += Time.deltaTime;
            Debug.Log(time);
        }
       

        // Escキーが押されたらアプリケーションを終了
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    // 一定時間経過後にカウントを開始するコルーチン
    IEnumerator StartCountingAfterDelay(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        startCounting = true;
    }
}
