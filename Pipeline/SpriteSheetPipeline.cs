/*
 * Turns a text list of image paths into one packed texture and a table of sprite rectangles at
 * content build time. The importer reads the list into SpriteSheetSource with absolute paths. The
 * processor, which the importer names as its default, builds each image, lays the sprites out in
 * rows and copies their pixels into one bitmap. The writer then serializes the texture and the
 * rectangles, which are keyed by the image file name without its extension, for the runtime types
 * it names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace Pipeline
{
    /// <summary>A .spritesheet file: the sprite images it lists, one path a line, relative to it.</summary>
    public class SpriteSheetSource
    {
        public List<string> Images = new List<string>();
    }

    /// <summary>One packed texture and the rectangle of each sprite, by the sprite image's file name.</summary>
    public class SpriteSheetContent
    {
        public Texture2DContent Texture = new Texture2DContent();
        public Dictionary<string, Rectangle> Rectangles = new Dictionary<string, Rectangle>();
    }

    [ContentImporter(".spritesheet", DisplayName = "Sprite Sheet Importer", DefaultProcessor = nameof(SpriteSheetProcessor))]
    public class SpriteSheetImporter : ContentImporter<SpriteSheetSource>
    {
        public override SpriteSheetSource Import(string filename, ContentImporterContext context)
        {
            var source = new SpriteSheetSource();
            // Paths in the list are relative to the .spritesheet file, so they are combined with
            // that file's folder; the filename is made absolute first so that a bare relative name
            // still yields a folder.
            string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
            // Each line is trimmed and blank lines are skipped, so a trailing newline or an empty
            // line adds no image.
            foreach (string line in File.ReadAllLines(filename).Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                source.Images.Add(Path.Combine(folder, line));
            }
            return source;
        }
    }

    /// <summary>Packs the sprites left to right in rows no wider than MaxWidth.</summary>
    [ContentProcessor(DisplayName = "Sprite Sheet Processor")]
    public class SpriteSheetProcessor : ContentProcessor<SpriteSheetSource, SpriteSheetContent>
    {
        /// <summary>
        /// A row ends before any sprite that would pass this width, but a sprite wider than this
        /// still goes alone on a row at x 0, so the sheet can end up wider.
        /// </summary>
        const int MaxWidth = 2048;

        public override SpriteSheetContent Process(SpriteSheetSource input, ContentProcessorContext context)
        {
            var sheet = new SpriteSheetContent();
            var sprites = new List<KeyValuePair<string, BitmapContent>>();
            int x = 0, y = 0, rowHeight = 0, width = 0;
            foreach (string image in input.Images)
            {
                // Each listed image is built with TextureProcessor and loaded back as texture
                // content.
                var texture = context.BuildAndLoadAsset<TextureContent, TextureContent>(new ExternalReference<TextureContent>(image), "TextureProcessor");
                // Converting to Color pixels gives every sprite the same pixel type as the packed
                // bitmap it is copied into.
                texture.ConvertBitmapType(typeof(PixelBitmapContent<Color>));
                BitmapContent bitmap = texture.Faces[0][0];
                // With sprites 1000, 1000 and 100 wide, the third starts at x 2000; 2000 + 100 >
                // 2048, so it moves to x 0 one row height down.
                if (x > 0 && x + bitmap.Width > MaxWidth)
                {
                    x = 0;
                    y += rowHeight;
                    rowHeight = 0;
                }
                string name = Path.GetFileNameWithoutExtension(image);
                sheet.Rectangles[name] = new Rectangle(x, y, bitmap.Width, bitmap.Height);
                sprites.Add(new KeyValuePair<string, BitmapContent>(name, bitmap));
                x += bitmap.Width;
                // width keeps the widest row and rowHeight the tallest sprite in the current row,
                // so after the loop they and y give the sheet's size.
                width = System.Math.Max(width, x);
                rowHeight = System.Math.Max(rowHeight, bitmap.Height);
            }
            // The height is the rows above plus the last row: rows 64 and 32 tall give 96.
            var packed = new PixelBitmapContent<Color>(width, y + rowHeight);
            foreach (var sprite in sprites)
            {
                Rectangle r = sheet.Rectangles[sprite.Key];
                // Copies the whole sprite, from its own top-left corner, into its place on the
                // sheet.
                BitmapContent.Copy(sprite.Value, new Rectangle(0, 0, r.Width, r.Height), packed, r);
            }
            sheet.Texture.Mipmaps.Add(packed);
            return sheet;
        }
    }

    /// <summary>Writes the texture, the count, then each name and rectangle, for _Core.SpriteSheetReader.</summary>
    [ContentTypeWriter]
    public class SpriteSheetWriter : ContentTypeWriter<SpriteSheetContent>
    {
        protected override void Write(ContentWriter output, SpriteSheetContent value)
        {
            // The runtime reader must read back this exact order: texture, count, then name, X, Y,
            // Width and Height for each entry.
            output.WriteObject(value.Texture);
            output.Write(value.Rectangles.Count);
            foreach (var entry in value.Rectangles)
            {
                output.Write(entry.Key);
                output.Write(entry.Value.X);
                output.Write(entry.Value.Y);
                output.Write(entry.Value.Width);
                output.Write(entry.Value.Height);
            }
        }

        /// <summary>
        /// Assembly-qualified names of the runtime reader and type in the Game assembly; moving or
        /// renaming those types means changing these strings.
        /// </summary>
        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return "_Core.SpriteSheetReader, Game";
        }

        public override string GetRuntimeType(TargetPlatform targetPlatform)
        {
            return "_Core.SpriteSheet, Game";
        }
    }
}
