using UnityEngine;

public class Player2 : MonoBehaviour
{
    [SerializeField]
    private int PlayerNo;//プレイヤー識別番号

    [SerializeField]
    private float Speed = 5f;//移動速度

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float x = Input.GetAxis("Horizontal" + PlayerNo);
        float y = 0;
        transform.position += new Vector3(x, y) * Speed * Time.deltaTime;
    }
}
