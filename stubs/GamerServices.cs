// STAND-IN for XNA's Microsoft.Xna.Framework.GamerServices (the Xbox LIVE guide, marketplace and
// sign-in), which MonoGame does not have and which can't be had here. Only the members that
// _Core.Purchase calls. The game is in trial mode (unpaid), and only a test's own call sets
// Guide.SimulateTrialMode otherwise; the marketplace opens nothing and leaves the game unpaid;
// player One is signed in and may purchase.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        /// <summary>True (unpaid) unless a test sets it: nothing in the game does.</summary>
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("There is no marketplace here: the game stays in trial mode.");
        }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; internal set; }
    }

    public class SignedInGamer
    {
        public PlayerIndex PlayerIndex { get; internal set; }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer playerOne = new SignedInGamer { PlayerIndex = PlayerIndex.One };

        public SignedInGamerCollection()
        {
            playerOne.Privileges.AllowPurchaseContent = true;
        }

        /// <summary>Player One is signed in; the others are not.</summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return index == PlayerIndex.One ? playerOne : null; }
        }
    }

    public static class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }
}
