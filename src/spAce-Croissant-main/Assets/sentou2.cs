/*
 * Controls the player-two ship in a versus scene. After a three-second freeze, it moves left and
 * right on the arrow keys, fires bullets downward on Fire2 with a cooldown, and stays clamped
 * inside the camera view. Health lives in the static currentHealth2. Contact with an Enemy2-tagged
 * object calls TakeDamage, which updates UIManager's P2 bar, reveals hiddenObject entries as
 * health falls, and loads EndingScene at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class sentou2 : MonoBehaviour
{
    public GameObject bulletObjA;
    public GameObject bulletObjB;
    public float moveSpeed = 5f;
    public float maxShotDelay;
    public float curShotDelay;
    public int maxHealth2 = 10;
    public int damageOnCollision2 = 1;
    public GameObject[] hiddenObject;

    private Camera cam;
    private Vector2 minBounds;
    private Vector2 maxBounds;
    private float halfWidth;
    private float halfHeight;
    private bool canMove;
    /// <summary>
    /// Static, so every instance shares one value, and each Start resets it to maxHealth2.
    /// </summary>
    public static int currentHealth2; // 現在のプレイヤーの体力

    void Start()
    {
        cam = Camera.main;
        if (cam == null)
        {
            Debug.LogError("Main Camera not found.");
            return;
        }

        // Viewport (0,0) and (1,1) are the bottom-left and top-right corners of the camera view,
        // turned into world coordinates for RestrictToScreenBounds.
        minBounds = cam.ViewportToWorldPoint(new Vector2(0, 0));
        maxBounds = cam.ViewportToWorldPoint(new Vector2(1, 1));

        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null)
        {
            // Extents are half the sprite's world size. Without a SpriteRenderer they stay 0, and
            // the ship's centre rather than its edge is clamped to the screen.
            halfWidth = spriteRenderer.bounds.extents.x;
            halfHeight = spriteRenderer.bounds.extents.y;
        }

        // 初期体力を最大に設定
        currentHealth2 = maxHealth2;

        // UIManager の体力表示を更新
        UIManager.instance.UpdateHealthBarP2(currentHealth2, maxHealth2);

        // 初期状態では hiddenObject を非表示にしておく
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }

        // The coroutine disables every MonoBehaviour on this object, this one included, so Update
        // does not run for three seconds. The coroutine itself keeps going because only the
        // components, not the GameObject, are disabled.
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
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
        }
    }

    void Fire()
    {
        if (!Input.GetButton("Fire2"))
        {
            return;
        }

        // curShotDelay counts seconds since the last shot through Reload. For example, with
        // maxShotDelay 0.2, a held button fires about five shots per second.
        if (curShotDelay < maxShotDelay)
        {
            return;
        }

        //Bulletキャラクターを自分の位置に出現させて、下向きに飛ばす
        GameObject bullet = Instantiate(bulletObjA, transform.position, transform.rotation);
        Rigidbody2D rigid = bullet.GetComponent<Rigidbody2D>();
        // Impulse applies the force at once; with a bullet mass of 1, the bullet starts at 10
        // units per second downward.
        rigid.AddForce(Vector2.down * 10f, ForceMode2D.Impulse);

        curShotDelay = 0;
    }

    void Reload()
    {
        curShotDelay += Time.deltaTime;
    }

    public void TakeDamage(int damage)
    {
        currentHealth2 -= damage;
        if (currentHealth2 <= 0)
        {
            currentHealth2 = 0;
            // LoadScene takes effect after the current frame, so the health bar and reveal logic
            // below still run once with health at 0.
            SceneManager.LoadScene("EndingScene");
        }

        // UIManager の体力表示を更新
        UIManager.instance.UpdateHealthBarP2(currentHealth2, maxHealth2);
        // Everything is hidden first so that each call sets the reveal state from the current
        // health alone.
        for (int i = 0; i < hiddenObject.Length; i++)
        {
            if (hiddenObject[i] != null)
            {
                hiddenObject[i].SetActive(false);
            }
        }
        // With the default maximum of 10, health 8 to 10 shows nothing, 5 to 7 shows the first
        // half of the array rounded down (2 of 5, for example), and 4 or less shows all of it.
        if (currentHealth2 <= 4)
        {
            for (int i = 0; i < hiddenObject.Length; i++)
            {
                hiddenObject[i].SetActive(true);
            }
        }
        else if (currentHealth2 <= 7)
        {
            for (int i = 0; i < hiddenObject.Length / 2; i++)
            {
                hiddenObject[i].SetActive(true);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy2"))
        {
            TakeDamage(damageOnCollision2);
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

    IEnumerator DisablePlayerInputForSeconds(float seconds)
    {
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

        // Set after the scripts are re-enabled, so the first Update that runs already allows Move
        // and Fire.
        canMove = true;
    }

}
