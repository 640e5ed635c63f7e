/*
 * Builds an in-memory model of an ltx script's sections, declarations and assignments, then checks
 * it and can print it. The overridden BeginSection, AddDeclaration, AddAssignment and EndSection
 * fill the model through lastSection, the section currently open. After parsing, Verify sorts
 * sections and their entries by name and walks each sorted list with VerifyUniqueness to report
 * duplicates and trader-item rule breaks; Write then dumps the model as text. Every message goes
 * through the shared ErrorHandler, with lines translated by LineMap from the merged preprocessed
 * text back to the original file. Settings flags switch whole groups of errors on or off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TestApp.ltxInterpreter;

namespace LtxChecker
{
  class Parser : ltxParser
  {
    private readonly ErrorHandler errorHandler;
    private readonly LineMap lineMap;
    private readonly Settings settings;
    
    /// <summary>
    /// Kept in source order until VerifySections sorts it in place; Write prints whatever order the
    /// list has at that moment.
    /// </summary>
    private List<Section> sections = new List<Section>();
    /// <summary>
    /// The section that AddDeclaration and AddAssignment append to; EndSection sets it back to
    /// null.
    /// </summary>
    private Section lastSection;

    public Parser(
      Antlr.Runtime.ITokenStream input
      , ErrorHandler errorHandler
      , LineMap lineMap
      , Settings settings)
      : base(input)
    {
      this.errorHandler = errorHandler;
      this.lineMap = lineMap;
      this.settings = settings;
    }

    /// <summary>
    /// Meant to run after parsing has filled sections; it reorders them, so a later Write prints
    /// the sections sorted by name.
    /// </summary>
    public void Verify()
    {
      VerifySections();
    }

    /// <summary>
    /// Prints one header per section as "[ name ] : type", with the type part dropped when the type
    /// is empty. It then prints a tab-indented line per declaration, "value [t1, t2]", and per
    /// assignment, "lvalue [ltype] = rvalue [t1, t2]".
    /// </summary>
    public void Write(TextWriter writer)
    {
      foreach (Section s in sections)
      {
        writer.Write("[ " + s.Name + " ]");
        if (s.Type.Length > 0)
        {
          writer.Write(" : " + s.Type);
        }
        writer.WriteLine();

        foreach (Declaration d in s.Declarations)
        {
          writer.Write("\t");
          writer.Write(d.Value);
          writer.Write(" [");
          // The first type is written bare and each later one after a comma, so ["num", "num"]
          // prints as "[num, num]" and an empty list as "[]".
          if (d.ValueType.Count > 0)
          {
            writer.Write(d.ValueType[0]);
            for (int i = 1; i != d.ValueType.Count; ++i)
            {
              writer.Write(", ");
              writer.Write(d.ValueType[i]);
            }
          }
          writer.Write("]");
          writer.WriteLine();
        }

        foreach (Assignment a in s.Assignments)
        {
          writer.Write("\t");
          writer.Write(a.LValue);
          writer.Write(" [");
          writer.Write(a.LValueType);
          writer.Write("] = ");
          writer.Write(a.RValue);
          writer.Write(" [");
          if (a.RValueType.Count > 0)
          {
            writer.Write(a.RValueType[0]);
            for (int i = 1; i != a.RValueType.Count; ++i)
            {
              writer.Write(", ");
              writer.Write(a.RValueType[i]);
            }
          }
          writer.Write("]");
          writer.WriteLine();
        }
      }
    }

    public override void BeginSection(string name, string type, int line)
    {
      // A new section is added even when one with the same name already exists; VerifySections
      // finds duplicates later.
      lastSection = new Section(name, type, line);
      sections.Add(lastSection);
    }

    public override void EndSection()
    {
      lastSection = null;
    }
    
    public override void AddDeclaration(string value, List<string> valueType, int line)
    {
      lastSection.Declarations.Add(new Declaration(value, valueType, line));
    }

    public override void AddAssignment(string lValue, string lValueType, string rValue, List<string> rValueType, int line)
    {
      lastSection.Assignments.Add(new Assignment(lValue, lValueType, rValue, rValueType, line));
    }

    /// <summary>
    /// Reports only when parser errors are enabled. e.Line counts lines of the merged text, so
    /// LineMap turns it into the original file and line, while the column e.Char is passed on
    /// unchanged.
    /// </summary>
    public override void DisplayRecognitionError(string[] tokenNames, Antlr.Runtime.RecognitionException e)
    {
      if (settings.EnableParserErrors)
      {
        string message = GetErrorMessage(e, tokenNames);
        Error error = new Error(lineMap.GetSrcPath(e.Line), lineMap.GetSrcLine(e.Line), e.Char, message, ErrorType.Grammatic);
        errorHandler.EmitErrorMessage(error);
      }
    }

    private void VerifySections()
    {
      // Sorting by name puts equal names next to each other, which VerifyUniqueness relies on.
      sections.Sort();

      // The first delegate runs once per distinct name, on the first section of that name in the
      // sorted list, so only that section's trader rules, declarations and assignments are
      // checked. The second delegate runs once for each name that occurs more than once.
      VerifyUniqueness(sections,
      delegate(Section s)
      {
        if (settings.EnableTraderErrors)
        {
          VerifyTraderSection(s, errorHandler, lineMap);
        }

        VerifyDeclarations(s.Declarations, s);
        VerifyAssignments(s.Assignments, s);
      },
      delegate (Section s)
      {
        if (settings.EnableDuplicateErrors)
        {
          // The reported line belongs to the first section in the sorted run, and List.Sort is not
          // stable, so it is not necessarily the earliest in the source.
          Error error = new Error(
            lineMap.GetSrcPath(s.Line)
            , lineMap.GetSrcLine(s.Line)
            , 1
            , "duplicate section \"" + s.Name + "\""
            , ErrorType.Semantic);
          errorHandler.EmitErrorMessage(error);
        }
      });
    }

    /// <summary>
    /// Sorts the section's declarations by value and reports each repeated value once. With
    /// duplicate errors off, nothing is checked and the list keeps its source order.
    /// </summary>
    private void VerifyDeclarations(List<Declaration> declarations, Section section)
    {
      if (settings.EnableDuplicateErrors)
      {
        declarations.Sort();

        VerifyUniqueness(declarations,
        delegate (Declaration d) {
        },
        delegate (Declaration d)
        {
          Error error = new Error(
            lineMap.GetSrcPath(d.Line)
            , lineMap.GetSrcLine(d.Line)
            , 1
            , "duplicate declaration of \"" + d.Value + "\" in section \"" + section.Name + "\""
            , ErrorType.Semantic);
          errorHandler.EmitErrorMessage(error);
        });
      }
    }

    /// <summary>
    /// Assignments count as duplicates by left-hand side alone, so two assignments to the same name
    /// are reported whatever their right-hand sides.
    /// </summary>
    private void VerifyAssignments(List<Assignment> assignments, Section section)
    {
      if (settings.EnableDuplicateErrors)
      {
        assignments.Sort();

        VerifyUniqueness(assignments,
        delegate(Assignment a)
        {
        },
        delegate(Assignment a)
        {
          Error error = new Error(
            lineMap.GetSrcPath(a.Line)
            , lineMap.GetSrcLine(a.Line)
            , 1
            , "duplicate assignment of \"" + a.LValue + "\" in section \"" + section.Name + "\""
            , ErrorType.Semantic);
          errorHandler.EmitErrorMessage(error);
        });
      }
    }

    /// <summary>
    /// Applies only to sections not named "trader" whose source path, as LineMap reports it, starts
    /// with "trade_". There every declaration must have the single type "expr" and every assignment
    /// must be "var = num, num". Each entry breaking the rule gets its own error and makes the
    /// result false.
    /// </summary>
    private static bool VerifyTraderSection(Section section, ErrorHandler errorHandler, LineMap lineMap)
    {
      bool isValid = true;
      if (section.Name != "trader" && lineMap.GetSrcPath(section.Line).StartsWith("trade_"))
      {
        {
          Predicate<Declaration> pred =
            delegate(Declaration d)
            {
              // The predicate picks the entries that break the rule, so FindAll returns exactly
              // the ones to report.
              return !(d.ValueType.Count == 1 && d.ValueType[0] == "expr");
            };
          foreach (Declaration d in section.Declarations.FindAll(pred))
          {
            isValid = false;
            Error error = new Error(
              lineMap.GetSrcPath(d.Line)
              , lineMap.GetSrcLine(d.Line)
              , 1
              , "Incorrect trader item section declaration. Expected a single variable."
              , ErrorType.Semantic);
            errorHandler.EmitErrorMessage(error);
          }
        }

        {
          Predicate<Assignment> pred =
            delegate(Assignment a)
            {
              // An assignment typed var = num, num passes; var = num, or a right side of three
              // numbers, fails.
              return !(a.LValueType == "var" &&
                        a.RValueType.Count == 2 &&
                        a.RValueType[0] == "num" &&
                        a.RValueType[1] == "num");
            };
          foreach (Assignment a in section.Assignments.FindAll(pred))
          {
            isValid = false;
            Error error = new Error(
              lineMap.GetSrcPath(a.Line)
              , lineMap.GetSrcLine(a.Line)
              , 1
              , "Incorrect trader item section assignment. Expected 'var = num, num'."
              , ErrorType.Semantic);
            errorHandler.EmitErrorMessage(error);
          }
        }
      }
      return isValid;
    }

    /// <summary>
    /// Expects a list sorted so that equal items are adjacent, and walks it as runs of equal items.
    /// ForUnique gets the first item of each run. ForDuplicate gets that same item once, after the
    /// run ends, when the run holds more than one item. For [a, a, a, b] the calls are
    /// ForUnique(a), ForDuplicate(a), ForUnique(b); an empty list calls nothing.
    /// </summary>
    private static void VerifyUniqueness<T>(List<T> l, Action<T> ForUnique, Action<T> ForDuplicate)
      where T : IEquatable<T>
    {
      if (l.Count <= 0)
        return;
      if (l.Count == 1)
      {
        ForUnique(l[0]);
        return;
      }

      T first = l[0];
      ForUnique(first);
      bool isFirstDuplicate = false;
      for (int i = 1; i != l.Count; ++i)
      {
        T t = l[i];
        if (first.Equals(t))
        {
          isFirstDuplicate = true;
        }
        else
        {
          if (isFirstDuplicate)
          {
            isFirstDuplicate = false;
            ForDuplicate(first);
          }
          first = t;
          ForUnique(t);
        }
      }
      // A duplicate run that reaches the end of the list has no differing item after it to trigger
      // the report inside the loop.
      if (isFirstDuplicate)
      {
        ForDuplicate(first);
      }
    }

    /// <summary>
    /// Sorted and compared by name only, so type, line and contents play no part in ordering or
    /// duplicate detection.
    /// </summary>
    private class Section : IComparable<Section>, IEquatable<Section>
    {
      private readonly string name;
      private readonly string type;
      private readonly int line;
      private List<Declaration> declarations = new List<Declaration>();
      private List<Assignment> assignments = new List<Assignment>();

      public Section(string name, string type, int line)
      {
        this.name = name;
        this.type = type;
        this.line = line;
      }

      public string Name
      {
        get { return name; }
      }

      public string Type
      {
        get { return type; }
      }

      public int Line
      {
        get { return line; }
      }

      public List<Declaration> Declarations
      {
        get { return declarations; }
      }

      public List<Assignment> Assignments
      {
        get { return assignments; }
      }

      public int CompareTo(Section other)
      {
        return name.CompareTo(other.name);
      }

      public bool Equals(Section other)
      {
        return name.Equals(other.name);
      }
    }
    
    /// <summary>
    /// Sorted and compared by value only; the type list plays no part.
    /// </summary>
    private class Declaration : IComparable<Declaration>, IEquatable<Declaration>
    {
      private string value;
      private List<string> valueType;
      private int line;

      public Declaration(string value, List<string> valueType, int line)
      {
        this.value = value;
        this.valueType = valueType;
        this.line = line;
      }

      public string Value
      {
        get { return value; }
      }

      public List<string> ValueType
      {
        get { return valueType; }
      }
      
      public int Line
      {
        get { return line; }
      }

      public int CompareTo(Declaration other)
      {
        return value.CompareTo(other.value);
      }

      public bool Equals(Declaration other)
      {
        return value.Equals(other.value);
      }
    }

    /// <summary>
    /// Sorted and compared by left-hand side only.
    /// </summary>
    private class Assignment : IComparable<Assignment>, IEquatable<Assignment>
    {
      private string lValue;
      private string lValueType;
      private int line;
      private string rValue;
      private List<string> rValueType;

      /// <summary>
      /// Null parts are replaced by "&lt;error&gt;", or by a one-item list of it for the right-hand
      /// types, so CompareTo, Equals and Write have values to work with.
      /// </summary>
      public Assignment(string lValue, string lValueType, string rValue, List<string> rValueType, int line)
      {
        string errorString = "<error>";
        
        if (lValue == null)
          lValue = errorString;
        if (lValueType == null)
          lValueType = errorString;
        if (rValue == null)
          rValue = errorString;
        if (rValueType == null)
          rValueType = new List<string>(new string[] { errorString });
        
        this.lValue = lValue;
        this.lValueType = lValueType;
        this.rValue = rValue;
        this.rValueType = rValueType;
        this.line = line;
      }

      public string LValue
      {
        get { return lValue; }
      }

      public string LValueType
      {
        get { return lValueType; }
      }
      
      public string RValue
      {
        get { return rValue; }
      }

      public List<string> RValueType
      {
        get { return rValueType; }
      }
      
      public int Line
      {
        get { return line; }
      }

      public int CompareTo(Assignment other)
      {
        return lValue.CompareTo(other.lValue);
      }

      public bool Equals(Assignment other)
      {
        return lValue.Equals(other.lValue);
      }
    }
  }
}
