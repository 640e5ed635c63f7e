/*
 * Combines the inventory icon sheets of several input folders into one texture and rewrites the
 * grid coordinates in their .ltx configs to match, behind a Windows Forms window. Each added
 * folder is scanned recursively for sections that set inv_grid_x, inv_grid_y, inv_grid_width and
 * inv_grid_height. These become pixel rectangles on that folder's ui_icon_equipment.png and are
 * listed with check boxes in their own tab. On Merge, the checked rectangles of all mods are
 * placed on a new bitmap of the chosen size through Node, and the image is saved under the output
 * folder. Each affected config line is rewritten into a copy of its file, with one copy per mod
 * and a conflict message when several mods touch the same file. The TRACE symbol defined here
 * keeps the Trace.Assert in Apply compiled in, and the output folder is loaded back afterwards to
 * preview the result.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Threading;
using System.Linq;

using System.Windows.Forms;

public class UI_Merge
{
    /// <summary>
    /// Row backgrounds, picked by row index modulo 2 so neighbouring rows in the input and output
    /// lists alternate.
    /// </summary>
    static readonly Color[] colors = new[] { Color.White, Color.Gainsboro };

    public UI_Merge()
    {
    }

    public static void Main()
    {
        Application.EnableVisualStyles();
        // Windows Forms needs a single-threaded apartment, so the form runs on its own STA thread;
        // it is a foreground thread, so the process keeps running after Main returns until the
        // form closes.
        Thread thread = new Thread(() =>
        {
            Application.Run(CreateForm());
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    //---------------------------------------------------------------------------
    // Mod
    //---------------------------------------------------------------------------

    static List<Tuple<Rectangle, List<Location>>> DictionaryToList(Dictionary<Rectangle, List<Location>> dict)
    {
        // Each pair is inserted at the front, so the list is in reverse dictionary enumeration
        // order; the caller's OrderBy is stable, so items at the same position keep that reversed
        // order.
        var list = new List<Tuple<Rectangle, List<Location>>>();
        foreach (var pair in dict)
            list.Insert(0, Tuple.Create(pair.Key, pair.Value));
        return list;
    }

    static Mod LoadMod(string path, int step)
    {
        Bitmap bmp;
        // The file-backed bitmap is copied and then disposed, which releases the png file so the
        // folder can later be deleted or overwritten while the copy stays usable.
        using (var img = new Bitmap(Path.Combine(path, "textures", "ui", "ui_icon_equipment.png")))
            bmp = new Bitmap(img);
        // The mod name is the folder that contains path, e.g. "C:\mods\A\gamedata" gives "A".
        return new Mod(Path.GetFileName(Path.GetDirectoryName(path)), GetItems(path, step), bmp, path, step);
    }

    /// <summary>
    /// Every .ltx file under path is parsed on its own, and sections with all four grid values
    /// become rectangles scaled by step; identical rectangles are merged into one entry with
    /// several locations, and the result is sorted top to bottom, then left to right.
    /// </summary>
    static List<Tuple<Rectangle, List<Location>>> GetItems(string path, int step)
    {
        var items = new Dictionary<Rectangle, List<Location>>();

        Action<string> ScanFile = file =>
        {
            // With ExplicitCapture only the named groups capture, and the shared "value" and
            // "name" groups read whichever alternative matched; sectionWithParents is tried first,
            // so "[b]:a" takes that branch rather than the plain section one.
            var regex = new Regex(
            @"(?<sectionWithParents>^\[(?<name>.*)\]\s*:(?<parents>.*)$)|" +
            @"(?<section>^\[(?<name>.*)\].*$)|" +
            @"(?<x>^inv_grid_x\s*=\s*(?<value>.*?)$)|" +
            @"(?<y>^inv_grid_y\s*=\s*(?<value>.*?)$)|" +
            @"(?<width>^inv_grid_width\s*=\s*(?<value>.*?)$)|" +
            @"(?<height>^inv_grid_height\s*=\s*(?<value>.*?)$)",
            RegexOptions.Compiled | RegexOptions.ExplicitCapture);

            // Properties that come before any section header are stored under the empty section
            // name.
            string section = "";

            // Lines are decoded as Windows-1251, cut at the first ';' and trimmed; the query is
            // lazy and only runs in the loop below.
            var lines = File.ReadAllLines(file, Encoding.GetEncoding(1251))
                .Select(line =>
                {
                    int comment = line.IndexOf(';');
                    return (comment != -1) ? line.Substring(0, comment) : line;
                })
                .Select(line => line.Trim());

            // Each map holds section name to (value, zero-based line index) for this file only; a
            // repeated key in the same section keeps the last one.
            var xMap = new Dictionary<string, Tuple<int, int>>();
            var yMap = new Dictionary<string, Tuple<int, int>>();
            var wMap = new Dictionary<string, Tuple<int, int>>();
            var hMap = new Dictionary<string, Tuple<int, int>>();

            // The index counts every line, blank and comment lines included, so it matches the
            // array Apply later reads with ReadAllLines.
            var linesWithIndex = lines.Select((line, index) => Tuple.Create(index, line));
            foreach (var linePair in linesWithIndex)
            {
                Match match = regex.Match(linePair.Item2);

                if (match.Success)
                {
                    // int.Parse throws on a non-integer value, which ends the whole scan with that
                    // exception.
                    if (match.Groups["height"].Success)
                        hMap[section] = Tuple.Create(int.Parse(match.Groups["value"].ToString()), linePair.Item1);
                    else if (match.Groups["width"].Success)
                        wMap[section] = Tuple.Create(int.Parse(match.Groups["value"].ToString()), linePair.Item1);
                    else if (match.Groups["y"].Success)
                        yMap[section] = Tuple.Create(int.Parse(match.Groups["value"].ToString()), linePair.Item1);
                    else if (match.Groups["x"].Success)
                        xMap[section] = Tuple.Create(int.Parse(match.Groups["value"].ToString()), linePair.Item1);
                    else if (match.Groups["section"].Success)
                        section = match.Groups["name"].ToString();
                    else
                    {
                        var name = match.Groups["name"].ToString();
                        var parents = match.Groups["parents"].ToString();

                        // A child inherits only width and height, copied at the moment its header
                        // is read and only from sections seen earlier in this file; its own later
                        // values overwrite them.
                        section = name;

                        // The copied tuple keeps the parent's line index, so a change to an
                        // inherited size is written to the parent's line.
                        var parentList = SplitParents(parents);
                        foreach (var parent in parentList)
                            CopyData(wMap, hMap, parent, section);
                    }
                }
            }

            // Select sections with all properties.
            Action<string> AddSection = sectionName =>
            {
                // Safe lookups, because AddSection is only called for keys that are present in all
                // four maps.
                int x = xMap[sectionName].Item1, xLine = xMap[sectionName].Item2;
                int y = yMap[sectionName].Item1, yLine = yMap[sectionName].Item2;
                int w = wMap[sectionName].Item1, wLine = wMap[sectionName].Item2;
                int h = hMap[sectionName].Item1, hLine = hMap[sectionName].Item2;

                // checked makes an overflowing product throw OverflowException; e.g. x=2, y=3,
                // w=1, h=2 with step 50 gives the rectangle (100, 150, 50, 100).
                var rect = checked(new Rectangle(x * step, y * step,
                    w * step, h * step));

                // The relative path drops path plus one separator character, relying on file
                // starting with the scanned folder path.
                var loc = new Location(file,
                    file.Substring(path.Length + 1), sectionName, xLine, yLine, wLine, hLine);

                // Sections with zero or negative width or height are not listed.
                if (w > 0 && h > 0)
                {
                    // Sections with identical rectangles share one entry; the newest location goes
                    // to the front.
                    if (items.ContainsKey(rect))
                        items[rect].Insert(0, loc);
                    else
                        items.Add(rect, new List<Location> { loc });
                }
            };

            // Intersecting the four key sets leaves only sections that have all four values, so
            // AddSection's lookups succeed; they are visited in sorted name order.
            var keySets = new[] { xMap.Keys, yMap.Keys, wMap.Keys, hMap.Keys }
              .Select(e => new SortedSet<string>(e)).ToList();

            // Select keys common to all 4 dictionaries.
            foreach (var key in keySets.Skip(1).Aggregate(keySets[0], (x, y) => new SortedSet<string>(x.Intersect(y))))
                AddSection(key);
        };

        ScanFolder(path, "*.ltx", ScanFile);

        // Orders by Y first, then X, e.g. (0,50) comes before (100,0)... no, (100,0) comes before
        // (0,50) because its Y is smaller.
        Comparison<Tuple<Rectangle, List<Location>>> CompareItems = (lhs, rhs) =>
            lhs.Item1.Y == rhs.Item1.Y ? lhs.Item1.X.CompareTo(rhs.Item1.X)
            : lhs.Item1.Y.CompareTo(rhs.Item1.Y);

        // Order items by position
        return DictionaryToList(items)
            .OrderBy(item => item, Comparer<Tuple<Rectangle, List<Location>>>.Create(CompareItems))
            .ToList();
    }

    /// <summary>
    /// Files of the current folder are handled first, then each subfolder depth-first.
    /// </summary>
    static void ScanFolder(string path, string pattern, Action<string> Action)
    {
        Array.ForEach(Directory.GetFiles(path, pattern), Action);
        var directories = Directory.GetDirectories(path);
        Array.ForEach(directories, directory => ScanFolder(directory, pattern, Action));
    }

    //---------------------------------------------------------------------------
    // Meta-data
    //---------------------------------------------------------------------------

    static string[] SplitParents(string parents)
    {
        // Commas count as separators, e.g. "a, b\tc" gives ["a", "b", "c"]; an empty string gives
        // an empty array.
        return parents.Replace(",", " ")
            .Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// A parent that lacks a value leaves the child's entry for it unchanged.
    /// </summary>
    static void CopyData(Dictionary<string, Tuple<int, int>> wMap, Dictionary<string, Tuple<int, int>> hMap,
        string parent, string child)
    {
        if (wMap.ContainsKey(parent))
            wMap[child] = wMap[parent];
        if (hMap.ContainsKey(parent))
            hMap[child] = hMap[parent];
    }

    //---------------------------------------------------------------------------
    // Merge
    //---------------------------------------------------------------------------

    static void MergeMods(List<Tuple<Mod, Func<Rectangle, List<Location>, bool>>> mods, string path,
        int width, int height, Action<string> PrintMessage)
    {
        // The pipeline is: delete the output folder, keep only checked items, pack them into a new
        // image, group the new positions by file and mod, then rewrite each file.
        try
        {
            // Delete old
            try
            {
                // A missing output folder is fine; any other delete failure is reported as a
                // MergeException.
                Directory.Delete(path, true);
            }
            catch (DirectoryNotFoundException) { }
            catch (Exception)
            {
                throw new MergeException("Could not delete directory " + path);
            }

            // Process input
            var itemsOld = mods
                .SelectMany(entry => entry.Item1.Items
                    .Where(item => entry.Item2(item.Item1, item.Item2))
                    .Select(item => Tuple.Create(item.Item1, item.Item2, entry.Item1)))
                .ToList();

            // Process output
            var itemsNew = CreateImage(itemsOld, path, width, height);

            // Find locations that need to be changed in cfgs
            var grouped = Group(itemsNew);
            // Select is lazy: ListChanges, and with it the conflict messages, run during the
            // ToList on the next line, before any config file is written.
            var changeLists = grouped.Select(group => ListChanges(group, path, PrintMessage));
            var changes = changeLists.SelectMany(changeList => changeList).ToList();

            // Apply changes
            changes.ForEach(change => Apply(change.Item1, change.Item2, change.Item3));
            // Reached only when every item fit and every file was written.
            PrintMessage("Completed successfully.");
        }
        catch (MergeException ex)
        {
            // Only MergeException is reported in the console; other exceptions pass to the caller.
            PrintMessage(ex.Message);
        }
    }

    //---------------------------------------------------------------------------
    // Create image
    //---------------------------------------------------------------------------

    static void SafeCreateDirectory(string path)
    {
        // Failures are ignored here; they surface when the following save or write fails.
        try
        {
            Directory.CreateDirectory(path);
        }
        catch (Exception)
        {
            // no-op
        }
    }

    /// <summary>
    /// Items are placed in list order, newest mod first and by position inside each mod; each
    /// result pairs the new rectangle with the original locations and mod.
    /// </summary>
    static List<Tuple<Rectangle, List<Location>, Mod>> CreateImage(
        List<Tuple<Rectangle, List<Location>, Mod>> items, string path, int width, int height)
    {
        var newItems = new List<Tuple<Rectangle, List<Location>, Mod>>();

        // A new Bitmap of this size is 32-bit ARGB and fully transparent until drawn on.
        using (var bmp = new Bitmap(width, height))
        {
            // The root node spans the whole bitmap; Insert returns a nullable rectangle for the
            // requested size, and no value means the item does not fit.
            var root = new Node(0, 0, bmp.Width, bmp.Height);
            using (var gfx = Graphics.FromImage(bmp))
            {
                Action<Rectangle, List<Location>, Mod> DrawItem = (rect, locs, mod) =>
                {
                    var node = root.Insert(rect.Size);

                    if (node.HasValue)
                    {
                        var dest = node.Value;
                        // Copies the item's pixels from its mod's sheet to the placed rectangle at
                        // the same size.
                        gfx.DrawImage(mod.Bmp, dest, rect, GraphicsUnit.Pixel);
                        newItems.Insert(0, Tuple.Create(dest, locs, mod));
                    }
                    else
                        throw new MergeException("Could not fit item.");
                };

                // The first item that does not fit throws, so nothing is saved and no config is
                // rewritten, while the output folder is already deleted.
                items.ForEach(item => DrawItem(item.Item1, item.Item2, item.Item3));
            }

            // Save output
            SafeCreateDirectory(Path.Combine(path, "textures", "ui"));
            try
            {
                // Any save failure becomes a MergeException with a fixed message.
                bmp.Save(Path.Combine(path, "textures", "ui", "ui_icon_equipment.png"));
            }
            catch (Exception)
            {
                throw new MergeException("Could not save ui_icon_equipment.png.");
            }
        }

        return newItems;
    }

    //---------------------------------------------------------------------------
    // Group items
    //---------------------------------------------------------------------------

    static List<List<T>> GroupSorted<T>(List<T> list, Comparison<T> compare)
    {
        // Sorts with compare, then appends each element to the last group when it compares equal
        // to that group's first element; e.g. a, b, a gives [[a, a], [b]], and an empty list gives
        // no groups.
        var groups = new List<List<T>>();
        foreach (var element in list.OrderBy(item => item, Comparer<T>.Create(compare)))
        {
            if (groups.Count > 0 && compare(groups[groups.Count - 1][0], element) == 0)
                groups[groups.Count - 1].Add(element);
            else
                groups.Add(new List<T> { element });
        }
        return groups;
    }

    /// <summary>
    /// Each item is expanded to one entry per location, then grouped by relative file path and,
    /// inside each file, by mod folder, both ignoring case.
    /// </summary>
    static List<List<List<Tuple<Rectangle, Location, Mod>>>> Group(List<Tuple<Rectangle, List<Location>, Mod>> items)
    {
        Func<Rectangle, List<Location>, Mod, List<Tuple<Rectangle, Location, Mod>>> ExpandLocations = (rect, locs, mod) =>
        {
            return locs.Select(loc => Tuple.Create(rect, loc, mod)).ToList();
        };

        Comparison<Tuple<Rectangle, Location, Mod>> CompareByMod =
            (lhs, rhs) => string.Compare(lhs.Item3.Path, rhs.Item3.Path, StringComparison.OrdinalIgnoreCase);

        Comparison<Tuple<Rectangle, Location, Mod>> CompareByFile =
            (lhs, rhs) => string.Compare(lhs.Item2.RelativePath, rhs.Item2.RelativePath, StringComparison.OrdinalIgnoreCase);

        var expanded = items
            .SelectMany(item => ExpandLocations(item.Item1, item.Item2, item.Item3))
            .ToList();

        // E.g. two mods that both change weapons.ltx give one outer group for that file with two
        // inner groups, which ListChanges reports as a conflict.
        return GroupSorted(expanded, CompareByFile)
            .Select(group => GroupSorted(group, CompareByMod))
            .ToList();
    }

    //---------------------------------------------------------------------------
    // Translate grouped changes into an ordered list
    // ls = List<Tuple<Rectangle, Location, Mod>>
    // lls = List<List<Tuple<Rectangle, Location, Mod>>>
    // llls = List<List<List<Tuple<Rectangle, Location, Mod>>>>
    //---------------------------------------------------------------------------

    static List<Tuple<string, string, List<Tuple<int, string, string>>>>
        ListChanges(List<List<Tuple<Rectangle, Location, Mod>>> items, string outputPath, Action<string> PrintMessage)
    {
        // Grid values are pixels divided by the mod's step with integer division, e.g. X 150 with
        // step 50 becomes "3".
        Func<Rectangle, Location, Mod, List<Tuple<int, string, string>>> MakeChanges = (rect, loc, mod) =>
        {
            return new List<Tuple<int, string, string>>
            {
                Tuple.Create(loc.XLine, "inv_grid_x", (rect.X / mod.Step).ToString()),
                Tuple.Create(loc.YLine, "inv_grid_y", (rect.Y / mod.Step).ToString()),
                Tuple.Create(loc.WidthLine, "inv_grid_width", (rect.Width / mod.Step).ToString()),
                Tuple.Create(loc.HeightLine, "inv_grid_height", (rect.Height / mod.Step).ToString())
            };
        };

        // Every entry of one inner group comes from one file of one mod, so the first entry gives
        // the source; the copy keeps the relative path. Group never passes an empty list, since
        // GroupSorted only creates non-empty groups.
        Func<List<Tuple<Rectangle, Location, Mod>>,
             Tuple<string, string, List<Tuple<int, string, string>>>> MakeSingle = (ls) =>
        {
            var loc = ls[0].Item2;
            var srcPath = loc.File;
            var destPath = Path.Combine(outputPath, loc.RelativePath);
            return Tuple.Create(srcPath, destPath,
                ls.SelectMany(entry => MakeChanges(entry.Item1, entry.Item2, entry.Item3)).ToList());
        };

        // Each mod gets its own copy, named after the mod, e.g. "configs\weapons.ltx" from mod "A"
        // becomes "configs\weapons (A).ltx".
        Func<List<Tuple<Rectangle, Location, Mod>>,
            Tuple<string, string, List<Tuple<int, string, string>>>> MakeMultiple = (ls) =>
        {
            var head = ls[0];
            var loc = head.Item2;
            var mod = head.Item3;
            var directory = Path.GetDirectoryName(loc.RelativePath);
            var file = Path.GetFileNameWithoutExtension(loc.RelativePath);
            var extension = Path.GetExtension(loc.RelativePath);
            var srcPath = loc.File;
            var destPath = Path.Combine(outputPath, directory, file + " (" + mod.Name + ")" + extension);
            return Tuple.Create(srcPath, destPath,
                ls.SelectMany(entry => MakeChanges(entry.Item1, entry.Item2, entry.Item3)).ToList());
        };

        // A conflict.
        if (items.Count > 1)
        {
            // All inner groups share the same relative path, ignoring case, so the first one names
            // the file.
            var path = items[0][0].Item2.RelativePath;
            PrintMessage("A conflict in '" + path + "' needs to be resolved manually.");
            return items.Select(MakeMultiple).ToList();
        }
        // A file with no conflicts.
        if (items.Count == 1)
            return items.Select(MakeSingle).ToList();
        // No items.
        throw new Exception("Empty list.");
    }

    //---------------------------------------------------------------------------
    // Create output.ltx
    //---------------------------------------------------------------------------

    static void Apply(string srcPath, string destPath, List<Tuple<int, string, string>> changes)
    {
        // The source is re-read with the same encoding as GetItems, so the stored line indexes
        // point to the same lines.
        var lines = File.ReadAllLines(srcPath, Encoding.GetEncoding(1251));
        changes.ForEach(change =>
        {
            int line = change.Item1;
            string property = change.Item2;
            string value = change.Item3;

            // An index beyond the file's current length throws IndexOutOfRangeException.
            var oldLine = lines[line];
            var match = ParseLine(oldLine);
            var foundProperty = match.Item1;
            var comment = match.Item3;

            // Checks that the stored line still holds the expected property before it is
            // overwritten.
            Trace.Assert(property == foundProperty);
            // The old value is dropped and its comment kept, e.g. "inv_grid_x = 7 ; big" becomes
            // "inv_grid_x = 3 ; (MERGED) big".
            lines[line] = property + " = " + value + " ; (MERGED) " + comment;
        });
        SafeCreateDirectory(Path.GetDirectoryName(destPath));
        // The whole file is written, changed or not, replacing any file already at destPath.
        File.WriteAllLines(destPath, lines, Encoding.GetEncoding(1251));
    }

    /// <summary>
    /// Splits at the first ';' and then at the first '=', e.g. "inv_grid_x = 3 ; a" gives
    /// ("inv_grid_x", "3", "a").
    /// </summary>
    static Tuple<string, string, string> ParseLine(string line)
    {
        var codeAndComment = Split(line, ';');
        var propertyAndValue = Split(codeAndComment.Item1, '=');
        return Tuple.Create(propertyAndValue.Item1, propertyAndValue.Item2, codeAndComment.Item2);
    }

    /// <summary>
    /// Without the separator the whole trimmed line comes first and the second part is empty.
    /// </summary>
    static Tuple<string, string> Split(string line, char separator)
    {
        int index = line.IndexOf(separator);
        if (index == -1)
            return Tuple.Create(line.Trim(), "");
        return Tuple.Create(line.Substring(0, index).Trim(), line.Substring(index + 1).Trim());
    }

    //---------------------------------------------------------------------------
    // UI
    //---------------------------------------------------------------------------

    static Form CreateForm()
    {
        // This must be called before any window is created; exceptions from event handlers then
        // propagate instead of showing the Windows Forms error dialog.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

        var form = new Form();
        Experience.MakeDialogBody(form);

        form.Text = Application.ProductName + " " + Application.ProductVersion;
        form.Width = 650;
        form.Height = 514;
        // The form opens maximized; width and height apply when it is restored.
        form.WindowState = FormWindowState.Maximized;
        form.Controls.Add(CreateLayout());
        return form;
    }

    static TableLayoutPanel CreateLayout()
    {
        // The list is shared by both panels: the input side adds to it and the Merge button reads
        // it through GetMods.
        var mods = new List<Tuple<Mod, Func<Rectangle, List<Location>, bool>>>();
        // These stay null until the output panel is built below; AddMod runs only after an Add
        // click, by which time both are assigned.
        Action EnableMerge = null;
        Action DisableMerge = null;

        Action<Mod, Func<Rectangle, List<Location>, bool>> AddMod = (mod, Filter) =>
        {
            // Newest mods go first, which also makes them first in line for space on the merged
            // texture.
            mods.Insert(0, Tuple.Create(mod, Filter));
            if (mods.Count == 0)
                DisableMerge();
            else
                EnableMerge();
        };

        // Returns the live list, so a merge sees every mod added up to that click.
        Func<List<Tuple<Mod, Func<Rectangle, List<Location>, bool>>>> GetMods = () => mods;

        var topPanel = CreateInputPanel(AddMod);
        var outputPanel = CreateOutputPanel(GetMods);
        var bottomPanel = outputPanel.Item1;
        EnableMerge = outputPanel.Item2;
        DisableMerge = outputPanel.Item3;

		// Two equal columns: input on the left, output on the right.
		var panel = new TableLayoutPanel { Dock = DockStyle.Fill };
		panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50.0f));
		panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,50.0f));
		panel.Controls.Add(topPanel, 0, 0);
		panel.Controls.Add(bottomPanel, 1, 0);
        return panel;
    }

    static GroupBox CreateInputPanel(Action<Mod, Func<Rectangle, List<Location>, bool>> AddMod)
    {
        var listPanel = CreateListPanel();
        var panel = listPanel.Item1;
        var addTab = listPanel.Item2;

        Action<string> OnAdd = (path) =>
        {
            // Each grid unit is turned into 50 pixels on the icon sheet.
            var mod = LoadMod(path, 50);
            // The tab is created first because it supplies the filter that is stored with the mod.
            var entry = addTab(mod);
            AddMod(entry.Item1, entry.Item2);
        };

        var header = CreateHeaderPanel(OnAdd);

        return new GroupBox
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Right,
            Controls = { panel, header },
            FlatStyle = FlatStyle.System,
            Padding = new Padding(8),
            Text = "Input",
        };
    }

    static TableLayoutPanel CreateHeaderPanel(Action<string> OnAdd)
    {
        var warningLabel = new Label
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            Text = "Make sure to convert ui_icon_equipment.dds to PNG format.",
        };
        warningLabel.Font = new Font(warningLabel.Font, FontStyle.Italic);

        var inputLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            Text = "Gamedata folder path",
        };

        var inputTextBox = new TextBox
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
			AutoCompleteSource = AutoCompleteSource.FileSystemDirectories,
			AutoCompleteMode = AutoCompleteMode.SuggestAppend,
        };

        // Disabled until VerifyInput finds an existing folder that contains the texture.
        var addButton = new Button
        {
            Anchor = AnchorStyles.None,
            AutoSize = true,
            Enabled = false,
            Text = "Add",
        };
        addButton.Click += (sender, e) =>
        {
            // Clearing the box fires TextChanged, which disables the button until a new valid path
            // is typed.
            OnAdd(Path.GetFullPath(inputTextBox.Text));
            inputTextBox.Clear();
        };
        inputTextBox.TextChanged += (sender, e) => VerifyInput();

        void VerifyInput()
        {
            var text = inputTextBox.Text;
            try
            {
                // Path.Combine throws ArgumentException for characters not allowed in paths, which
                // disables the button instead of failing.
                var texturePath = Path.Combine(text, "textures", "ui", "ui_icon_equipment.png");
                addButton.Enabled = Directory.Exists(text) && File.Exists(texturePath);
            }
            catch (ArgumentException)
            {
                addButton.Enabled = false;
            }
        }

        // Three columns: label, a stretching text box and the button, with the warning spanning
        // all three above them.
        var header = new TableLayoutPanel
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            Dock = DockStyle.Top,
        };
        header.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
        header.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
        header.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

        header.Controls.Add(warningLabel, 0, 0);
        header.Controls.Add(inputLabel, 0, 1);
        header.Controls.Add(inputTextBox, 1, 1);
        header.Controls.Add(addButton, 2, 1);
        header.SetColumnSpan(warningLabel, 3);

        return header;
    }

    static Tuple<TabControl,
        Func<Mod, Tuple<Mod, Func<Rectangle, List<Location>, bool>>>> CreateListPanel()
    {
        var panel = new TabControl
        {
            Dock = DockStyle.Fill,
            Multiline = true,
        };

        // Each mod gets its own tab of check boxes and returns that tab's filter for use at merge
        // time.
        Func<Mod, Tuple<Mod, Func<Rectangle, List<Location>, bool>>> AddMod = (mod) =>
        {
            var inputList = CreateInputList(mod.Items, mod.Bmp);
            var listPanel = inputList.Item1;
            var Filter = inputList.Item2;
            var page = new TabPage
            {
                AutoScroll = true,
                Controls = { listPanel },
                Text = mod.Name,
            };
            panel.TabPages.Add(page);
            return Tuple.Create(mod, Filter);
        };

        return Tuple.Create(panel, AddMod);
    }

    static CheckBox CreateCheck(Color color)
    {
        var check = new CheckBox
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            BackColor = color,
        };

        return check;
    }

    static PictureBox CreatePicture(Rectangle srcRect, Color color, Action OnClick, Bitmap bmp)
    {
        var picture = new PictureBox
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom,
            AutoSize = true,
            BackColor = color,
            Image = CreateImage(),
        };
        picture.Click += (sender, e) => OnClick();

        // Called from the initializer above; C# allows calling a local function before its
        // declaration.
        Bitmap CreateImage()
        {
            var image = new Bitmap(srcRect.Width, srcRect.Height);
            using (var gfx = Graphics.FromImage(image))
            {
                gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Copies just the srcRect region at its own size into a new bitmap owned by the
                // picture box.
                gfx.DrawImage(bmp, 0, 0, srcRect, GraphicsUnit.Pixel);
            }
            return image;
        }

        return picture;
    }

    static Label CreateLabel(List<Location> locations, Color color, Action OnClick)
    {
        var label = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            BackColor = color,
        };

        // Each location becomes one line, e.g. "• weapons.ltx/wpn_a".
        var builder = new StringBuilder();
        foreach (var location in locations)
        {
            builder.Append("• ");
            builder.Append(Path.GetFileName(location.File));
            builder.Append('/');
            builder.AppendLine(location.Section);
        }
        label.Text = builder.ToString();

        label.Click += (sender, e) => OnClick();

        return label;
    }

    /// <summary>
    /// Adds one check box, picture and label in rowIndex; clicking the picture or label flips the
    /// check box, and the returned tuple carries the next row index.
    /// </summary>
    static Tuple<int, List<CheckBox>> AddItem(Tuple<Rectangle, List<Location>> item,
        int rowIndex, List<CheckBox> checks, TableLayoutPanel panel,
        Dictionary<Tuple<Rectangle, List<Location>>, CheckBox> checkMap, Bitmap bmp)
    {
        var rect = item.Item1;
        var locs = item.Item2;
        var color = colors[rowIndex % 2];
        var check = CreateCheck(color);

        // The key is the item tuple; Tuple equality is structural, comparing the Rectangle by
        // value and the list by reference, so a new tuple with the same rectangle and list
        // instance finds this entry.
        checkMap.Add(item, check);
        Action ToggleCheck = () =>
        {
            check.Checked = !check.Checked;
        };

        var picture = CreatePicture(rect, color, ToggleCheck, bmp);
        var label = CreateLabel(locs, color, ToggleCheck);

        panel.Controls.Add(check, 0, rowIndex);
        panel.Controls.Add(picture, 1, rowIndex);
        panel.Controls.Add(label, 2, rowIndex);

        // Order does not matter here: the list only drives the select-all box.
        checks.Insert(0, check);
        return Tuple.Create(rowIndex + 1, checks);
    }

    //----------------------------------------------------------------------
    // Create TableLayoutPanel from a list of item and an image
    //----------------------------------------------------------------------

    static Tuple<TableLayoutPanel, Func<Rectangle, List<Location>, bool>>
        CreateInputList(List<Tuple<Rectangle, List<Location>>> items, Bitmap bmp)
    {
        var panel = new TableLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };

        var checkMap = new Dictionary<Tuple<Rectangle, List<Location>>, CheckBox>();
        // Row 0 holds the select-all check, so the items start at row 1.
        var checks = items.Aggregate(Tuple.Create(1, new List<CheckBox>()),
            (state, item) => AddItem(item, state.Item1, state.Item2, panel, checkMap, bmp)).Item2;

        var allCheck = CreateCheck(colors[0]);
        // The left padding is negated so the select-all box lines up with the item check boxes
        // below it.
        allCheck.Padding = new Padding(-allCheck.Padding.Left, allCheck.Padding.Top,
            allCheck.Padding.Right, allCheck.Padding.Bottom);
        // The handler is attached before Checked is set to true, so that change also checks every
        // item and all items start selected.
        allCheck.CheckedChanged += (sender, e) =>
        {
            checks.ForEach((check) => check.Checked = allCheck.Checked);
        };
        allCheck.Checked = true;
        panel.Controls.Add(allCheck, 0, 0);

        // A rectangle and list pair not built by this list throws KeyNotFoundException; MergeMods
        // only asks about the mod's own items.
        Func<Rectangle, List<Location>, bool> IsEnabled =
            (rect, locs) => checkMap[Tuple.Create(rect, locs)].Checked;

        return Tuple.Create<TableLayoutPanel, Func<Rectangle, List<Location>, bool>>(panel, IsEnabled);
    }

    static Tuple<GroupBox, Action, Action> CreateOutputPanel(
        Func<List<Tuple<Mod, Func<Rectangle, List<Location>, bool>>>> GetMods)
    {
        var resultLabel = new Label
        {
            Dock = DockStyle.Top,
            Text = "Result"
        };

        var outputPanel = new Panel
        {
            Dock = DockStyle.Fill,
        };

        var invalidOutputLabel = new Label
        {
            Dock = DockStyle.Fill,
            Text = "Output could not be loaded.",
            TextAlign = ContentAlignment.MiddleCenter,
        };

        // Loads the folder written by a merge and shows its icons; any failure while loading shows
        // the fallback label instead.
        Action<string, int> SetOutputMod = (path, step) =>
        {
            // The previous preview and its icons are released before it is replaced.
            foreach (var list in outputPanel.Controls.OfType<TableLayoutPanel>().ToList())
            {
                var images = list.Controls.OfType<PictureBox>().Select(picture => picture.Image).ToList();
                list.Dispose();
                images.ForEach(image => image.Dispose());
            }
            try
            {
                var mod = LoadMod(path, step);

                outputPanel.SuspendLayout();
                outputPanel.Controls.Clear();
                // CreateOutputList copies each icon into its own bitmap, so the loaded sheet can
                // be disposed right after.
                outputPanel.Controls.Add(CreateOutputList(mod.Items, mod.Bmp));
                mod.Bmp.Dispose();
                // Clear also removed the result label, so it is added back on top of the list.
                outputPanel.Controls.Add(resultLabel);
                outputPanel.ResumeLayout();
            }
            catch (Exception)
            {
                outputPanel.SuspendLayout();
                outputPanel.Controls.Clear();
                outputPanel.Controls.Add(invalidOutputLabel);
                outputPanel.ResumeLayout();
            }
        };

        var headerPanel = CreateHeaderPanel(SetOutputMod, GetMods);
        var header = headerPanel.Item1;
        var EnableMerge = headerPanel.Item2;
        var DisableMerge = headerPanel.Item3;

        var panel = new GroupBox
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Right,
            Controls = { outputPanel, header },
            FlatStyle = FlatStyle.System,
            Padding = new Padding(8),
            Text = "Output",
        };

        return Tuple.Create(panel, EnableMerge, DisableMerge);
    }

    static Tuple<TableLayoutPanel, Action, Action>
        CreateHeaderPanel(Action<string, int> SetOutputMod,
            Func<List<Tuple<Mod, Func<Rectangle, List<Location>, bool>>>> GetMods)
    {
        // Bounds for the texture width and height fields, with the defaults used at start.
        int min = 1, max = 16384;
        var defaultWidth = 1024;
        var defaultHeight = 2048;

        var consoleLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            Text = "Console"
        };

        var consoleTextBox = new TextBox
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            Height = 96,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Vertical,
        };

        var pathLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            Text = "Output path",
        };

        var pathTextBox = new TextBox
        {
            Anchor = AnchorStyles.Left | AnchorStyles.Right,
            AutoCompleteMode = AutoCompleteMode.SuggestAppend,
            AutoCompleteSource = AutoCompleteSource.FileSystemDirectories,
            Text = Path.Combine("output", "gamedata"),
        };

        var texLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            Text = "Texture",
        };

        var wLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            Text = "width",
        };

        var wField = new NumericUpDown
        {
            Anchor = AnchorStyles.Left,
            Minimum = min,
            Maximum = max,
            Value = defaultWidth,
            AutoSize = true,
        };

        var hLabel = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            Text = "height",
        };

        var hField = new NumericUpDown
        {
            Anchor = AnchorStyles.Left,
            Minimum = min,
            Maximum = max,
            Value = defaultHeight,
            AutoSize = true,
        };

        // Empty label filling the sixth column of the size row.
        var mapLabel = new Label();

        // Enabled when the first mod is added.
        var mergeButton = new Button
        {
            Anchor = AnchorStyles.Right,
            AutoSize = true,
            Enabled = false,
            Text = "Merge",
        };
        mergeButton.Click += (sender, e) =>
        {
            // Each message goes on its own console line.
            Action<string> PrintMessage = (message) =>
            {
                consoleTextBox.AppendText(message);
                consoleTextBox.AppendText("\r\n");
            };

            consoleTextBox.Clear();

            // Correctly format path
            var path = pathTextBox.Text;
            // An empty path becomes "."; a trailing separator is added, and then "gamedata" unless
            // the path already ends with it, e.g. "" becomes "./gamedata/" while "out\gamedata\"
            // is kept as is.
            path = path.Length > 0 ? path : ".";
            path = !path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path + Path.DirectorySeparatorChar
                : path;
            pathTextBox.Text = !path.EndsWith("gamedata" + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase) ? Path.Combine(path, "gamedata" + Path.DirectorySeparatorChar)
                : path;

            // NumericUpDown values are decimals within 1 to 16384, so the int casts cannot
            // overflow.
            MergeMods(GetMods(), Path.GetFullPath(pathTextBox.Text), (int) wField.Value,
                (int) hField.Value, PrintMessage);

            // The preview is reloaded whether or not the merge succeeded, with the same step used
            // when loading input.
            SetOutputMod(Path.GetFullPath(pathTextBox.Text), 50);
        };

        var panel = new TableLayoutPanel
        {
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            // Mono's table layout refuses the column spans below unless the six columns are set.
            ColumnCount = 6,
            Dock = DockStyle.Top,
        };

        // Rows hold the console label, the console, the output path, the texture size fields and
        // the Merge button.
        panel.Controls.Add(consoleLabel, 0, 0);
        panel.Controls.Add(consoleTextBox, 0, 1);
        panel.Controls.Add(pathLabel, 0, 2);
        panel.Controls.Add(pathTextBox, 1, 2);
        panel.Controls.Add(texLabel, 0, 3);
        panel.Controls.Add(wLabel, 1, 3);
        panel.Controls.Add(wField, 2, 3);
        panel.Controls.Add(hLabel, 3, 3);
        panel.Controls.Add(hField, 4, 3);
        panel.Controls.Add(mapLabel, 5, 3);
        panel.Controls.Add(mergeButton, 0, 4);

        panel.SetColumnSpan(pathTextBox, 5);
        panel.SetColumnSpan(consoleLabel, 6);
        panel.SetColumnSpan(consoleTextBox, 6);
        panel.SetColumnSpan(mergeButton, 6);

        Action EnableMerge = () => mergeButton.Enabled = true;
        Action DisableMerge = () => mergeButton.Enabled = false;

        return Tuple.Create(panel, EnableMerge, DisableMerge);
    }

    //---------------------------------------------------------------------------
    // Output list
    //---------------------------------------------------------------------------

    static PictureBox CreatePicture(Rectangle srcRect, Color color, Bitmap bmp)
    {
        // Same crop as the input list's picture, without a click action.
        var picture = new PictureBox
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom,
            AutoSize = true,
            BackColor = color,
            Image = CreateImage(),
        };

        Bitmap CreateImage()
        {
            var image = new Bitmap(srcRect.Width, srcRect.Height);
            using (var gfx = Graphics.FromImage(image))
            {
                gfx.PixelOffsetMode = PixelOffsetMode.HighQuality;
                gfx.DrawImage(bmp, 0, 0, srcRect, GraphicsUnit.Pixel);
            }
            return image;
        }

        return picture;
    }

    static Label CreateLabel(List<Location> locations, Color color)
    {
        var label = new Label
        {
            Anchor = AnchorStyles.Left,
            AutoSize = true,
            BackColor = color,
        };

        var builder = new StringBuilder();
        foreach (var location in locations)
        {
            builder.Append("• ");
            builder.Append(Path.GetFileName(location.File));
            builder.Append('/');
            builder.AppendLine(location.Section);
        }
        label.Text = builder.ToString();

        return label;
    }

    static TableLayoutPanel CreateOutputList(List<Tuple<Rectangle, List<Location>>> items,
        Bitmap bmp)
    {
        var panel = new TableLayoutPanel
        {
            AutoSize = true,
            Dock = DockStyle.Fill,
        };

        // Rows start at 0 because the output list has no select-all row.
        Action<int, Tuple<Rectangle, List<Location>>> AddRow = (index, item) =>
        {
            var rect = item.Item1;
            var locs = item.Item2;
            var color = colors[index % 2];
            var picture = CreatePicture(rect, color, bmp);
            var label = CreateLabel(locs, color);
            panel.Controls.Add(picture, 0, index);
            panel.Controls.Add(label, 1, index);
        };

        for (int i = 0; i < items.Count; i++)
            AddRow(i, items[i]);
        return panel;
    }
}
