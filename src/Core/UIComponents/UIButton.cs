using Microsoft.Xna.Framework.Input;

namespace _Core.UIComponents
{
    /// <summary>
    /// A pad-button icon with a label beside it, that fires its handlers on a new press of its
    /// pad button (by the active player) or of its key. A DISABLED one never fires; one with no
    /// button only shows.
    /// </summary>
    public class UIButton : Entity
    {
        readonly Buttons? button;
        readonly Keys key;

        public UIButton(string name, Buttons? button, Keys key) : base(name)
        {
            this.button = button;
            this.key = key;
        }

        public override bool HandleInput(InputState input)
        {
            if (!button.HasValue || UiState == UiState.DISABLED)
            {
                return false;
            }
            if (input.IsNewButtonPress(button.Value) || input.IsNewKeyPress(key))
            {
                Fire();
                return true;
            }
            return false;
        }
    }
}
