/*
 * Runs a player ship that stays frozen for three seconds, then moves left and right on A/D, fires
 * upward bullets while Fire1 is held, and stays inside the camera view. Start reads the camera
 * bounds and sprite size once, resets the shared static health, refreshes the health bar, hides
 * the damage objects and then starts the input freeze. Contact with an "Enemy" trigger goes
 * through TakeDamage, which redraws the bar, reveals damage objects by health band and loads
 * EndingScene at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sentou : MonoBehaviour
{
    public GameObject bulletObjA;
    public GameObject bulletObjB;
    public float moveSpeed = 5f;
    /// <summary>
    /// Minimum number of seconds between shots. Fire compares curShotDelay against it.
    /// </summary>
    public float maxShotDelay;
    /// <summary>
    /// Seconds since the last shot. Reload adds to it every frame and Fire resets it to 0, so a
    /// starting value at or above maxShotDelay lets the first press fire at once.
    /// </summary>
    public float curShotDelay;
    public int maxHealth = 10;
    public int damageOnCollision = 1;
    /// <summary>
    /// Shown as health drops: none above 7, the first half from 7 down to 5, and all of them at 4
    /// or below.
    /// </summary>
    public GameObject[] hiddenObject;

    private Camera cam;
    private Vector2 minBounds;
    private Vector2 maxBounds;
    private float halfWidth;
    private float halfHeight;
    private bool canMove = false;
    /// <summary>
    /// Static, so every instance shares one value and other classes can read it without a
    /// reference. Start resets it to maxHealth.
    /// </summary>
    public static int currentHealth; // 現在のプレイヤーの体力

    void Start()
    {
        cam = Camera.main;
        if (cam == null)
        {
            Debug.LogError("Main Camera not found.");
            return;
        }

        // World-space bottom-left and top-right corners of the viewport, read only once here, so
        // they do not follow later camera moves.
        minBounds = cam.ViewportToWorldPoint(new Vector2(0, 0));
        maxBounds = cam.ViewportToWorldPoint(new Vector2(1, 1));

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            // Half the sprite's size, so the whole sprite stays on screen and not just its pivot.
            // Without a SpriteRenderer these stay 0.
            halfWidth = spriteRenderer.bounds.extents.x;
            halfHeight = spriteRenderer.bounds.extents.y;
        }

        // 初期体力を最大に設定
        currentHealth = maxHealth;

        // UIManager の体力表示を更新
        UIManager.instance.UpdateHealthBarP1(currentHealth, maxHealth);

        // 初期状態では hiddenObject を非表示にしておく
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }

        StartCoroutine(DisablePlayerInputForSeconds(3f)); // 3秒間キーの入力を無効化するコルーチンを開始
    }

    void Update()
    {
        if (canMove)
        {
            Move();
            Fire();
        }
        Reload();
        RestrictToScreenBounds();

    }

    void Move()
    {
        if (Input.GetKey(KeyCode.A))
        {
            transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.D))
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

        // A shot needs at least maxShotDelay seconds since the last one. For example, 0.25 at 60
        // fps gives about 15 frames of Reload between bullets.
        if (curShotDelay < maxShotDelay)
        {
            return;
        }

        //Bulletキャラクターを自分の位置に出現させて、上向きに飛ばす
        GameObject bullet = Instantiate(bulletObjA, transform.position, transform.rotation);
        Rigidbody2D rigid = bullet.GetComponent<Rigidbody2D>();
        // bulletObjA needs a Rigidbody2D, and the impulse of 10 upward sets its speed. bulletObjB
        // is not used here.
        rigid.AddForce(Vector2.up * 10f, ForceMode2D.Impulse);

        curShotDelay = 0;
    }

    void Reload()
    {
        curShotDelay += Time.deltaTime;
    }

    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        // At zero or below, health is pinned at 0 and EndingScene is requested. The rest of this
        // call still runs, so the bar is drawn at 0.
        if (currentHealth <= 0)
        {
            currentHealth = 0;
            SceneManager.LoadScene("EndingScene");
        }

        // UIManager の体力表示を更新
        UIManager.instance.UpdateHealthBarP1(currentHealth, maxHealth);
        // All objects are hidden first and then shown again by band, so each call rebuilds the
        // display from current health alone. With 4 objects, health 7 shows indices 0–1 and health
        // 4 shows all; with 5 objects the half is 2 by integer division.
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }
        if (currentHealth <= 4)
        {
            for (int i = 0; i < hiddenObject.Length; i++)
            {
                hiddenObject[i].SetActive(true);
            }
        }
        else if (currentHealth <= 7)
        {
            for (int i = 0; i < hiddenObject.Length / 2; i++)
            {
                hiddenObject[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Damage comes once per trigger entry, so an enemy that stays overlapping hits only once.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            TakeDamage(damageOnCollision);
        }
    }

    // プレイヤーが画面範囲を超えないように制限するメソッド
    void RestrictToScreenBounds()
    {
        Vector3 position = transform.position;
        // For example, minBounds.x −8, maxBounds.x 8 and halfWidth 0.5 keep x between −7.5 and
        // 7.5.
        position.x = Mathf.Clamp(position.x, minBounds.x + halfWidth, maxBounds.x - halfWidth);
        position.y = Mathf.Clamp(position.y, minBounds.y + halfHeight, maxBounds.y - halfHeight);
        transform.position = position;
    }

    IEnumerator DisablePlayerInputForSeconds(float seconds)
    {
        // Every MonoBehaviour on this GameObject, this one included, is disabled, so Update is not
        // called during the wait. The coroutine still resumes because it needs only the object to
        // stay active.
        MonoBehaviour[] scripts = GetComponents<MonoBehaviour>();
        foreach (var script in scripts)
        {
            script.enabled = false;
        }

        yield return new WaitForSeconds(seconds);

        foreach (var script in scripts)
        {
            script.enabled = true;
        }

        // From here on, Update calls Move and Fire.
        canMove = true;
    }
}
