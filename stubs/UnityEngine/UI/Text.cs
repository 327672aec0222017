// A plain stand-in for the Unity engine's UI text.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString () { return text; }
	}
}
