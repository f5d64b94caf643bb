using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    /// <summary>
    /// A screen on GameBase's stack. Only the top screen gets input and updates; the screens
    /// beneath a popup are drawn under it.
    /// </summary>
    public abstract class GameScreen
    {
        public virtual void LoadContent()
        {
        }

        public virtual void UnloadContent()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

        /// <summary>True when the screen used the input.</summary>
        public virtual bool HandleInput(InputState input)
        {
            return false;
        }

        /// <summary>A popup is drawn over the screen beneath it.</summary>
        public virtual bool IsPopup()
        {
            return false;
        }

        public abstract ScreenType Type();

        /// <summary>Called when the screen becomes the top one, added or revealed.</summary>
        public virtual void OnEnter()
        {
        }

        public virtual void OnExit()
        {
        }
    }
}
