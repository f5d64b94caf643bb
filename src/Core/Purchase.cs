using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace _Core
{
    /// <summary>Trial mode and buying the full game, through the guide's marketplace.</summary>
    public static class Purchase
    {
        public static bool IsTrialMode()
        {
            return Guide.IsTrialMode;
        }

        /// <summary>In trial mode, when the player's signed-in gamer may purchase content.</summary>
        public static bool CanPlayerBuyGame(PlayerIndex playerIndex)
        {
            if (!Guide.IsTrialMode)
            {
                return false;
            }
            SignedInGamer gamer = Gamer.SignedInGamers[playerIndex];
            return gamer != null && gamer.Privileges.AllowPurchaseContent;
        }

        public static void ShowPurchaseScreen(PlayerIndex playerIndex)
        {
            if (CanPlayerBuyGame(playerIndex))
            {
                Guide.ShowMarketplace(playerIndex);
            }
        }
    }
}
