namespace AssemblyCSharp
{
	/// <summary>
	/// The current run's points: OnPlay resets them, PumPScore adds to them and Player.gameover
	/// compares them with the best score.
	/// </summary>
	public class StaticClass
	{
		public static int score;
	}
}
