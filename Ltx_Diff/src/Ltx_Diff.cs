/*
 * Compares two LTX configuration files and reports, in a WinForms window, which sections,
 * declarations and assignments were added, removed or changed. Pressing Compare runs each path
 * through Preprocess, which inlines #include files and returns the lines in reverse, and then
 * through Parse, which groups those lines into sections. CreateDiff then sorts both section lists
 * and walks them together with the generic Diff. Include problems are reported through a callback
 * into the same output buffer as the diff text. The window and all four of its handlers are built
 * as locals in CreateForm and share its controls through closures.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Nemerle.Core;

public class Ltx_Diff
{
  /// <summary>
  /// Runs the UI on its own thread so the thread can be put in a single-threaded apartment, which
  /// WinForms drag and drop needs. Main returns straight away, and that foreground thread keeps the
  /// process alive until the form closes.
  /// </summary>
  public static void Main()
  {
    var thread = new System.Threading.Thread (() => {
      Application.EnableVisualStyles ();
      Application.Run(CreateForm()); 
    });

    // The apartment state can only be set before Start.
    thread.SetApartmentState (System.Threading.ApartmentState.STA);
    thread.Start ();
  }

  /// <summary>
  /// Returns the Nemerle empty list that every list in this class starts from; emptiness is later
  /// tested with `is list&lt;T&gt;.Cons`.
  /// </summary>
  static list<T> Empty<T>()
  {
    return list<T>.Nil._N_constant_object;
  }

  #region Preprocessing
  /// <summary>
  /// Each non-include line is trimmed and prepended, so the result holds every line of the file
  /// tree in reverse reading order. Included lines stand where their #include was, and Parse
  /// depends on this reversal. Failures inside includes are reported through EmitMessage and
  /// skipped, but an exception opening the top-level path is not caught here.
  /// </summary>
  static list<string> Preprocess(string path, Action<string> EmitMessage)
  {
    list<string> lines = Empty<string>();
    // Set to null first so the lambda can call itself through the variable.
    Action<string, int> loop = null;

    loop = (filePath, depth) =>
    {
      // Read with the Windows code page 1251.
      var file = File.ReadAllLines(filePath, System.Text.Encoding.GetEncoding(1251));
      
      foreach (var line in file)
      {
        var trimmedLine = line.Trim(); // White space may influence determining whether line is an #include
        
        // An #include line is never copied into the output, whether or not its file opens.
        if (trimmedLine.StartsWith("#include"))
        {
          var includeName = ExtractFile(trimmedLine);
          
          const int include_limit = 4;
          // The top file is depth 0, so files down to depth 5 are read; a file at depth 5 that
          // includes another gets the depth-exceeded message. This limit is also what stops a file
          // that includes itself from recursing forever. A line without a pair of quotes names no
          // file, so the line itself is reported.
          if (includeName == null)
          {
            EmitMessage( "Incorrect file path: '" + trimmedLine + "'." );
          }
          else if (depth <= include_limit)
          {
            // The name is resolved against the including file's directory, with backslashes turned
            // into the platform separator; for example, w\a.ltx included from C:\g\s.ltx becomes
            // C:\g\w\a.ltx. The specific catches must come before the general one, so a missing
            // directory falls through to "Could not open".
            try     { loop (Path.Combine( Path.GetDirectoryName( filePath ), includeName.Replace( '\\', Path.DirectorySeparatorChar ) ), depth + 1); }
            catch (FileNotFoundException)  { EmitMessage( "File '" + includeName + "' not found." ); }
            catch (NotSupportedException)  { EmitMessage( "Incorrect file path: '" + includeName + "'." ); }
            catch (Exception)              { EmitMessage( "Could not open file '" + includeName + "'." ); }
          }
          else
          {
            EmitMessage( "could not include '" + includeName + "' — include depth of " + include_limit + " exceeded." );
          }
        }
        else
        {
          lines = new list<string>.Cons(trimmedLine, lines);
        }
      }
    };
    
    loop(path, 0);
    
    return lines;
  }
  
  /// <summary>
  /// Takes the text between the first and the last double quote. For #include "a\b.ltx" this yields
  /// a\b.ltx. A line with no quotes or only one gives null.
  /// </summary>
  static string ExtractFile ( string line )
  {
    var from = line.IndexOf( '"' );
    var to   = line.LastIndexOf( '"' );
    
    return to > from ? line.Substring(from + 1, to - from - 1) : null;
  }
  #endregion
  
  #region Parsing
  /// <summary>
  /// Lines arrive reversed, so a section's entries are met before its header. They collect in
  /// assigns and decls and are attached when the header arrives, and then the accumulators are
  /// reset. Because sections are prepended, the result is back in file order. Entries above the
  /// first header in the file stay in the accumulators and end up in no section.
  /// </summary>
  static list<Section> Parse(list<string> lines)
  {
    list<Section>     sections = Empty<Section>();
    list<Assignment>  assigns  = Empty<Assignment>();
    list<Declaration> decls    = Empty<Declaration>();
    
    foreach (var rawLine in lines)
    {
      var line = StripComments(rawLine).Trim();
      
      if (line.Length != 0)
      {
        // Only the first '=' splits, so "a = b = c" gives left side "a" and right side "b = c".
        var division = line.IndexOf( '=' );
        
        // It's a property (lvalue = rvalue)
        if (division >= 0)
          assigns = new list<Assignment>.Cons(new Assignment(line.Substring(0, division).Trim(), line.Substring(division + 1).Trim()), assigns);
        else
        { // It's a section
          var openingBracket = line.IndexOf('[');
          var closingBracket = line.IndexOf(']');
          
          // For "[b] : a" the name is "b" and the second argument is "a". Without a colon after
          // the ']', the second argument is the empty string.
          if (openingBracket >= 0 && closingBracket >= 0)
          {
            var colon = line.IndexOf(':', closingBracket + 1);
            
            sections = new list<Section>.Cons(
                         new Section(line.Substring(openingBracket + 1, closingBracket - openingBracket - 1).Trim(), 
                                     colon < 0 ? "" : line.Substring(colon + 1).Trim(),
                                     decls, assigns),
                         sections);
            
            assigns = Empty<Assignment>();
            decls   = Empty<Declaration>();
          }
          else
          { // It's a declaration
            // A declaration is any non-empty line with no '=' and not both brackets.
            decls = new list<Declaration>.Cons(new Declaration(line), decls);
          }
        }
      }
    }
    
    return sections;
  }
  
  /// <summary>
  /// Cuts the line at the earliest of the three markers. For example, "x = 1 -- a ; b" becomes "x =
  /// 1 ". Markers inside values also cut, so "p = a//b" becomes "p = a".
  /// </summary>
  static string StripComments(string line)
  {
    int commentStart = line.Length;
    
    Action<string> checkComment = mark =>
    {
      var idx = line.IndexOf( mark );
      
      if (idx >= 0 && idx < commentStart)
        commentStart = idx;
    };
    
    checkComment(";");
    checkComment("--");
    checkComment("//");
    
    return commentStart >= line.Length ? line : line.Substring(0, commentStart);
  }  
  #endregion
  
  #region Diffing
  static int Compare<T>(System.IComparable<T> v1, T v2)
  {
    return v1.CompareTo(v2);
  }
  
  /// <summary>
  /// OrderBy is stable, so items that compare equal keep their input order. The result is a new
  /// list ordered by T's own CompareTo.
  /// </summary>
  static List<T> Sort<T>(IEnumerable<T> items)
    where T : IComparable<T>
  {
    return items.OrderBy(item => item, Comparer<T>.Create((x, y) => Compare<T>(x, y))).ToList();
  }
  
  // Compares two sorted lists and calls the functions the line for possible actions
  static void Diff<T>(IList<T> l1, IList<T> l2, Action<T> Add, Action<T> Remove, Action<T, T> Change)
    where T : IComparable<T>
  {
    // Merge walk over two lists sorted by the same CompareTo; each element is visited once. With
    // l1 [a, c] and l2 [b, c]: a < b gives Remove a, b < c gives Add b, and c == c gives Change(c,
    // c). Unsorted input pairs the wrong items.
    int i1 = 0;
    int i2 = 0;
    
    while (true)
    {
      if (i1 >= l1.Count)
      {
        for (; i2 < l2.Count; i2++)
          Add(l2[i2]);
        break;
      }
      
      if (i2 >= l2.Count)
      {
        for (; i1 < l1.Count; i1++)
          Remove(l1[i1]);
        break;
      }
      
      var r = l1[i1].CompareTo(l2[i2]);
      
      // Duplicates that compare equal are paired in order, and any left over become Add or Remove.
      if (r == 0)
      {
        Change(l1[i1], l2[i2]);
        i1++;
        i2++;
      }
      else if (r < 0)
      {
        Remove(l1[i1]);
        i1++;
      }
      else
      {
        Add(l2[i2]);
        i2++;
      }
    }
  }
  
  /// <summary>
  /// Top-level sections are reported as added or removed by name. For sections that compare equal,
  /// their declarations and assignments are compared, and a "Changed section" block is written only
  /// if something differs.
  /// </summary>
  static string CreateDiff(list<Section> sections1, list<Section> sections2)
  {
    var diffBuilder = new StringBuilder();
    
    Action<Section> Add = section =>
    {
      diffBuilder.AppendLine("Added section '" + section.Name + "'.");
    };
    
    Action<Section> Remove = section =>
    {
      diffBuilder.AppendLine("Removed section '" + section.Name + "'.");
    };
    
    Action<Section, Section> Change = (section1, section2) =>
    {
      // Entries are prepended, so the block prints them in reverse order of discovery: assignment
      // lines come before declaration lines, each group in descending sort order.
      list<string> sectionDiff = Empty<string>();
      
      Action<Declaration> AddDeclaration = declaration =>
      {
        sectionDiff = new list<string>.Cons("\tAdded declaration '" + declaration.Value + "'.", sectionDiff);
      };
      
      Action<Declaration> RemoveDeclaration = declaration =>
      {
        sectionDiff = new list<string>.Cons("\tRemoved declaration '" + declaration.Value + "'.", sectionDiff);
      };
      
      // Declarations that compare equal produce no line.
      Action<Declaration, Declaration> ChangeDeclaration = (declaration1, declaration2) =>
      {
      };
      
      Action<Assignment, Assignment> ChangeAssignment = (assignment1, assignment2) =>
      {
        var lval1 = assignment1.LValue;
        var rval1 = assignment1.RValue;
        var rval2 = assignment2.RValue;
        
        // Ordinal string comparison on already-trimmed text, so a change in spacing around '=' is
        // not reported.
        if (rval1 != rval2)
          sectionDiff = new list<string>.Cons("\tChanged value of '" + lval1 + "' from '" + rval1 + "' to '" + rval2 + "'.", sectionDiff);
      };
      
      Action<Assignment> AddAssignment = assignment =>
      {
        sectionDiff = new list<string>.Cons("\tAdded assignment '" + assignment.LValue + "'.", sectionDiff);
      };
      
      Action<Assignment> RemoveAssignment = assignment =>
      {
        sectionDiff = new list<string>.Cons("\tRemoved assignment '" + assignment.LValue + "'.", sectionDiff);
      };
      
      // Diff of declarations
      Diff(
           Sort(section1.Declarations), 
           Sort(section2.Declarations),
           AddDeclaration, RemoveDeclaration, ChangeDeclaration
          );
      
      // Diff of assignments
      Diff(
           Sort(section1.Assignments), 
           Sort(section2.Assignments),
           AddAssignment, RemoveAssignment, ChangeAssignment
          );
          
      if (sectionDiff is list<string>.Cons)
      {
        diffBuilder.AppendLine("Changed section '" + section1.Name + "':");
        
        foreach (var s in sectionDiff)
          diffBuilder.AppendLine(s);
      }
    };
    
    // Diff of sections
    Diff(
         Sort(sections1), 
         Sort(sections2),
         Add, Remove, Change
        );
    
    return diffBuilder.ToString();
  }
  #endregion
  
  #region GUI
  /// <summary>
  /// Builds the form in the designer's pattern. Layout is suspended, properties are set, controls
  /// are added, and then layout is resumed. The handlers defined first read and write the text
  /// boxes captured from this method.
  /// </summary>
  static Form CreateForm()
  {
    var compareButton    = new Button();
    var buttonPanel      = new Panel();
    var file1Label       = new Label();
    var file1TextBox     = new TextBox();
    var file2Label       = new Label();
    var file2TextBox     = new TextBox();
    var form             = new Form();
    var inputsLayout     = new TableLayoutPanel();
    var outputPanel      = new Panel();
    var outputTextBox    = new TextBox();
    var explainerLabel   = new Label();
    var mainLayout       = new TableLayoutPanel();
    
    // Only a single .ltx file is taken, and it fills the first empty path box. If both boxes are
    // filled, the drop is ignored.
    DragEventHandler OnDragDrop = (sender, e) =>
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        var data = (string[])e.Data.GetData(DataFormats.FileDrop);
        
        if (data.Length == 1 && HasExtension(data[0], ".ltx"))
        {
          if (file1TextBox.Text.Length == 0)
            file1TextBox.Text = data[0];
          else if (file2TextBox.Text.Length == 0)
            file2TextBox.Text = data[0];
        }
      }
    };
    
    // Leaving Effect unchanged refuses the drop, so only a single .ltx file shows the copy cursor.
    DragEventHandler OnDragEnter = (sender, e) =>
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        var data = (string[])e.Data.GetData(DataFormats.FileDrop);
        
        if (data.Length == 1 && HasExtension(data[0], ".ltx"))
        {
          e.Effect = DragDropEffects.Copy;
        }
      }
    };
    
    EventHandler OnCompare = (sender, e) =>
    {
      var outputBuilder = new StringBuilder();
      
      Action<string> EmitMessage = message =>
      {
        outputBuilder.Append("• ");
        outputBuilder.AppendLine(message);
      };
      
      // Both Preprocess calls run before the Append, so every bullet message, first from file 1
      // and then from file 2, comes before the diff text.
      outputBuilder.Append(
                              CreateDiff(
                                         Parse(Preprocess(file1TextBox.Text, EmitMessage)),
                                         Parse(Preprocess(file2TextBox.Text, EmitMessage))
                                        )
                          );
      
      outputTextBox.Text = outputBuilder.ToString();
    };
    
    EventHandler ValidateInput = (sender, e) =>
    {
      // Runs on every TextChanged, including text set by a drop, so the button is enabled only
      // while both paths exist.
      compareButton.Enabled = File.Exists(file1TextBox.Text) && File.Exists(file2TextBox.Text);
    };
    
    // Suspended before any property is set, so the controls are not laid out again after each
    // change.
    inputsLayout.SuspendLayout ();
    buttonPanel.SuspendLayout ();
    mainLayout.SuspendLayout ();
    outputPanel.SuspendLayout ();
    form.SuspendLayout ();
    
    outputTextBox.Dock = DockStyle.Fill;
    outputTextBox.Location = new Point(0, 12);
    outputTextBox.Margin = new Padding(0);
    outputTextBox.Multiline = true;
    outputTextBox.Name = "outputTextBox";
    outputTextBox.ReadOnly = true;
    outputTextBox.ScrollBars = ScrollBars.Both;
    outputTextBox.Size = new Size(426, 309);
    outputTextBox.WordWrap = false;
    
    inputsLayout.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    inputsLayout.AutoSize = true;
    inputsLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    inputsLayout.BackColor = SystemColors.Control;
    inputsLayout.ColumnCount = 2;
    inputsLayout.Margin = new Padding(0);
    inputsLayout.Padding = new Padding(12);
    inputsLayout.RowCount = 2;
    inputsLayout.ColumnStyles.Add(new ColumnStyle());
    inputsLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
    inputsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
    inputsLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
    
    inputsLayout.Controls.Add(file1Label, 0, 0);
    inputsLayout.Controls.Add(file2Label, 0, 1);
    inputsLayout.Controls.Add(file1TextBox, 1, 0);
    inputsLayout.Controls.Add(file2TextBox, 1, 1);

    file1Label.Anchor = AnchorStyles.Left;
    file1Label.AutoSize = true;
    file1Label.Text = "File 1";
    file2Label.Anchor = AnchorStyles.Left;
    file2Label.AutoSize = true;
    file2Label.Text = "File 2";
    
    file1TextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    file1TextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
    file1TextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
    file1TextBox.TextChanged += ValidateInput;
    file2TextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    file2TextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
    file2TextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
    file2TextBox.TextChanged += ValidateInput;
    
    buttonPanel.BackColor = SystemColors.Control;
    buttonPanel.Dock = DockStyle.Bottom;
    buttonPanel.Location = new Point(12, 452);
    buttonPanel.Margin = new Padding(0);
    buttonPanel.Size = new Size(426, 50);
    buttonPanel.Controls.Add(compareButton);
    
    compareButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    compareButton.Enabled = false;
    compareButton.Location = new Point(336, 15);
    compareButton.Size = new Size(75, 23);
    compareButton.Text = "Compare";
    compareButton.UseVisualStyleBackColor = true;
    compareButton.Click += OnCompare;
    
    mainLayout.AutoSize = true;
    mainLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    mainLayout.ColumnCount = 1;
    mainLayout.Dock = DockStyle.Top;
    mainLayout.RowCount = 2;
    mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
    mainLayout.RowStyles.Add(new RowStyle());
    mainLayout.RowStyles.Add(new RowStyle());
    mainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
    mainLayout.Controls.Add(inputsLayout, 0, 1);
    mainLayout.Controls.Add(explainerLabel, 0, 0);
    
    explainerLabel.AutoSize = true;
    explainerLabel.ForeColor = Color.FromArgb(0, 51, 153);
    explainerLabel.Padding = new Padding(0, 0, 0, 12);
    explainerLabel.Text = "Choose two STALKER Ltx files to compare";

    Experience.MakeDialogMain(explainerLabel);

    outputPanel.Controls.Add(outputTextBox);
    outputPanel.Dock = DockStyle.Fill;
    outputPanel.Padding = new Padding(0, 12, 0, 12);
    
    // Without AllowDrop the form never receives DragEnter or DragDrop.
    form.AllowDrop = true;
    form.AutoScaleDimensions = new SizeF(6, 13);
    form.AutoScaleMode = AutoScaleMode.Font;
    form.BackColor = SystemColors.Window;
    form.ClientSize = new Size(450, 514);
    form.Padding = new Padding(12);
    // Product name and version come from the assembly's attributes.
    form.Text = Application.ProductName + " " + Application.ProductVersion;
    // Docked controls are laid out in reverse order of adding. So buttonPanel docks to the bottom
    // and mainLayout to the top first, and outputPanel fills what is left.
    form.Controls.Add(outputPanel);
    form.Controls.Add(mainLayout);
    form.Controls.Add(buttonPanel);
    form.DragDrop += OnDragDrop;
    form.DragEnter += OnDragEnter;

    Experience.MakeDialogBody(form);
    
    // Resumed without an immediate layout, then PerformLayout lays out each container once now
    // that all children are in place.
    inputsLayout.ResumeLayout (false);
    inputsLayout.PerformLayout ();
    
    buttonPanel.ResumeLayout (false);
    
    mainLayout.ResumeLayout (false);
    mainLayout.PerformLayout ();
    
    outputPanel.ResumeLayout (false);
    outputPanel.PerformLayout ();

    form.ResumeLayout (false);
    form.PerformLayout ();    

    return form;
  }
  
  /// <summary>
  /// Path.GetExtension includes the dot and the check ignores case, so "A.LTX" matches ".ltx".
  /// </summary>
  static bool HasExtension(string path, string extension)
  {
    return Path.GetExtension(path).Equals( extension, StringComparison.OrdinalIgnoreCase );
  }
  #endregion
}
