// A plain stand-in for the cross-platform input of Unity's sample assets: it hands on to Input.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis (string name)
		{
			return Input.GetAxis (name);
		}

		public static bool GetButtonDown (string name)
		{
			return Input.GetButtonDown (name);
		}
	}
}
