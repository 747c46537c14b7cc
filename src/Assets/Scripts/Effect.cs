/*
 * Destroys its own GameObject lifetime seconds after it starts, 0.7 by default.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
   // エフェクトの生存時間
    public float lifetime = 0.7f;

    private void Start()
    {
        Destroy(gameObject, lifetime);
    }
}
