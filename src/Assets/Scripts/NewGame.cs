/*
 * Blinks _target by switching its renderer off and on once per _cycle seconds.
 */
using UnityEngine;

public class NewGame : MonoBehaviour
{
    [SerializeField]
    private Renderer _target;
    [SerializeField]
    private float _cycle = 1f;

	private double _time;

	/// <summary>
	/// 毎フレーム実行されるメソッド
	/// </summary>
	private void Update()
	{
		_time += Time.deltaTime;
		var timeInCycle = Mathf.Repeat((float)_time, _cycle);
		// With _cycle 1 the renderer is off from 0 to 0.5 s and on from 0.5 to 1 s.
		_target.enabled = (timeInCycle < _cycle * 0.5f) == false;
	}
}
