/*
 * Loads a packed sprite texture from built content and gives, by sprite name, the rectangle each
 * sprite occupies in that texture. SpriteSheetReader builds the sheet from the content stream,
 * adding each name and rectangle in turn. Drawing code then pairs Texture with
 * SourceRectangle(name).
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    /// <summary>One texture holding many sprites, each found by name.</summary>
    public class SpriteSheet
    {
        public Texture2D Texture;
        readonly Dictionary<string, Rectangle> rectangles = new Dictionary<string, Rectangle>();

        public SpriteSheet(Texture2D texture)
        {
            Texture = texture;
        }

        public void Add(string name, Rectangle rectangle)
        {
            // Indexer assignment, so a repeated name replaces the earlier rectangle instead of
            // throwing.
            rectangles[name] = rectangle;
        }

        public Rectangle SourceRectangle(string name)
        {
            // An unknown name throws KeyNotFoundException.
            return rectangles[name];
        }
    }

    /// <summary>Reads what the Pipeline's sprite-sheet writer wrote: the texture, the count, then each name and rectangle.</summary>
    public class SpriteSheetReader : ContentTypeReader<SpriteSheet>
    {
        protected override SpriteSheet Read(ContentReader input, SpriteSheet existingInstance)
        {
            var sheet = new SpriteSheet(input.ReadObject<Texture2D>());
            int count = input.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // C# evaluates arguments left to right, so after the name the four ints are read
                // as x, y, width, height.
                sheet.Add(input.ReadString(), new Rectangle(input.ReadInt32(), input.ReadInt32(), input.ReadInt32(), input.ReadInt32()));
            }
            return sheet;
        }
    }
}
