using Microsoft.Xna.Framework;

namespace _Core
{
    /// <summary>
    /// The virtual 1280x720 screen the game is laid out on, its title-safe margins, and the
    /// colour the frame is cleared to.
    /// </summary>
    public class Resolution
    {
        public const int Width = 1280;
        public const int Height = 720;
        public const int WidthHalf = Width / 2;
        /// <summary>The title-safe margins: 5% of each side.</summary>
        public const int SafeAreaXOffset = Width / 20;
        public const int SafeAreaYOffset = Height / 20;

        public Color BackgroundColor = Color.Black;

        public static Vector2 Centre()
        {
            return new Vector2(WidthHalf, Height / 2);
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        /// <summary>Scales the virtual screen to the window's back buffer.</summary>
        public Matrix getTransformationMatrix()
        {
            var viewport = GameBase.ptr.GraphicsDevice.Viewport;
            return Matrix.CreateScale(viewport.Width / (float)Width, viewport.Height / (float)Height, 1f);
        }
    }
}
