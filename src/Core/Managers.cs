using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace _Core
{
    /// <summary>Textures by content path, loaded through GameBase's Content, which keeps each one once loaded.</summary>
    public class TextureManager
    {
        public Texture2D Add(string path)
        {
            return GameBase.ptr.Content.Load<Texture2D>(path);
        }

        /// <summary>The size is the one the caller registers the texture at.</summary>
        public Texture2D Add(string path, int width, int height)
        {
            return Add(path);
        }

        /// <summary>Loads the texture on first use: several paths are used without being registered.</summary>
        public Texture2D Get(string path)
        {
            return Add(path);
        }

        public Texture2D Get(string path, int width, int height)
        {
            return Add(path, width, height);
        }
    }

    /// <summary>Sprite fonts by content path, loaded through GameBase's Content.</summary>
    public class FontManager
    {
        public SpriteFont Add(string path)
        {
            return GameBase.ptr.Content.Load<SpriteFont>(path);
        }

        public SpriteFont Get(FontType fontType)
        {
            return Add(GameBase.ptr.GetFontString(fontType));
        }
    }

    /// <summary>Shared objects by key.</summary>
    public class Database
    {
        readonly Dictionary<string, object> entries = new Dictionary<string, object>();

        public object Get(string key)
        {
            object value;
            entries.TryGetValue(key, out value);
            return value;
        }

        public void Set(string key, object value)
        {
            entries[key] = value;
        }
    }

    /// <summary>The sprite sheets by name, kept in the Database under key.</summary>
    public class SpriteSheetDB
    {
        public const string key = "SpriteSheetDB";

        readonly Dictionary<string, SpriteSheet> sheets = new Dictionary<string, SpriteSheet>();

        public SpriteSheet Get(string name)
        {
            return sheets[name];
        }

        public void Set(string name, SpriteSheet sheet)
        {
            sheets[name] = sheet;
        }
    }

    public class Rand
    {
        readonly Random random = new Random();

        /// <summary>A number from 0 to n - 1.</summary>
        public int GetInt(int n)
        {
            return random.Next(n);
        }
    }
}
