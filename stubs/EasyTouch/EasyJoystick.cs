// Stand-in for EasyTouch's EasyJoystick: a stick named by its object. Held off centre (the host
// sets JoystickAxis) it raises On_JoystickMove every frame; let go it raises On_JoystickMoveEnd
// once with a zero axis.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);

	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public Vector2 JoystickAxis;
	bool held;

	void Update()
	{
		if (JoystickAxis != Vector2.zero)
		{
			held = true;
			if (On_JoystickMove != null) On_JoystickMove(new MovingJoystick { joystickName = name, joystickAxis = JoystickAxis });
		}
		else if (held)
		{
			held = false;
			if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(new MovingJoystick { joystickName = name, joystickAxis = Vector2.zero });
		}
	}
}

/// <summary>What a stick's events carry.</summary>
public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}
