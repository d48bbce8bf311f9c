/*
 * Keeps the latest x and y axis values of the joystick named Move_Move_Joystick, taken from
 * EasyJoystick's static move and move-end events, in two public fields that other code can read.
 * Handlers subscribe on enable and unsubscribe on disable and destroy.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour
{
	[HideInInspector]
	public float Joystick_YAixvalue; //搖桿Y軸
	[HideInInspector]
	public float Joystick_XAixvalue; //搖桿X軸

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
		//移動Move_Move_Joystick停止或者 時間等於0的時候不控制
		if (move.joystickName == "Move_Move_Joystick" && Time.timeScale > 0)
		{
			// The fields take the axis the end event carries, not zero. While timeScale is 0,
			// updates are skipped and the old values stay.
			Joystick_YAixvalue = move.joystickAxis.y;
			Joystick_XAixvalue = move.joystickAxis.x;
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

		if (move.joystickName == "Move_Move_Joystick" && Time.timeScale > 0)
		{
			Joystick_YAixvalue = move.joystickAxis.y;
			Joystick_XAixvalue = move.joystickAxis.x;
		}
	}

	#endregion
}
