/*
 * Starts a Windows Forms window and runs the file checks it requests. The input is flattened by
 * inlining #include lines recursively, then lexed, parsed, checked for duplicates and optionally
 * written out. While flattening, map gets one LineData entry per block of emitted lines, holding
 * the running output line count, the path relative to the top file's folder and the line index
 * within that file. Map is handed to the ErrorHandler used by lexer and parser, while read and
 * include problems go straight to the display handler.
 */
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Antlr.Runtime;
using LtxChecker;

namespace LtxParser
{
    internal class Program : ILtxChecker
    {
        private const int maxIncludeDepth = 4;

        [STAThread]
        private static void Main()
        {
            // The message loop runs on the STA thread, with this instance handed to MainForm.
            Application.EnableVisualStyles();
            var program = new Program();
            var mainForm = new MainForm(program);
            Application.Run(mainForm);
        }

        public void CheckFile(string inputPath, string outputPath, ErrorDisplayHandler errorDisplayHandler)
        {
            // Made absolute so its directory can serve as root, the prefix removed from every
            // reported path.
            inputPath = Path.GetFullPath(inputPath);
            var lineNumber = 0;
            var map = new List<LineData>();
            var stream = new ANTLRStringStream(PreprocessFile(inputPath, Path.GetDirectoryName(inputPath), map, ref lineNumber, 0, errorDisplayHandler));
            var errorHandler = new ErrorHandler(map, errorDisplayHandler);
            var lexer = new LtxLexer(stream, errorHandler);
            var tokenStream = new CommonTokenStream(lexer);
            var parser = new LtxParser(tokenStream, errorHandler);

            // Verify and Write read only what this parse stored, so they must come after it.
            parser.script();

            parser.Verify();
            // A blank or whitespace-only output path skips writing; the checks above have already
            // run.
            if ("" != outputPath.Trim())
            {
                using (StreamWriter writer = File.CreateText(outputPath))
                {
                    parser.Write(writer);
                }
            }
        }

        /// <summary>
        /// Returns the file's trimmed lines with each #include line replaced by the included file's
        /// processed text. Because lineNumber is passed by ref, it counts emitted lines across all
        /// nesting levels. Relative paths assume path begins with root followed by one separator.
        /// </summary>
        private static string PreprocessFile(string path, string root, List<LineData> map, ref int lineNumber, int depth, ErrorDisplayHandler errorDisplayHandler)
        {
            var lines = GetLines(path, errorDisplayHandler);
            // True whenever the next emitted line starts a new block that needs a map entry.
            var mapLines = true;
            var builder = new StringBuilder();
            for (int i = 0; i != lines.Length; ++i)
            {
                var line = lines[i].Trim();
                // The file name is the text between the first and last double quote on the line.
                // A line without a pair of quotes names no file, so the line itself is reported.
                if (line.StartsWith("#include"))
                {
                    var first = line.IndexOf('\"');
                    var last = line.LastIndexOf('\"');
                    var filename = last > first ? line.Substring(first + 1, last - first - 1) : line;
                    // A line without a pair of quotes is reported first. The depth check is "<=",
                    // so depths 0 to 4 may still include, which allows five nested levels below
                    // the top file.
                    if (last <= first)
                    {
                        errorDisplayHandler("\"" + path.Substring(root.Length + 1) + "\" (" + (i + 1) + "): incorrect file path \"" + filename + "\"");
                    }
                    else if (depth <= maxIncludeDepth)
                    {
                        // The name is resolved against the including file's folder, with
                        // backslashes turned into the platform separator.
                        var text = PreprocessFile(Path.Combine(Path.GetDirectoryName(path), filename.Replace('\\', Path.DirectorySeparatorChar)), root, map, ref lineNumber, depth + 1, errorDisplayHandler);
                        builder.Append(text);
                    }
                    else
                    {
                        var buffer = new StringBuilder();
                        buffer.Append('\"');
                        buffer.Append(path.Substring(root.Length + 1));
                        buffer.Append("\" (");
                        buffer.Append(i + 1);
                        buffer.Append("): could not include \"");
                        buffer.Append(filename);
                        buffer.Append("\" — include depth of ");
                        buffer.Append(maxIncludeDepth);
                        buffer.Append(" exceeded");
                        errorDisplayHandler(buffer.ToString());
                    }
                    // The next ordinary line follows text from another file or a skipped include,
                    // so it starts a new map entry. Example: two plain lines, an include of a
                    // three-line file, then one plain line give entries (0, top, 0), (2, included,
                    // 0) and (5, top, 3).
                    mapLines = true;
                }
                else
                {
                    if (mapLines)
                    {
                        map.Add(new LineData(lineNumber, path.Substring(root.Length + 1), i));
                        mapLines = false;
                    }
                    builder.AppendLine(line);
                    // Include lines are dropped, so only emitted lines advance the count.
                    lineNumber++;
                }
            }

            return builder.ToString();
        }

        private static string[] GetLines(string path, ErrorDisplayHandler errorDisplayHandler)
        {
            // Stays empty on any failure, so an unreadable file adds no text and processing goes
            // on.
            var lines = new string[0];
            try
            {
                lines = File.ReadAllLines(path, Encoding.GetEncoding(1251));
            }
            catch (FileNotFoundException)
            {
                errorDisplayHandler("file not found: \"" + path + "\"");
            }
            catch (NotSupportedException)
            {
                errorDisplayHandler("incorrect file path: \"" + path + "\"");
            }
            catch (Exception)
            {
                // Catches anything the two handlers above do not, such as a missing directory or
                // denied access.
                errorDisplayHandler("could not open file: \"" + path + "\"");
            }
            return lines;
        }
    }
}
