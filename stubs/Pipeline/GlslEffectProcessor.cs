// STAND-IN for MonoGame's EffectProcessor, whose HLSL compiler needs Wine and Windows' DirectX
// compiler, which can't be had here. It takes an effect already written as a GLSL pixel shader
// (the names MonoGame's OpenGL shaders use: ps_uniforms_vec4, ps_s0, vTexCoord0, vFrontColor)
// and wraps it in MonoGame 3.8.3's OpenGL MGFX container: one technique, one pass, the pixel
// shader only (the vertex shader stays SpriteBatch's). Each "//@param float2 Name" line of the
// GLSL declares a parameter in the next vec4 of ps_uniforms_vec4; ps_s0 is the texture being
// drawn. The result is a CompiledEffectContent, which MonoGame's own writer writes as an Effect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace Pipeline
{
    [ContentImporter(".glsl", DisplayName = "GLSL Effect Importer", DefaultProcessor = nameof(GlslEffectProcessor))]
    public class GlslEffectImporter : ContentImporter<string>
    {
        public override string Import(string filename, ContentImporterContext context)
        {
            return File.ReadAllText(filename);
        }
    }

    [ContentProcessor(DisplayName = "GLSL Effect Processor")]
    public class GlslEffectProcessor : ContentProcessor<string, CompiledEffectContent>
    {
        const int Signature = 0x5846474D; // "MGFX"
        const byte Version = 10;
        const byte OpenGLProfile = 0;
        const byte ClassVector = 1, ClassObject = 3;
        const byte TypeSingle = 3, TypeTexture2D = 7;

        public override CompiledEffectContent Process(string glsl, ContentProcessorContext context)
        {
            var parameters = new List<string>();
            foreach (Match m in Regex.Matches(glsl, @"//@param\s+float2\s+(\w+)"))
            {
                parameters.Add(m.Groups[1].Value);
            }

            var body = new MemoryStream();
            using (var w = new BinaryWriter(body, Encoding.UTF8, true))
            {
                // The constant buffer: each parameter in its own vec4.
                w.Write(1);
                w.Write("ps_uniforms_vec4");
                w.Write((short)(16 * Math.Max(1, parameters.Count)));
                w.Write(parameters.Count);
                for (int i = 0; i < parameters.Count; i++)
                {
                    w.Write(i);
                    w.Write((ushort)(16 * i));
                }

                // The pixel shader, sampling the drawn texture through the sampler ps_s0.
                w.Write(1);
                w.Write(false);
                byte[] code = Encoding.ASCII.GetBytes(glsl);
                w.Write(code.Length);
                w.Write(code);
                w.Write((byte)1);
                w.Write((byte)0);           // 2D sampler
                w.Write((byte)0);           // texture slot
                w.Write((byte)0);           // sampler slot
                w.Write(false);             // no sampler state of its own
                w.Write("ps_s0");
                w.Write((byte)parameters.Count); // its texture parameter
                w.Write((byte)1);
                w.Write((byte)0);           // constant buffer 0
                w.Write((byte)0);           // no vertex attributes

                w.Write(parameters.Count + 1);
                foreach (string name in parameters)
                {
                    WriteParameter(w, ClassVector, TypeSingle, name, 1, 2);
                    w.Write(0f);
                    w.Write(0f);
                }
                WriteParameter(w, ClassObject, TypeTexture2D, "Texture", 0, 0);

                w.Write(1);
                w.Write("Technique1");
                w.Write(0);                 // annotations
                w.Write(1);
                w.Write("Pass1");
                w.Write(0);                 // annotations
                w.Write(-1);                // SpriteBatch's vertex shader stays
                w.Write(0);
                w.Write(false);             // no blend, depth or rasterizer state
                w.Write(false);
                w.Write(false);
                w.Write(Signature);
            }

            byte[] bodyBytes = body.ToArray();
            var effect = new MemoryStream();
            using (var w = new BinaryWriter(effect))
            {
                w.Write(Signature);
                w.Write(Version);
                w.Write(OpenGLProfile);
                w.Write(Hash(bodyBytes));
                w.Write(bodyBytes);
            }
            return new CompiledEffectContent(effect.ToArray());
        }

        static void WriteParameter(BinaryWriter w, byte parameterClass, byte type, string name, byte rows, byte columns)
        {
            w.Write(parameterClass);
            w.Write(type);
            w.Write(name);
            w.Write(string.Empty);          // semantic
            w.Write(0);                     // annotations
            w.Write(rows);
            w.Write(columns);
            w.Write(0);                     // elements
            w.Write(0);                     // struct members
        }

        /// <summary>The effect key the runtime caches effects by: FNV-1a of the body.</summary>
        static int Hash(byte[] data)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (byte b in data)
                {
                    hash = (hash ^ b) * 16777619;
                }
                return (int)hash;
            }
        }
    }
}
