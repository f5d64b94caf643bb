using Microsoft.Xna.Framework;
using _Core;

namespace _Game
{
	#region Entry Point
	
	/// <summary>
	/// The main class.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
#if MONOGAME
#if WINDOWS
			var test = Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList; // force xna to get included
#endif
#endif

			switch (GameSettings.game)
			{
				case GameSettings.Game.HalloweenScream:
					using (Game g = new Hs2Game())
						g.Run();
					break;
				default:
					break;
			}
		}
	}

	#endregion
}
