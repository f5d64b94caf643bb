using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace _Core
{
    /// <summary>
    /// Keyboard and gamepad state of this frame and the last. There may be no gamepad: Enter
    /// stands in for Start and Escape for Back, and keyboard presses count as player One.
    /// </summary>
    public class InputState
    {
        const int MaxPlayers = 4;

        KeyboardState currentKeyboard;
        KeyboardState lastKeyboard;
        readonly GamePadState[] currentGamePads = new GamePadState[MaxPlayers];
        readonly GamePadState[] lastGamePads = new GamePadState[MaxPlayers];
        PlayerIndex activePlayerIndex = PlayerIndex.One;

        public void Update()
        {
            lastKeyboard = currentKeyboard;
            currentKeyboard = Keyboard.GetState();
            for (int i = 0; i < MaxPlayers; i++)
            {
                lastGamePads[i] = currentGamePads[i];
                currentGamePads[i] = GamePad.GetState((PlayerIndex)i);
            }
        }

        public bool IsNewKeyPress(Keys key)
        {
            return currentKeyboard.IsKeyDown(key) && lastKeyboard.IsKeyUp(key);
        }

        /// <summary>A new press by the active player.</summary>
        public bool IsNewButtonPress(Buttons button)
        {
            PlayerIndex playerIndex;
            return IsNewButtonPress(button, activePlayerIndex, out playerIndex);
        }

        /// <summary>A new press by the given player, or by any player when it is null.</summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            playerIndex = PlayerIndex.One;
            Keys? key = button == Buttons.Start ? Keys.Enter : button == Buttons.Back ? Keys.Escape : (Keys?)null;
            if (key.HasValue && controllingPlayer.GetValueOrDefault(PlayerIndex.One) == PlayerIndex.One && IsNewKeyPress(key.Value))
            {
                return true;
            }
            for (int i = 0; i < MaxPlayers; i++)
            {
                if (controllingPlayer.HasValue && (int)controllingPlayer.Value != i)
                {
                    continue;
                }
                if (currentGamePads[i].IsButtonDown(button) && lastGamePads[i].IsButtonUp(button))
                {
                    playerIndex = (PlayerIndex)i;
                    return true;
                }
            }
            return false;
        }

        public void SetActivePlayerIndex(PlayerIndex playerIndex)
        {
            activePlayerIndex = playerIndex;
        }

        public PlayerIndex ActivePlayerIndex()
        {
            return activePlayerIndex;
        }
    }
}
