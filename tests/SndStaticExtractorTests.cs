/*
 * Builds a level.snd_static file of three synthetic chunks, then runs the extractor's entry point
 * twice. With -d it writes Windows-1251 text beside the file; with -c it compiles that text into a
 * .new file. The test checks that the round trip is byte-identical and that an edited volume lands
 * at the right offset.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

public class SndStaticExtractorTests
{
    static readonly Encoding cp1251 = Encoding.GetEncoding(1251);

    static void Run(params string[] args)
    {
        typeof(SndStaticExtractor.Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
    }

    static byte[] Sound(uint index, string name, float x, float volume)
    {
        var payload = new MemoryStream();
        var w = new BinaryWriter(payload);
        w.Write(cp1251.GetBytes(name)); w.Write((byte)0);
        foreach (var f in new[] { x, 2.5f, -0.001f, volume, 44100f }) w.Write(f);
        foreach (var t in new uint[] { 6, 22, 1000, 5000, 0, 300 }) w.Write(t);
        var chunk = new MemoryStream();
        var c = new BinaryWriter(chunk);
        // The second field counts the bytes after it: the zero and the length field (8 bytes) plus
        // the payload. For the name "x" the payload is 1+1+20+24 = 46 bytes, so the field is 54.
        c.Write(index); c.Write((uint)payload.Length + 8);
        c.Write(0u); c.Write((uint)payload.Length); c.Write(payload.ToArray());
        return chunk.ToArray();
    }

    [Fact]
    public void DecompilesToTextAndCompilesBackByteIdentical()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        var file = Path.Combine(dir, "level.snd_static");
        var first = Sound(0, @"ambient\wind", 0.1f, 1f);
        var original = new MemoryStream();
        foreach (var s in new[] { first, Sound(1, "звуки\\ветер", -1234.5678f, 0.75f), Sound(2, "x", 3e-7f, 0.1f) })
            original.Write(s, 0, s.Length);
        File.WriteAllBytes(file, original.ToArray());

        Run("-d", file);
        var text = File.ReadAllText(file + ".ltx", cp1251);
        Assert.Contains("name = звуки\\ветер", text);
        // Single precision cannot hold -1234.5678 exactly, so the text shows the stored value as
        // -1234.5677.
        Assert.Contains("position = -1234.5677", text);
        Assert.Contains("active_time = 6, 22", text);

        Run("-c", file + ".ltx");
        Assert.Equal(original.ToArray(), File.ReadAllBytes(Path.Combine(dir, "level.snd_static.new")));

        File.WriteAllText(file + ".ltx", text.Replace("volume = 0.75", "volume = 0.5"), cp1251);
        Run("-c", file + ".ltx");
        var edited = new BinaryReader(File.OpenRead(Path.Combine(dir, "level.snd_static.new")));
        // Skips the first chunk, the second chunk's 16 header bytes, its 11-byte name and
        // terminator, and the 12 bytes of three floats. That is 40 bytes into the second chunk,
        // where the volume float sits.
        edited.BaseStream.Position = first.Length + 16 + cp1251.GetByteCount("звуки\\ветер") + 1 + 12;
        Assert.Equal(0.5f, edited.ReadSingle());
        edited.Close();
        Directory.Delete(dir, true);
    }
}
