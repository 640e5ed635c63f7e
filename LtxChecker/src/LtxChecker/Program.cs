/*
 * Runs the checker from the command line or through a window, and keeps its Settings in an XML
 * file next to the executable. Main reads /i:, /o: and /e: options. With both an input and an
 * error path it checks once and writes messages to the error file; otherwise it opens MainForm.
 * CheckFile inlines #include files into one text while recording a line map, then lexes, parses
 * and verifies that text, and can dump the parsed model. Messages from preprocessing, lexing,
 * parsing and verification all go through one ErrorHandler built from the caller's display
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LtxChecker
{
  class Program : ILtxChecker
  {
    [STAThread]
    static void Main(string[] args)
    {
      string inputPath = "";
      string outputPath = "";
      string errorPath = "";

      foreach (string arg in args)
      {
        // Options can share one argument or be spread over several: "/i:a.ltx/o:b.txt" splits into
        // "", "i:a.ltx" and "o:b.txt". Parts of two characters or fewer and unknown prefixes are
        // skipped, and a later option of the same kind replaces an earlier one.
        string[] options = arg.Split('/');
        foreach (string option in options)
        {
          if (option.Length > 2)
          {
            switch (option.Substring(0, 2))
            {
              case ("i:"):
                inputPath = option.Substring(2);
                break;
              case ("o:"):
                outputPath = option.Substring(2);
                break;
              case ("e:"):
                errorPath = option.Substring(2);
                break;
            }
          }
        }
      }

      Program program = new Program();

      // Unless both an input and an error path were given, the window opens with whatever input
      // and output paths were supplied.
      if (errorPath.Length == 0 || inputPath.Length == 0)
      {
        // Only the window needs visual styles; under Mono they also need a display.
        Application.EnableVisualStyles();
        MainForm mainForm = new MainForm(program, inputPath, outputPath);
        Application.Run(mainForm);
      }
      else
      {
        // Each message becomes one line of the error file, which File.CreateText empties or
        // creates on every run.
        using (StreamWriter errorLog = File.CreateText(errorPath))
        {
          program.CheckFile(inputPath, outputPath, new ErrorDisplayHandler(errorLog.WriteLine));
        }
      }
    }

    private Settings _settings;

    /// <summary>
    /// Settings are read once here; Load rereads them, dropping unsaved changes, and Save writes
    /// the current ones.
    /// </summary>
    public Program()
    {
      _settings = LoadSettings();
    }

    public void Save()
    {
      SaveSettings(_settings);
    }

    public void Load()
    {
      _settings = LoadSettings();
    }

    public void CheckFile(
      string inputPath
      , string outputPath
      , ErrorDisplayHandler errorDisplayHandler)
    {
      ErrorHandler errorHandler = new ErrorHandler(errorDisplayHandler);
      // An absolute path lets PreprocessFile cut the root directory off every file path it records
      // or reports.
      inputPath = Path.GetFullPath(inputPath);

      // Running line number in the merged text, advanced by PreprocessFile for each line it
      // appends; include lines are not counted.
      int numLines = 0;
      List<LineData> lineData = new List<LineData>();
      // Included files are inlined into one string, and lineData records where each run of lines
      // came from, so later errors can point to the right file.
      string src = PreprocessFile(inputPath, Path.GetDirectoryName(inputPath), lineData, ref numLines, 0, errorHandler);

      Antlr.Runtime.ANTLRStringStream textInput = new Antlr.Runtime.ANTLRStringStream(src);
      LineMap lineMap = new LineMap(lineData);

      Lexer lexer = new Lexer(textInput, errorHandler, lineMap, _settings);
      Antlr.Runtime.CommonTokenStream tokenStream = new Antlr.Runtime.CommonTokenStream(lexer);
      Parser parser = new Parser(tokenStream, errorHandler, lineMap, _settings);

      // The order matters: parsing fills the parser's model, lexer errors are flushed, and Verify
      // sorts and checks the model. Only then is the model written, so sections come out sorted by
      // name.
      parser.script();
      lexer.FlushErrors();

      //sections
      parser.Verify();

      // A blank or whitespace-only output path skips the dump.
      if ("" != outputPath.Trim())
      {
        using (StreamWriter writer = File.CreateText(outputPath))
        {
          parser.Write(writer);
        }
      }
    }
    
    public Settings Settings
    {
      get { return _settings; }
    }

    /// <summary>
    /// An access-denied failure is swallowed, leaving settings unsaved without notice; other
    /// exceptions propagate.
    /// </summary>
    private static void SaveSettings(Settings settings)
    {
      try
      {
        using (StreamWriter writer = File.CreateText(MakeSettingsPath()))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(Settings));
          serializer.Serialize(writer, settings);
        }
      }
      catch (UnauthorizedAccessException) { }
    }

    /// <summary>
    /// A missing settings file yields default Settings; any other read or deserialization error
    /// propagates to the caller.
    /// </summary>
    private static Settings LoadSettings()
    {
      try
      {
        using (StreamReader reader = File.OpenText(MakeSettingsPath()))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(Settings));
          return (Settings)serializer.Deserialize(reader);
        }
      }
      catch (FileNotFoundException)
      {
        return new Settings();
      }
    }

    private static string MakeSettingsPath()
    {
      return Path.Combine(Application.StartupPath, "settings.xml");
    }

    /// <summary>
    /// Returns the file's text with each #include line replaced, recursively, by the included
    /// file's text, every line trimmed. map gets an entry whenever a run of lines from one file
    /// begins, pairing the merged line number with the root-relative path and the 0-based line in
    /// that file. For main lines "a", "#include "x"", "b" and x lines "c", "d", starting at 0, the
    /// entries are (0, main, 0), (1, x, 0), (3, main, 2), and the merged text is a, c, d, b.
    /// </summary>
    private static string PreprocessFile(
      string path
      , string root
      , List<LineData> map
      , ref int lineNumber
      , int depth
      , ErrorHandler errorHandler)
    {
      // Every file, included ones too, is decoded as Windows code page 1251.
      string[] lines = File.ReadAllLines(path, Encoding.GetEncoding(1251));
      bool mapLines = true;
      StringBuilder includeString = new StringBuilder();

      for (int i = 0; i != lines.Length; ++i)
      {
        string line = lines[i];
        string trimmedLine = line.Trim();
        if (trimmedLine.StartsWith("#include"))
        {
          int iFirstQuote = trimmedLine.IndexOf('"');
          int iSecondQuote = trimmedLine.LastIndexOf('"');
          // The file name is the text between the first and last double quote on the line. A line
          // without a pair of quotes names no file, so the line itself is reported.
          string includeFileName = iSecondQuote > iFirstQuote ? trimmedLine.Substring(iFirstQuote + 1, iSecondQuote - iFirstQuote - 1) : trimmedLine;

          const int kMaxIncludeDepth = 4;

          // A line without a pair of quotes is reported first. Depth starts at 0 and the check is
          // depth <= 4, so five levels of nested includes are inlined before inclusion stops.
          if (iSecondQuote <= iFirstQuote)
          {
            errorHandler.EmitErrorMessage(
              new Error(
                path.Substring(root.Length + 1)
                , i + 1
                , 1
                , "incorrect file path \"" + includeFileName + "\""
                , ErrorType.Preprocessing));
          }
          else if (depth <= kMaxIncludeDepth)
          {
            try
            {
              // Include names are resolved against the including file's directory, and backslashes
              // are turned into the platform separator before combining.
              string includedPath = Path.Combine(Path.GetDirectoryName(path), includeFileName.Replace('\\', Path.DirectorySeparatorChar));
              string src = PreprocessFile(includedPath, root, map, ref lineNumber, depth + 1, errorHandler);
              includeString.Append(src);
            }
            catch (FileNotFoundException)
            {
              // Include errors name the including file and its 1-based line, since the included
              // file could not be read.
              errorHandler.EmitErrorMessage(
                new Error(
                path.Substring(root.Length + 1)
                , i + 1
                , 1
                , "file \"" + includeFileName + "\" not found"
                , ErrorType.Preprocessing));
            }
            catch (NotSupportedException)
            {
              errorHandler.EmitErrorMessage(
                new Error(
                  path.Substring(root.Length + 1)
                  , i + 1,
                  1
                  , "incorrect file path \"" + includeFileName + "\""
                  , ErrorType.Preprocessing));
            }
            catch (Exception)
            {
              errorHandler.EmitErrorMessage(
                new Error(
                  path.Substring(root.Length + 1)
                  , i + 1
                  , 1
                  , "could not open file \"" + includeFileName + "\""
                  , ErrorType.Preprocessing));
            }
          }
          else
          {
     errorHandler.EmitErrorMessage(
                 new Error(
                   path.Substring(root.Length + 1)
                   , i + 1
                   , 0
                   , "could not include \"" + includeFileName + "\" — include depth of " + kMaxIncludeDepth + " exceeded"
                   , ErrorType.Preprocessing));
          }

          // After an include line, the next ordinary line starts a new map run, because merged
          // line numbers no longer follow this file's own numbering.
          mapLines = true;
        }
        else
        {
          if (mapLines)
          {
            map.Add(new LineData(lineNumber, path.Substring(root.Length + 1), i));
            mapLines = false;
          }
          // Lines are stored trimmed, so lexer and parser columns count from the first non-blank
          // character of the original line.
          includeString.AppendLine(trimmedLine);
          lineNumber++;
        }
      }

      return includeString.ToString();
    }
  }
}
