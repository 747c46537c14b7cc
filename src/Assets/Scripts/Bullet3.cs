/*
 * Bullet behaviour that reacts only to trigger overlaps with objects tagged Player4: it spawns
 * hitEffect at that object's position and deactivates itself. It destroys itself once no camera
 * renders it.
 */
using UnityEngine;

public class Bullet3 : MonoBehaviour
{
    // 弾が敵に当たった時に発生するエフェクトを指定する変数
    public GameObject hitEffect;
    public GameObject hitEffect2;
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        if (other.gameObject.CompareTag("Player4"))
        {
            // hitEffectに指定したエフェクトを弾が敵に当たった位置に発生させる
            Instantiate(
                hitEffect, other.transform.position, Quaternion.identity);
            // 弾は敵に当たると消える
            gameObject.SetActive(false);
        }
    }
    private void OnBecameInvisible()
    {
               
        // 当たり判定のないところを通過する場合には削除する
        Destroy(gameObject);
    }
}
