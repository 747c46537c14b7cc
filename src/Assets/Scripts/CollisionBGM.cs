/*
 * Plays the assigned clip when this object touches an enemy of its own side, whether through a
 * collision or a trigger. Objects tagged Player1 or nakama12 react to Enemy, and objects tagged
 * Player2 or nakama34 react to Enemy2. Both callbacks use the same tag test and hand off to
 * PlayBGM.
 */
using UnityEngine;

public class CollisionBGM : MonoBehaviour
{
    private AudioSource audioSource;  // BGM用のAudioSource
    public AudioClip bgmClip;         // 再生するBGMクリップ

    private void Start()
    {
        // AudioSourceコンポーネントの取得
        audioSource = GetComponent<AudioSource>();

        // 必要であればAudioSourceを手動で追加
        if (audioSource == null)
        {
            // Adding a source when none is attached lets PlayBGM work on objects set up without
            // one.
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // 衝突相手のタグが条件を満たしているか確認
        if ((collision.gameObject.CompareTag("Enemy") && (gameObject.CompareTag("Player1") || gameObject.CompareTag("nakama12"))) ||
            (collision.gameObject.CompareTag("Enemy2") && (gameObject.CompareTag("Player2") || gameObject.CompareTag("nakama34"))))
        {
            PlayBGM();
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // 衝突相手のタグが条件を満たしているか確認
        if ((other.CompareTag("Enemy") && (gameObject.CompareTag("Player1") || gameObject.CompareTag("nakama12"))) ||
            (other.CompareTag("Enemy2") && (gameObject.CompareTag("Player2") || gameObject.CompareTag("nakama34"))))
        {
            PlayBGM();
        }
    }

    private void PlayBGM()
    {
        // BGMが設定されている場合に再生
        if (audioSource != null && bgmClip != null)
        {
            // Each matching hit sets the clip again and restarts it from the beginning.
            audioSource.clip = bgmClip;
            audioSource.Play();
        }
    }
}
