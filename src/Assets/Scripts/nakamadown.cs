/*
 * Shooter with its own health. Each frame, while Fire1 is held and curShotDelay has reached
 * maxShotDelay, Fire spawns bulletObjA and pushes it upward with an impulse of 10; Reload then
 * adds frame time to curShotDelay. Trigger contact with an Enemy-tagged object subtracts
 * damageOnCollision from currentHealth2.
 */
using UnityEngine;

public class nakamadown : MonoBehaviour
{
    // 矢印オブジェクトのPrefab
    public GameObject bulletObjA;
    // 右矢印オブジェクトのPrefab
    public GameObject bulletObjB;
    // 次発射までの最大時間
    public float maxShotDelay;
    // 現在の発射までの時間
    public float curShotDelay;
    //自機の体力
    public int currentHealth2;

    void Start()
    {
        // 初期体力を最大に設定
        currentHealth2 = maxHealth2;
    }

    // Update は 1 フレームに 1 回呼び出されます
    void Update()
    {
        // Fire runs before Reload, so after a shot the delay restarts from this frame's delta.
        // With maxShotDelay 0.5, holding the button fires about every half second.
        Fire();
        Reload();
    }
    public float moveSpeed = 5f;
    // 最大体力
    public int maxHealth2 = 100;

    
    // 弾発射
    void Fire()
    {

        // Fire1ボタンが押されていない場合は処理しない
        if (!Input.GetButton("Fire1")) { return; }
        // 発射までの時間が経過していない場合は処理しない
        if (curShotDelay < maxShotDelay) { return; }
        // 弾を複製して生成
        GameObject bullet =
            Instantiate(bulletObjA, transform.position, transform.rotation);
        // アタッチされているRigidbody2Dを取得
        Rigidbody2D rigid =
            bullet.GetComponent<Rigidbody2D>();
        // 力を加えたい方向を持つベクトルを作る
        Vector2 force = Vector2.up * 10.0f;
        // 作成したベクトルの方向に力を加える
        rigid.AddForce(force, ForceMode2D.Impulse);
        // 現在の発射までの時間をリセット
        curShotDelay = 0.0f;
    }



    void Reload()
    {
        // 現在の発射までの時間を増加
        curShotDelay += Time.deltaTime;
    }

    // ダメージを受けるメソッド
    public void TakeDamage(int damage)
    {
        currentHealth2 -= damage;
        // Health is clamped to zero and the object is deactivated. Example: 1 health taking 5
        // damage ends at 0, not -4.
        if (currentHealth2 <= 0)
        {
            currentHealth2 = 0;
            gameObject.SetActive(false);
        }
    }



    public int damageOnCollision = 1;
    // 衝突判定
    void OnTriggerEnter2D(Collider2D collision)
    {
        // 衝突したオブジェクトのタグを取得
        if (collision.gameObject.CompareTag("Enemy"))
        {
            TakeDamage(damageOnCollision);
        }
    }


}
