using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    /// <summary>
    /// Something a screen shows: a texture or a sprite-sheet sprite, a text, or both (a UI
    /// button's icon and label). It can fade in, fade out and leave its manager, glide to a
    /// point, and call handlers when it is pressed.
    /// </summary>
    public class Entity
    {
        public string Name;
        public Vector2 Position;
        public Vector2 Origin;
        public UiState UiState = UiState.ENABLED;

        public Texture2D Texture;
        public Rectangle? SourceRectangle;
        /// <summary>Drawn stretched over the whole virtual screen.</summary>
        public bool FullScreen;

        public string Text;
        public FontType Font;
        public Color TextColor = Color.White;
        public Vector2 TextOffset;
        public StringJustified Justification = StringJustified.Left;

        public float Alpha = 1f;
        public bool IsDead { get; private set; }

        float fadeFrom;
        float fadeTo;
        int fadeTime;
        int fadeElapsed = -1;
        bool dieAfterFade;

        Vector2 moveFrom;
        Vector2 moveTo;
        int moveTime;
        int moveElapsed = -1;

        readonly List<KeyValuePair<EventHandler, EventArgs>> handlers = new List<KeyValuePair<EventHandler, EventArgs>>();

        public Entity(string name)
        {
            Name = name;
        }

        public void FadeIn(int milliseconds)
        {
            StartFade(0f, 1f, milliseconds, false);
        }

        /// <summary>Fades out, then leaves its manager.</summary>
        public void FadeAndDie(int milliseconds)
        {
            StartFade(Alpha, 0f, milliseconds, true);
        }

        void StartFade(float from, float to, int milliseconds, bool die)
        {
            Alpha = from;
            fadeFrom = from;
            fadeTo = to;
            fadeTime = milliseconds;
            fadeElapsed = 0;
            dieAfterFade = die;
        }

        /// <summary>A straight glide from where it is to the target, in the given time.</summary>
        public void MoveToTrivial(int milliseconds, Vector2 target)
        {
            moveFrom = Position;
            moveTo = target;
            moveTime = milliseconds;
            moveElapsed = 0;
        }

        public void SetText(string text)
        {
            Text = text;
        }

        public void SetJustification(StringJustified justification)
        {
            Justification = justification;
        }

        /// <summary>Adds a handler that is called with its own args when the entity fires the event.</summary>
        public void AddEvent(Event e, EventHandler handler, EventArgs args)
        {
            handlers.Add(new KeyValuePair<EventHandler, EventArgs>(handler, args));
        }

        public void RemoveEventHandler()
        {
            handlers.Clear();
        }

        protected void Fire()
        {
            foreach (var handler in handlers.ToArray())
            {
                handler.Key(this, handler.Value);
            }
        }

        static float Progress(ref int elapsed, int total, int milliseconds)
        {
            elapsed += milliseconds;
            return total <= 0 ? 1f : Math.Min(1f, elapsed / (float)total);
        }

        public virtual void Update(GameTime gameTime)
        {
            int milliseconds = (int)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (fadeElapsed >= 0)
            {
                float t = Progress(ref fadeElapsed, fadeTime, milliseconds);
                Alpha = MathHelper.Lerp(fadeFrom, fadeTo, t);
                if (t >= 1f)
                {
                    fadeElapsed = -1;
                    IsDead = dieAfterFade;
                }
            }
            if (moveElapsed >= 0)
            {
                float t = Progress(ref moveElapsed, moveTime, milliseconds);
                Position = Vector2.Lerp(moveFrom, moveTo, t);
                if (t >= 1f)
                {
                    moveElapsed = -1;
                }
            }
        }

        /// <summary>True when the entity used the input.</summary>
        public virtual bool HandleInput(InputState input)
        {
            return false;
        }

        /// <summary>How opaque the state draws it.</summary>
        public float StateAlpha()
        {
            switch (UiState)
            {
                case UiState.DISABLED: return 0.4f;
                case UiState.SemiTransparent: return 0.5f;
                case UiState.Tooltip: return 0.75f;
                default: return 1f;
            }
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            float alpha = Alpha * StateAlpha();
            if (Texture != null)
            {
                if (FullScreen)
                {
                    spriteBatch.Draw(Texture, new Rectangle(0, 0, Resolution.Width, Resolution.Height), Color.White * alpha);
                }
                else
                {
                    spriteBatch.Draw(Texture, Position, SourceRectangle, Color.White * alpha, 0f, Origin, 1f, SpriteEffects.None, 0f);
                }
            }
            if (!string.IsNullOrEmpty(Text))
            {
                // The mouse-over state shows the label in the highlight colour.
                Color color = UiState == UiState.mouseOver ? GameBase.ptr.GetUiColor(UiColor.High) : TextColor;
                DrawText(spriteBatch, GameBase.ptr.FontManager.Get(Font), Text, Position + TextOffset, color * alpha, Justification);
            }
        }

        /// <summary>Left: from the position down and right. Centre: each line centred on the position, the block centred on it too.</summary>
        public static void DrawText(SpriteBatch spriteBatch, SpriteFont font, string text, Vector2 position, Color color, StringJustified justification)
        {
            if (justification == StringJustified.Left)
            {
                spriteBatch.DrawString(font, text, position, color);
                return;
            }
            string[] lines = text.Split('\n');
            float y = position.Y - lines.Length * font.LineSpacing / 2f;
            foreach (string line in lines)
            {
                float width = font.MeasureString(line).X;
                spriteBatch.DrawString(font, line, new Vector2((float)Math.Round(position.X - width / 2f), (float)Math.Round(y)), color);
                y += font.LineSpacing;
            }
        }
    }
}
