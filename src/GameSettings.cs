/*
 * Holds static game selection and version settings; getGameFileName joins gameName, an underscore
 * and the index, so a gameName of "x" with index 2 gives "x_2".
 */
using _Core;

namespace _Game
{
	public class GameSettings
	{
		#region Enums
		
		public enum Game
		{
			DeadWar = 0,
			HalloweenScream,
			PirateAdventure
		}
		
		#endregion
		
		#region Members
		
		public static Game game = Game.HalloweenScream;
		public static string gameName = "";
		public static int gameVersion = 0;
		public static int gameVersionMinor = 0;
		
		#endregion
		
		#region Methods
		
		public static string getGameFileName(int i)
		{
			return gameName + "_" + i;
		}
		
		#endregion
	}
}
