/*
 * Runs a boss that sways sideways along a sine wave around a start point, stays clamped to the
 * camera view, and never fires on its own. An Enemy2-tagged hit calls TakeDamage, which fires one
 * downward bullet if the cooldown allows and teleports the boss to a random x. That spot becomes
 * the new sway centre, then UIManager1's P4 bar is updated. SoloEndingScene2 loads when the static
 * currentHealth4 reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sentou5 : MonoBehaviour
{
    public GameObject bulletObjA;
    public float moveSpeed = 5f;
    public float distance = 1.5f; // 移動範囲
    public float maxShotDelay;
    public float curShotDelay;
    public int maxHealth4 = 10;
    public int damageOnCollision2 = 1;
    public GameObject[] hiddenObject;

    private Camera cam;
    private Vector2 minBounds;
    private Vector2 maxBounds;
    private float halfWidth;
    private float halfHeight;
    private Vector3 startPosition;

    public static int currentHealth4; // 現在の体力

    void Start()
    {
        cam = Camera.main;
        if (cam == null)
        {
            Debug.LogError("Main Camera not found.");
            return;
        }

        minBounds = cam.ViewportToWorldPoint(new Vector2(0, 0));
        maxBounds = cam.ViewportToWorldPoint(new Vector2(1, 1));

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            halfWidth = spriteRenderer.bounds.extents.x;
            halfHeight = spriteRenderer.bounds.extents.y;
        }

        // 初期体力を最大に設定
        currentHealth4 = maxHealth4;

        // UIManager の体力表示を更新
        UIManager1.instance.UpdateHealthBarP4(currentHealth4, maxHealth4);

        // 初期状態では hiddenObject を非表示にしておく
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }

        // 初期位置を保存
        startPosition = transform.position;
    }

    void Update()
    {
        Move();
        Reload();
        RestrictToScreenBounds();
    }

    public void bossFire()
    {
        // TakeDamage is the only caller here, so the boss shoots only when hit, and at most once
        // every maxShotDelay seconds.
        if (curShotDelay < maxShotDelay)
        {
            return;
        }

        //Bulletキャラクターを自分の位置に出現させて、下向きに飛ばす
        GameObject bullet = Instantiate(bulletObjA, transform.position, transform.rotation);
        Rigidbody2D rigid = bullet.GetComponent<Rigidbody2D>();
        rigid.AddForce(Vector2.down * 20f, ForceMode2D.Impulse);

        curShotDelay = 0;
    }

    void Reload()
    {
        curShotDelay += Time.deltaTime;
    }

    void Move()
    {
        // x swings from startPosition.x - distance to startPosition.x + distance. With moveSpeed
        // 5, one full swing takes 2π/5 ≈ 1.26 s. Time.time is global, so moving startPosition
        // shifts the centre without restarting the wave's phase.
        float x = startPosition.x + Mathf.Sin(Time.time * moveSpeed) * distance;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void TakeDamage(int damage)
    {
        currentHealth4 -= damage;

        bossFire();

        //x座標を変える
        // ランダムな横に行くためにY座標を取得
        float newY = transform.position.y;

        // ランダムなX座標を取得
        float randomX = Random.Range(minBounds.x + halfWidth + distance, maxBounds.x - halfWidth - distance);

        // 新しい位置を設定
        transform.position = new Vector3(randomX, newY, transform.position.z);

        //ボスのstartPositionをリセットする
        startPosition = GetComponent<Transform>().position;

        if (currentHealth4 <= 0)
        {
            currentHealth4 = 0;
            // The scene change happens after this frame, so the health bar below is still updated
            // with 0.
            SceneManager.LoadScene("SoloEndingScene2");
        }

        // UIManager の体力表示を更新
        UIManager1.instance.UpdateHealthBarP4(currentHealth4, maxHealth4);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy2"))
        {
            TakeDamage(damageOnCollision2);
        }
    }

    void RestrictToScreenBounds()
    {
        Vector3 position = transform.position;
        // Runs after Move each frame, so a sway that reaches past the screen edge is cut off at
        // the edge.
        position.x = Mathf.Clamp(position.x, minBounds.x + halfWidth, maxBounds.x - halfWidth);
        position.y = Mathf.Clamp(position.y, minBounds.y + halfHeight, maxBounds.y - halfHeight);
        transform.position = position;
    }
}
