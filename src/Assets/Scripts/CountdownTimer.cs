/*
 * Shows 3, 2, 1 and then Go! in a UI text, one second each, from a coroutine started in Start, and
 * clears the text afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CountdownTimer : MonoBehaviour
{
    public Text countdownText; // Canvas上のテキストを指定

    void Start()
    {
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {
        

        // カウントダウン処理
        for (int i = 3; i > 0; i--)
        {
            countdownText.text = i.ToString();
            yield return new WaitForSeconds(1);
        }

        countdownText.text = "Go!";
        yield return new WaitForSeconds(1);

        countdownText.text = ""; // テキストを消す
    }
}
