/*
 * Controls the player ship in a solo scene. Each frame it sets speed from Left Shift (5 held, 10
 * otherwise), moves left and right on A/D or the Horizontal1 axis, fires upward on Fire1 with a
 * cooldown, and clamps itself to the camera view. An Enemy-tagged contact calls TakeDamage, which
 * lowers the static currentHealth3, updates UIManager1's P3 bar, loads EndingScene at zero, and
 * stuns the ship for one second. hiddenObject entries are only hidden at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sentousolo2 : MonoBehaviour
{
    public GameObject bulletObjA;
    public float moveSpeed = 5f;
    public float maxShotDelay;
    public float curShotDelay;
    public int maxHealth3 = 10;
    public int damageOnCollision = 1;
    public GameObject[] hiddenObject;

    private Camera cam;
    private Vector2 minBounds;
    private Vector2 maxBounds;
    private float halfWidth;
    private float halfHeight;
    private bool isStunned = false;
    public static int currentHealth3; // 現在のプレイヤーの体力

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
        currentHealth3 = maxHealth3;

        // UIManager の体力表示を更新
        UIManager1.instance.UpdateHealthBarP3(currentHealth3, maxHealth3);

        // 初期状態では hiddenObject を非表示にしておく
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.LeftShift))
        {
            // moveSpeed is overwritten every frame, so the value set in the inspector has no
            // effect.
            moveSpeed = 5;
        }
        else
        {
            moveSpeed = 10;
        }

        if (!isStunned)
        {
            Move();
            Fire();
        }
        Reload();
        RestrictToScreenBounds();

    }

    void Move()
    {
        // Key and axis are combined with OR, so pressing A while the axis reads right runs both
        // branches, and the two moves cancel out.
        if (Input.GetKey(KeyCode.A) || Input.GetAxis("Horizontal1") < 0)
        {
            transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal1") > 0)
        {
            transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }

    void Fire()
    {
        if (!Input.GetButton("Fire1"))
        {
            return;
        }

        // Reload keeps counting during a stun, so the first shot after a stun can go out at once.
        if (curShotDelay < maxShotDelay)
        {
            return;
        }

        //Bulletキャラクターを自分の位置に出現させて、上向きに飛ばす
        GameObject bullet = Instantiate(bulletObjA, transform.position, transform.rotation);
        Rigidbody2D rigid = bullet.GetComponent<Rigidbody2D>();
        // The impulse is 15 upward, faster than the 10 used for the player-two bullet.
        rigid.AddForce(Vector2.up * 15f, ForceMode2D.Impulse);

        curShotDelay = 0;
    }

    void Reload()
    {
        curShotDelay += Time.deltaTime;
    }

    public void TakeDamage(int damage)
    {
        currentHealth3 -= damage;
        if (currentHealth3 <= 0)
        {
            currentHealth3 = 0;
            // LoadScene takes effect after this frame, so the bar update and stun below still run
            // once.
            SceneManager.LoadScene("EndingScene");
        }

        // UIManager の体力表示を更新
        UIManager1.instance.UpdateHealthBarP3(currentHealth3, maxHealth3);
        // Each hit starts its own coroutine. A second hit within the second does not extend the
        // stun, because the first coroutine clears isStunned one second after the first hit.
        StartCoroutine(StunCoroutine());
    }

    IEnumerator StunCoroutine()
    {
        isStunned = true;
        yield return new WaitForSeconds(1);
        isStunned = false;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only Enemy-tagged colliders hurt this ship, and each trigger entry costs
        // damageOnCollision.
        if (collision.gameObject.CompareTag("Enemy"))
        {
            TakeDamage(damageOnCollision);
        }
    }

    // プレイヤーが画面範囲を超えないように制限するメソッド
    void RestrictToScreenBounds()
    {
        Vector3 position = transform.position;
        position.x = Mathf.Clamp(position.x, minBounds.x + halfWidth, maxBounds.x - halfWidth);
        position.y = Mathf.Clamp(position.y, minBounds.y + halfHeight, maxBounds.y - halfHeight);
        transform.position = position;
    }
}
