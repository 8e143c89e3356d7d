/*
 * Builds small GMB maps and writes them in the binary layout that ReadGMBData reads, so tests can
 * choose the textures, shaders, objects and dummy count. Texture, Object, Box and Quad each append
 * to this builder and return it so that calls chain. Write then emits everything and returns the
 * path, ready for Dialogs.Answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GMB编辑工具.Tests
{
    /// <summary>Writes small GMB maps in the layout ReadGMBData parses.</summary>
    class MapFiles
    {
        public List<string> Textures = new List<string>();
        public List<object[]> Objects = new List<object[]>();   // name, float[] xyz..., int[] shader v1 v2 v3...
        public int Dummies = 0;
        public int[] Shaders;   // the texture of each shader; one shader a texture when null

        public MapFiles Texture(string name) { Textures.Add(name); return this; }

        public MapFiles Object(string name, float[] xyz, int[] faces)
        {
            Objects.Add(new object[] { name, xyz, faces });
            return this;
        }

        /// <summary>A box from (x0,y0,z0) to (x1,y1,z1): 8 vertices, 12 faces of one shader.</summary>
        public MapFiles Box(string name, float x0, float y0, float z0, float x1, float y1, float z1, int shader)
        {
            List<float> v = new List<float>();
            for (int i = 0; i < 8; i++)
            {
                // Bit 0 of i picks x, bit 1 picks y and bit 2 picks z; vertex 5 (binary 101) is
                // (x1, y0, z1).
                v.Add((i & 1) == 0 ? x0 : x1); v.Add((i & 2) == 0 ? y0 : y1); v.Add((i & 4) == 0 ? z0 : z1);
            }
            // Six sides of four corners each; each side becomes triangles (a,b,c) and (a,c,d),
            // giving 12 faces.
            int[] quads = { 0, 1, 3, 2, 4, 5, 7, 6, 0, 1, 5, 4, 2, 3, 7, 6, 0, 2, 6, 4, 1, 3, 7, 5 };
            List<int> f = new List<int>();
            for (int q = 0; q < 24; q += 4)
            {
                f.AddRange(new[] { shader, quads[q], quads[q + 1], quads[q + 2], shader, quads[q], quads[q + 2], quads[q + 3] });
            }
            return Object(name, v.ToArray(), f.ToArray());
        }

        /// <summary>A flat triangle pair from (x0,y0,z0) to (x1,y1,z1), low corner first in each face.</summary>
        public MapFiles Quad(string name, float x0, float y0, float z0, float x1, float y1, float z1, int shader)
        {
            // A flat quad uses the other two corners at z0; an upright one adds (x1,y1,z0) and
            // (x0,y0,z1). Both faces share the diagonal from vertex 0 to vertex 1.
            float[] v = z0 == z1 ? new[] { x0, y0, z0, x1, y1, z1, x1, y0, z0, x0, y1, z0 }
                                 : new[] { x0, y0, z0, x1, y1, z1, x1, y1, z0, x0, y0, z1 };
            return Object(name, v, new[] { shader, 0, 1, 2, shader, 0, 1, 3 });
        }

        public string Write(string path)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("GMDL V1.00"));
                w.Write(Textures.Count);
                foreach (string t in Textures) Str(w, t);
                // With no Shaders set, 2 textures give shaders {0, 1}.
                int[] shaders = Shaders ?? Textures.Select((t, i) => i).ToArray();
                w.Write(shaders.Length);
                foreach (int i in shaders)
                {
                    w.Write(i); Str(w, "NORMAL"); w.Write((byte)1); Str(w, "DISABLE 1 0"); w.Write(1f);
                }
                // The header totals sum over all objects: Room gives 16 vertices and 16 faces.
                int vn = 0, fn = 0;
                foreach (object[] o in Objects) { vn += ((float[])o[1]).Length / 3; fn += ((int[])o[2]).Length / 4; }
                w.Write(Objects.Count); w.Write(Dummies); w.Write(vn); w.Write(fn);
                foreach (object[] o in Objects)
                {
                    float[] v = (float[])o[1]; int[] f = (int[])o[2];
                    Str(w, (string)o[0]); w.Write(v.Length / 3); w.Write(f.Length / 4);
                    for (int i = 0; i < v.Length; i += 3)
                    {
                        // Each vertex record is 36 bytes: three coordinates, three floats, four
                        // bytes and two more floats.
                        w.Write(v[i]); w.Write(v[i + 1]); w.Write(v[i + 2]); w.Write(0f); w.Write(0f); w.Write(1f);
                        w.Write(new byte[] { 255, 255, 255, 255 }); w.Write(0f); w.Write(0f);
                    }
                    for (int i = 0; i < f.Length; i += 4)
                    {
                        w.Write(f[i]); w.Write(f[i + 1]); w.Write(f[i + 2]); w.Write(f[i + 3]); w.Write(0f); w.Write(0f); w.Write(1f);
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// The length goes out as a 4-byte int, not the 7-bit prefix that
        /// BinaryWriter.Write(string) uses; s.Length equals the byte count only for ASCII text.
        /// </summary>
        static void Str(BinaryWriter w, string s) { w.Write(s.Length); w.Write(Encoding.ASCII.GetBytes(s)); }
    }
}
