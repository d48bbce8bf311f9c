/*
 * Keeps the latest axis values of the joystick named TurnJoyStick in two public fields, fed by
 * EasyJoystick's static move and move-end events. Handlers subscribe on enable and unsubscribe on
 * disable and destroy.
 */
using UnityEngine;

public class JoystickEventCamera : MonoBehaviour
{
	[HideInInspector]
	public float Camera_JoystickYaxis; //相機搖桿Y軸
	[HideInInspector]
	public float Camera_JoystickXaxis; //相機搖桿X軸
	#region 啟用
	private void OnEnable()
	{
		//搖桿註冊事件
		EasyJoystick.On_JoystickMove += On_JoystickMove; //移動
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd; //移動結束
	}
	#endregion

	#region 關閉
	private void OnDisable()
	{
		//搖桿登出事件
		EasyJoystick.On_JoystickMove -= On_JoystickMove; //移動
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd; //移動結束

	}
	#endregion

	#region 銷毀
	private void OnDestroy()
	{
		//搖桿註銷事件
		EasyJoystick.On_JoystickMove -= On_JoystickMove; //移動
		// Removing a handler that is already gone does nothing, so running this after OnDisable is
		// harmless.
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd; //移動結束

	}
	#endregion

	#region 搖桿結束移動
	/// <summary>
	/// 搖桿結束移動
	/// </summary>
	/// <param name="move"></param>
	void On_JoystickMoveEnd(MovingJoystick move)
	{
		//TurnJoyStick停止或者 時間等於0的時候不控制
		if (move.joystickName == "TurnJoyStick" && Time.timeScale > 0)
		{
			// The fields take the end event's axis rather than being zeroed here.
			Camera_JoystickXaxis = move.joystickAxis.x;
			Camera_JoystickYaxis = move.joystickAxis.y;
		}
	}
	#endregion

	#region 搖桿控制移動

	/// <summary>
	/// 搖桿控制移動
	/// </summary>
	/// <param name="move"></param>
	void On_JoystickMove(MovingJoystick move)
	{

		// Events from other joysticks are ignored. While timeScale is 0, updates are skipped and
		// the last values stay.
		if (move.joystickName == "TurnJoyStick" && Time.timeScale > 0)
		{

			Camera_JoystickXaxis = move.joystickAxis.x;
			Camera_JoystickYaxis = move.joystickAxis.y;
		}
	}

	#endregion


}
