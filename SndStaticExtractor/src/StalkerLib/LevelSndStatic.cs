/*
 * Converts a level's static sounds between the compiled chunk file and an editable .ltx text.
 * Reading the compiled file fills a shared list of sounds in file order; Export writes that list
 * as sections and Import rebuilds it from them. Save writes the list back as chunks numbered from
 * 0. A typical round trip is load, Export, edit, Import, then Save on the same instance.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace StalkerLib
{
    /// <summary>
    /// The static sounds of a level. The compiled file is a run of little-endian chunks (u32 id,
    /// u32 size, payload); top-level chunk k is sound k and holds one chunk 0 with its fields. The
    /// text form is an .ltx file with one section per sound, in file order.
    /// </summary>
    public class LevelSndStatic
    {
        /// <summary>
        /// One code page serves both the names in the binary file and the whole .ltx text, so a
        /// name's bytes read back as the same text.
        /// </summary>
        private static readonly Encoding encoding = Encoding.GetEncoding(1251);

        private readonly List<Sound> sounds = new List<Sound>();

        public LevelSndStatic()
        {
        }

        public LevelSndStatic(string path)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    // The top-level id is skipped, so a sound's position in the list comes only
                    // from its order in the file.
                    reader.ReadUInt32();
                    // The size counts from just after the size field; a size of 60 read with the
                    // position at 8 gives end 68.
                    long end = reader.ReadUInt32() + reader.BaseStream.Position;
                    while (reader.BaseStream.Position < end)
                    {
                        uint id = reader.ReadUInt32();
                        long chunkEnd = reader.ReadUInt32() + reader.BaseStream.Position;
                        if (id == 0)
                        {
                            sounds.Add(Sound.Read(reader));
                        }
                        // Seeking to the chunk's end skips any payload bytes Read left unread, and
                        // also skips every chunk whose id is not 0.
                        reader.BaseStream.Position = chunkEnd;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers use the current culture, which Main gives a dot as the decimal separator.
        /// </summary>
        public void Export(string ltxPath)
        {
            using (StreamWriter writer = new StreamWriter(ltxPath, false, encoding))
            {
                for (int i = 0; i != sounds.Count; ++i)
                {
                    Sound s = sounds[i];
                    // The section name is only the index; Import does not read it, since any '['
                    // line starts the next sound.
                    writer.WriteLine("[" + i + "]");
                    writer.WriteLine("name = " + s.Name);
                    writer.WriteLine("position = " + Format(s.X) + ", " + Format(s.Y) + ", " + Format(s.Z));
                    writer.WriteLine("volume = " + Format(s.Volume));
                    writer.WriteLine("frequency = " + Format(s.Frequency));
                    writer.WriteLine("active_time = " + s.Times[0] + ", " + s.Times[1]);
                    writer.WriteLine("play_time = " + s.Times[2] + ", " + s.Times[3]);
                    writer.WriteLine("pause_time = " + s.Times[4] + ", " + s.Times[5]);
                    writer.WriteLine();
                }
            }
        }

        public void Import(string ltxPath)
        {
            sounds.Clear();
            Sound s = null;
            foreach (string rawLine in File.ReadAllLines(ltxPath, encoding))
            {
                // Everything from the first ';' onward is dropped before the key and value are
                // split.
                int comment = rawLine.IndexOf(';');
                string line = (comment < 0 ? rawLine : rawLine.Substring(0, comment)).Trim();
                int division = line.IndexOf('=');
                if (line.StartsWith("["))
                {
                    s = new Sound();
                    sounds.Add(s);
                }
                else if (division > 0 && s != null)
                {
                    string value = line.Substring(division + 1).Trim();
                    // Position needs three comma-separated parts and the time keys need two, or
                    // indexing throws. Unknown keys are ignored, and missing keys keep the
                    // defaults: an empty name and zeros.
                    string[] parts = value.Split(',');
                    switch (line.Substring(0, division).Trim())
                    {
                        case "name": s.Name = value; break;
                        case "position": s.X = ParseFloat(parts[0]); s.Y = ParseFloat(parts[1]); s.Z = ParseFloat(parts[2]); break;
                        case "volume": s.Volume = ParseFloat(value); break;
                        case "frequency": s.Frequency = ParseFloat(value); break;
                        case "active_time": SetPair(s.Times, 0, parts); break;
                        case "play_time": SetPair(s.Times, 2, parts); break;
                        case "pause_time": SetPair(s.Times, 4, parts); break;
                    }
                }
            }
        }

        public void Save(string path)
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                for (int i = 0; i != sounds.Count; ++i)
                {
                    byte[] payload = sounds[i].ToBytes();
                    // For a 40-byte payload this writes i, 48, 0, 40 and then the payload. The
                    // outer size of 48 covers the inner 8-byte header plus the payload.
                    writer.Write((uint)i);
                    writer.Write((uint)(payload.Length + 8));
                    writer.Write(0u);
                    writer.Write((uint)payload.Length);
                    writer.Write(payload);
                }
            }
        }

        /// <summary>
        /// "R" gives text that reads back to the same float, so a round trip is exact.
        /// </summary>
        private static string Format(float value)
        {
            // R gives text that parses back to the same float.
            return value.ToString("R", CultureInfo.CurrentCulture);
        }

        private static float ParseFloat(string text)
        {
            return float.Parse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture);
        }

        private static void SetPair(uint[] times, int index, string[] parts)
        {
            // The first part is the minimum and the second the maximum, stored at index and index
            // + 1.
            times[index] = uint.Parse(parts[0].Trim(), CultureInfo.CurrentCulture);
            times[index + 1] = uint.Parse(parts[1].Trim(), CultureInfo.CurrentCulture);
        }

        private class Sound
        {
            public string Name = "";
            public float X, Y, Z, Volume, Frequency;
            /// <summary>
            /// Active time (hours), play time and pause time (milliseconds), each as min and max.
            /// </summary>
            public uint[] Times = new uint[6];

            public static Sound Read(BinaryReader reader)
            {
                Sound s = new Sound();
                List<byte> name = new List<byte>();
                // The name is read byte by byte up to its zero terminator, which is consumed but
                // not kept.
                for (byte b = reader.ReadByte(); b != 0; b = reader.ReadByte())
                {
                    name.Add(b);
                }
                s.Name = encoding.GetString(name.ToArray());
                s.X = reader.ReadSingle();
                s.Y = reader.ReadSingle();
                s.Z = reader.ReadSingle();
                s.Volume = reader.ReadSingle();
                s.Frequency = reader.ReadSingle();
                for (int i = 0; i != s.Times.Length; ++i)
                {
                    s.Times[i] = reader.ReadUInt32();
                }
                return s;
            }

            public byte[] ToBytes()
            {
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(encoding.GetBytes(Name));
                    // This terminator matches the zero byte that Read stops on.
                    writer.Write((byte)0);
                    writer.Write(X);
                    writer.Write(Y);
                    writer.Write(Z);
                    writer.Write(Volume);
                    writer.Write(Frequency);
                    foreach (uint t in Times)
                    {
                        writer.Write(t);
                    }
                    // Flushing pushes any buffered bytes into the stream before ToArray copies
                    // them.
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }
    }
}
