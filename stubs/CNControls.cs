// A plain stand-in for CN Controls, the on-screen joystick plug-in: the stick reports the engine
// stand-in's input axis of the same name, which the host sets.
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	public abstract float GetAxis (string axisName);
}

public class CNJoystick : CNAbstractController
{
	public override float GetAxis (string axisName)
	{
		return Input.GetAxis (axisName);
	}
}
