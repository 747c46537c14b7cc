/*
 * Fades three UI texts in and out in turn, at 10, 20 and 30 seconds of game time. Start hides all
 * three, and Update adds up elapsed time and starts one coroutine per text, guarded by a flag.
 * Each coroutine fades in over fadeDuration, holds for displayDuration and then fades back out.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fadetext : MonoBehaviour
{
    public Text textComponent1;  // 最初に表示されるテキスト
    public Text textComponent2;  // 次に表示されるテキスト
    public Text textComponent3;  // 次に表示されるテキスト
    private float gameTime;      // ゲーム内の経過時間
    public float fadeDuration = 1f;  // フェードインのかかる時間
    public float displayDuration = 2f; // テキストが表示され続ける時間
    private bool hasFadedIn1;    // textComponent1のフェードインが済んだかを管理するフラグ
    private bool hasFadedIn2;    // textComponent2のフェードインが済んだかを管理するフラグ
    private bool hasFadedIn3;    // textComponent3のフェードインが済んだかを管理するフラグ
    

    void Start()
    {
        // 最初にテキストのアルファ値を0に設定
        SetTextAlpha(textComponent1, 0f);
        SetTextAlpha(textComponent2, 0f);
        SetTextAlpha(textComponent3, 0f);
    }

    void Update()
    {
        // Time.deltaTime is scaled time, so setting timeScale to 0 also pauses this schedule.
        gameTime += Time.deltaTime;

        // 10秒経ったらtextComponent1をフェードイン
        if (gameTime > 10f && !hasFadedIn1)
        {
            // Setting the flag before starting the coroutine stops later frames, where the time is
            // still past 10, from starting a second fade.
            hasFadedIn1 = true;
            StartCoroutine(FadeInAndOut(textComponent1));
        }

        // 20秒経ったらtextComponent2をフェードイン
        if (gameTime > 20f && !hasFadedIn2)
        {
            hasFadedIn2 = true;
            StartCoroutine(FadeInAndOut(textComponent2));
        }
        
        // 30秒経ったらtextComponent3をフェードイン
        if (gameTime > 30f && !hasFadedIn3)
        {
            hasFadedIn3 = true;
            StartCoroutine(FadeInAndOut(textComponent3));
        }
    }

    IEnumerator FadeInAndOut(Text textComponent)
    {
        // フェードイン
        yield return StartCoroutine(FadeTextTo(textComponent, 1f, fadeDuration));

        // テキストを数秒間表示
        yield return new WaitForSeconds(displayDuration);

        // フェードアウト
        yield return StartCoroutine(FadeTextTo(textComponent, 0f, fadeDuration));
    }

    // Textのアルファ値をtargetAlphaになるまで徐々に変更する
    IEnumerator FadeTextTo(Text textComponent, float targetAlpha, float duration)
    {
        Color color = textComponent.color;
        // The fade begins from the text's current alpha, so it carries on smoothly from a partly
        // visible state.
        float startAlpha = color.a;

        // With duration 1 and frames of about 0.016 seconds the loop runs about 60 times; with a
        // duration of zero or less it skips straight to the final value.
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            float normalizedTime = t / duration;
            color.a = Mathf.Lerp(startAlpha, targetAlpha, normalizedTime);
            textComponent.color = color;
            yield return null;
        }

        // 最後に正確なターゲット値をセットする
        color.a = targetAlpha;
        textComponent.color = color;
    }

    // テキストのアルファ値を設定するヘルパーメソッド
    void SetTextAlpha(Text textComponent, float alpha)
    {
        Color color = textComponent.color;
        color.a = alpha;
        textComponent.color = color;
    }
}
