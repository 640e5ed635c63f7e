/*
 * Reads a mode flag and a file path, then either turns a binary level sound file into text with
 * "-d" or builds one from text with "-c".
 */
using System.IO;

namespace SndStaticExtractor
{
    class Program
    {
        static void Main(string[] args)
        {
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            
            // Culture-sensitive number formatting and parsing on this thread then uses ".", so 0.5
            // is never written or read as 0,5.
            customCulture.NumberFormat.NumberDecimalSeparator = ".";

            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

            if (args[0] == "-d") //decompile compiled input.
            {
                string levelSndStatFileName = Path.GetFullPath(args[1]);
                StalkerLib.LevelSndStatic lsnd = new StalkerLib.LevelSndStatic(levelSndStatFileName);
                // Appends rather than replaces, so "x.snd" becomes "x.snd.ltx".
                lsnd.Export(levelSndStatFileName + ".ltx");
            }else if (args[0] == "-c") //compile source input
            {
                StalkerLib.LevelSndStatic lsnd = new StalkerLib.LevelSndStatic();
                string importName = Path.GetFullPath(args[1]);
                lsnd.Import(importName);
                // ChangeExtension replaces the last extension, so "x.snd.ltx" is saved as
                // "x.snd.new" and the input is kept.
                lsnd.Save(Path.ChangeExtension(importName, ".new"));
            }
        }
    }
}
