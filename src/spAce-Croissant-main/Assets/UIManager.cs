/*
 * Keeps the last UIManager to wake in a static instance so scripts can reach it, and writes a
 * player's health into that player's slider, setting maxValue before value so the value meets the
 * new range.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager instance; // 各プレイヤーのスクリプトから呼ぶためのインスタンス
    public Slider healthBarP1; // プレイヤー１の体力バー
    public Slider healthBarP2; // プレイヤー２の体力バー

    void Awake()
    {
        instance = this;
    }

    // プレイヤー１の体力バーを更新
    public void UpdateHealthBarP1(int currentHealth, int maxHealth)
    {
        healthBarP1.maxValue = maxHealth;
        healthBarP1.value = currentHealth;
    }

    // プレイヤー２の体力バーを更新
    public void UpdateHealthBarP2(int currentHealth, int maxHealth)
    {
        healthBarP2.maxValue = maxHealth;
        healthBarP2.value = currentHealth;
    }
}
