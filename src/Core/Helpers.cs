/*
 * Small static helpers: a Vector2 factory, word wrapping by character count, a flat-colour
 * texture, and the sprite name of a pad button's icon.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _Core
{
    public static class Temp
    {
        public static Vector2 Vector2(float x, float y)
        {
            return new Vector2(x, y);
        }
    }

    public static class StringHelper
    {
        /// <summary>Breaks the text into lines of at most width characters, at spaces; its own line breaks stay.</summary>
        public static string Wrap(string text, int width)
        {
            var result = new StringBuilder();
            string[] paragraphs = text.Split('\n');
            for (int p = 0; p < paragraphs.Length; p++)
            {
                if (p > 0)
                {
                    result.Append('\n');
                }
                int lineLength = 0;
                // Splitting on single spaces turns two spaces in a row into an empty word, which
                // still takes up one separator.
                foreach (string word in paragraphs[p].Split(' '))
                {
                    // Wrap("aa bb cc", 5): "bb" fits exactly (2 + 1 + 2 = 5, which is not more
                    // than 5), and "cc" would make 8, so the result is "aa bb\ncc". A word longer
                    // than the width stays whole on a line of its own.
                    if (lineLength > 0 && lineLength + 1 + word.Length > width)
                    {
                        result.Append('\n');
                        lineLength = 0;
                    }
                    else if (lineLength > 0)
                    {
                        result.Append(' ');
                        lineLength++;
                    }
                    result.Append(word);
                    lineLength += word.Length;
                }
            }
            return result.ToString();
        }
    }

    public static class TextureHelper
    {
        /// <summary>A texture of one flat colour.</summary>
        public static Texture2D CreateTexture(GraphicsDevice device, int width, int height, Color color)
        {
            var texture = new Texture2D(device, width, height);
            // One Color per pixel, so SetData fills the whole texture.
            var data = new Color[width * height];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = color;
            }
            texture.SetData(data);
            return texture;
        }
    }

    public static class UIHelper
    {
        /// <summary>The sprite-sheet name of a pad button's icon.</summary>
        public static string ButtonToTextureName(Buttons button)
        {
            // Uses the enum member's name, so Buttons.A gives "button_A".
            return "button_" + button;
        }
    }
}
