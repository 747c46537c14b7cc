/*
 * Counts down from countdownTime, shows the remaining seconds rounded up, and loads
 * SoloEndingScene once the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HellTimer : MonoBehaviour
{
    public float countdownTime = 30f; // カウントダウンの開始時間
    public float currentTime;         // 残り時間
    public Text timerText;            // 残り時間を表示するテキスト

    void Start()
    {
        currentTime = countdownTime;
    }

    void Update()
    {
        if (currentTime > 0)
        {
            currentTime -= Time.deltaTime;
            UpdateTimerText();
            return;
        }

        // 時間切れでエンディングへ
        SceneManager.LoadScene("SoloEndingScene");
    }

    // 残り時間を切り上げて表示する
    void UpdateTimerText()
    {
        // Rounding up shows 29.4 seconds left as 30 and 0.3 as 1.
        timerText.text = Mathf.Ceil(currentTime).ToString();
    }
}
