/*
 * The same as UIManager, but for the player and boss sliders of the solo scenes: Awake stores the
 * last instance to wake in a static field, and each update sets maxValue, then value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager1 : MonoBehaviour
{
    public static UIManager1 instance; // プレイヤーとボスのスクリプトから呼ぶためのインスタンス
    public Slider healthBarP3; // プレイヤーの体力バー
    public Slider healthBarP4; // ボスの体力バー

    void Awake()
    {
        instance = this;
    }

    // プレイヤーの体力バーを更新
    public void UpdateHealthBarP3(int currentHealth, int maxHealth)
    {
        healthBarP3.maxValue = maxHealth;
        healthBarP3.value = currentHealth;
    }

    // ボスの体力バーを更新
    public void UpdateHealthBarP4(int currentHealth, int maxHealth)
    {
        healthBarP4.maxValue = maxHealth;
        healthBarP4.value = currentHealth;
    }
}
