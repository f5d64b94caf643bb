/*
 * Builds Entity objects preset for common uses: a texture stretched over the screen, a texture at
 * a point, a sprite-sheet sprite, a text label, or a UIButton. Both button overloads create a
 * UIButton and fill its drawing fields through SetUp; only the first adds a handler, so only that
 * kind can fire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using _Core.UIComponents;

namespace _Core
{
    public static class EntityFactory
    {
        /// <summary>A texture over the whole screen.</summary>
        public static Entity CreateSprite(string name, Texture2D texture)
        {
            // FullScreen makes Draw stretch the texture over the whole virtual screen, so Position
            // and Origin are left at their defaults.
            return new Entity(name) { Texture = texture, FullScreen = true };
        }

        public static Entity CreateSprite(string name, Texture2D texture, Vector2 position, Vector2 origin)
        {
            return new Entity(name) { Texture = texture, Position = position, Origin = origin };
        }

        /// <summary>A sprite of the sheet, by its name.</summary>
        public static Entity CreateSprite(string name, SpriteSheet spriteSheet, string spriteName, Vector2 position)
        {
            // The whole sheet texture is kept, but Draw shows only the rectangle named by
            // spriteName.
            return new Entity(name) { Texture = spriteSheet.Texture, SourceRectangle = spriteSheet.SourceRectangle(spriteName), Position = position };
        }

        public static Entity CreateText(string name, FontType font, Vector2 position, string text, Color color, StringJustified justification = StringJustified.Left)
        {
            return new Entity(name) { Font = font, Position = position, Text = text, TextColor = color, Justification = justification };
        }

        /// <summary>
        /// A button that fires handler on its pad button or its key; the text is drawn at the
        /// position moved by textOffset, its leading spaces leaving room for the icon.
        /// </summary>
        public static Entity CreateUIButton(string name, SpriteSheet spriteSheet, string textureName, Vector2 position, string text, Buttons button, Keys key, EventHandler handler, bool flag, Color color, FontType font, Vector2 textOffset = default(Vector2))
        {
            var entity = new UIButton(name, button, key);
            SetUp(entity, spriteSheet, textureName, position, text, color, font, textOffset);
            // The handler is called with EventArgs.Empty; AddEvent keeps every handler in one list
            // whatever the event, so Fire calls them all.
            entity.AddEvent(Event.pressed, handler, EventArgs.Empty);
            return entity;
        }

        /// <summary>A button that only shows its icon and text.</summary>
        public static Entity CreateUIButton(string name, SpriteSheet spriteSheet, string textureName, Vector2 position, string text, Color color, FontType font, Vector2 textOffset)
        {
            // With a null button, UIButton.HandleInput returns false before it checks any key, so
            // Keys.None is never tested.
            var entity = new UIButton(name, null, Keys.None);
            SetUp(entity, spriteSheet, textureName, position, text, color, font, textOffset);
            return entity;
        }

        /// <summary>
        /// Justification is not set here, so button labels keep Entity's default of Left and are
        /// drawn down and right from the position plus textOffset.
        /// </summary>
        static void SetUp(Entity entity, SpriteSheet spriteSheet, string textureName, Vector2 position, string text, Color color, FontType font, Vector2 textOffset)
        {
            entity.Texture = spriteSheet.Texture;
            entity.SourceRectangle = spriteSheet.SourceRectangle(textureName);
            entity.Position = position;
            entity.Text = text;
            entity.TextColor = color;
            entity.Font = font;
            entity.TextOffset = textOffset;
        }
    }
}
