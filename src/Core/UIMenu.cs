/*
 * Lays out a column of bar-backed text entries, tracks which one is selected, and runs the
 * matching handler when the player chooses. Add stacks each new entry below the earlier ones and
 * fades it in. Initialise must follow the adds so that a selection exists, because HandleInput
 * ignores everything while selected is -1. Update and Draw walk the entries each frame. The
 * entries and handlers lists run in parallel and share indexes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _Core
{
    /// <summary>
    /// A vertical menu: entries stacked on their bar texture from the position down, one of
    /// them selected. Up and down (pad or arrow keys) move the selection past disabled entries;
    /// A or Enter chooses. Colours come from GameBase.ptr.GetUiColor.
    /// </summary>
    public class UIMenu
    {
        const int gap = 10;

        readonly List<Entity> entries = new List<Entity>();
        readonly List<EventHandler> handlers = new List<EventHandler>();
        readonly StringJustified justification;
        readonly Vector2 position;
        /// <summary>
        /// -1 means nothing is selected. Clear resets to it, and input is ignored until Initialise
        /// picks an entry.
        /// </summary>
        int selected = -1;

        public UIMenu(bool flag, StringJustified justification, Vector2 position)
        {
            this.justification = justification;
            this.position = position;
        }

        public Entity Add(string text, EventHandler handler, Texture2D barTexture, FontType font, int fadeTime = 0)
        {
            // Each entry starts below all earlier bars plus the gap. With position.Y 300 and two
            // 50-pixel bars, the third goes at 300 + 60 + 60 = 420.
            float y = position.Y;
            foreach (Entity e in entries)
            {
                y += e.Texture.Height + gap;
            }
            var entry = new Entity(text) { Text = text, Font = font, Texture = barTexture, Position = new Vector2(position.X, y), Justification = justification };
            entry.FadeIn(fadeTime);
            entries.Add(entry);
            // Kept at the same index as its entry, which HandleInput relies on when it calls
            // handlers[selected].
            handlers.Add(handler);
            return entry;
        }

        /// <summary>Selects the first enabled entry.</summary>
        public void Initialise()
        {
            // Starting from -1 makes Move(1) test index 0 first, so the topmost enabled entry is
            // chosen.
            selected = -1;
            Move(1);
        }

        public void Clear()
        {
            entries.Clear();
            handlers.Clear();
            selected = -1;
        }

        void Move(int step)
        {
            int index = selected;
            // Tries at most Count positions. If every entry is disabled, selected stays unchanged;
            // with no entries the loop never runs.
            for (int i = 0; i < entries.Count; i++)
            {
                // Adding Count before the modulo keeps the index non-negative. With 4 entries,
                // stepping up from 0 gives (0 - 1 + 4) % 4 = 3, the bottom entry.
                index = (index + step + entries.Count) % entries.Count;
                if (entries[index].UiState != UiState.DISABLED)
                {
                    selected = index;
                    return;
                }
            }
        }

        public void Update(GameTime gameTime)
        {
            // Iterates over a copy, so the list may change during an entity's update without
            // invalidating the loop.
            foreach (Entity e in entries.ToArray())
            {
                e.Update(gameTime);
            }
        }

        public bool HandleInput(InputState input)
        {
            if (selected < 0)
            {
                return false;
            }
            if (input.IsNewButtonPress(Buttons.DPadUp) || input.IsNewButtonPress(Buttons.LeftThumbstickUp) || input.IsNewKeyPress(Keys.Up))
            {
                Move(-1);
                return true;
            }
            if (input.IsNewButtonPress(Buttons.DPadDown) || input.IsNewButtonPress(Buttons.LeftThumbstickDown) || input.IsNewKeyPress(Keys.Down))
            {
                Move(1);
                return true;
            }
            // The selected entry is checked again, since it may have been disabled after it was
            // selected.
            if ((input.IsNewButtonPress(Buttons.A) || input.IsNewKeyPress(Keys.Enter)) && entries[selected].UiState != UiState.DISABLED)
            {
                handlers[selected](entries[selected], EventArgs.Empty);
                return true;
            }
            return false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                Entity entry = entries[i];
                bool isSelected = i == selected;
                // The fade alpha times the state alpha scales the bar, shadow and text colours
                // alike.
                float alpha = entry.Alpha * entry.StateAlpha();
                Texture2D bar = entry.Texture;
                // Centred menus put the bar's horizontal midpoint at the entry position; other
                // justifications put its left edge there.
                Vector2 barOrigin = justification == StringJustified.Centre ? new Vector2(bar.Width / 2f, 0) : Vector2.Zero;
                Color barColor = GameBase.ptr.GetUiColor(isSelected ? UiColor.HighlightSemiTransparent : UiColor.HighlightTransparent);
                spriteBatch.Draw(bar, entry.Position, null, barColor * alpha, 0f, barOrigin, 1f, SpriteEffects.None, 0f);

                SpriteFont font = GameBase.ptr.FontManager.Get(entry.Font);
                // Text is placed at the bar's vertical middle. Left-justified text is also
                // indented by gap from the bar's edge.
                Vector2 textPosition = entry.Position + new Vector2(justification == StringJustified.Centre ? 0 : gap, bar.Height / 2f);
                if (justification == StringJustified.Left)
                {
                    // Raising the text by half a line centres the text vertically on the bar.
                    textPosition.Y -= font.LineSpacing / 2f;
                }
                // The shadow is drawn first, 2 pixels right and down, so the coloured text lands
                // on top of it.
                Entity.DrawText(spriteBatch, font, entry.Text, textPosition + new Vector2(2, 2), GameBase.ptr.GetUiColor(UiColor.Shadow) * alpha, justification);
                Entity.DrawText(spriteBatch, font, entry.Text, textPosition, GameBase.ptr.GetUiColor(isSelected ? UiColor.High : UiColor.Normal) * alpha, justification);
            }
        }
    }
}
