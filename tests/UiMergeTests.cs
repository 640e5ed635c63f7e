/*
 * Drives the merge window end to end. Two mod folders are built, each with a painted icon sheet
 * and an item config. The window's input controls add both folders and uncheck one icon, and a
 * merge runs. The console text, the rewritten configs and the merged texture's pixels are then
 * checked. A second merge into a texture too small for the icons must report that an item could
 * not fit.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class UiMergeTests
{
    /// <summary>
    /// Configs are written and read back in this one code page.
    /// </summary>
    static readonly Encoding cp1251 = Encoding.GetEncoding(1251);

    /// <summary>
    /// A mod folder whose icon sheet paints each icon (grid x, y, width, height; 50 pixels a
    /// cell) in its own colour.
    /// </summary>
    static string MakeMod(string dir, string name, string ltx, params (int x, int y, int w, int h, Color color)[] icons)
    {
        var gamedata = Path.Combine(dir, name, "gamedata");
        Directory.CreateDirectory(Path.Combine(gamedata, "textures", "ui"));
        Directory.CreateDirectory(Path.Combine(gamedata, "configs"));
        // 200 by 200 pixels is a 4 by 4 grid of 50-pixel cells; unpainted cells stay transparent.
        using (var bmp = new Bitmap(200, 200))
        {
            foreach (var i in icons)
                using (var g = Graphics.FromImage(bmp))
                    g.FillRectangle(new SolidBrush(i.color), i.x * 50, i.y * 50, i.w * 50, i.h * 50);
            bmp.Save(Path.Combine(gamedata, "textures", "ui", "ui_icon_equipment.png"), ImageFormat.Png);
        }
        File.WriteAllText(Path.Combine(gamedata, "configs", "items.ltx"), ltx, cp1251);
        return gamedata;
    }

    /// <summary>
    /// Returns a key's value inside one section, from the header line up to the next line starting
    /// with "[". The key line must carry the merge marker. For "inv_grid_x = 3 ; (MERGED)",
    /// splitting on '=' and ';' gives " 3 " at index 1, which int.Parse accepts despite the spaces.
    /// The header test is a prefix match, so "[item_a]:base_item" and "[item_b] ; plain" are found
    /// too.
    /// </summary>
    static int Grid(string[] lines, string section, string key)
    {
        var body = lines.SkipWhile(l => !l.StartsWith("[" + section + "]")).Skip(1).TakeWhile(l => !l.StartsWith("["));
        var line = body.Single(l => l.StartsWith(key + " ="));
        Assert.Contains("; (MERGED)", line);
        return int.Parse(line.Split('=', ';')[1]);
    }

    [Fact]
    public void MergesCheckedIconsOfTwoModsIntoOneTexture()
    {
        var dir = Ui.TempFolder();
        var modA = MakeMod(dir, "modA",
            "[base_item]\ninv_grid_width = 2\ninv_grid_height = 1\n[item_a]:base_item\ninv_grid_x = 0\ninv_grid_y = 0\n" +
            "[item_b] ; plain\ninv_grid_x = 2 ; old\ninv_grid_y = 0\ninv_grid_width = 1\ninv_grid_height = 1\n",
            (0, 0, 2, 1, Color.Red), (2, 0, 1, 1, Color.Lime));
        var modB = MakeMod(dir, "modB",
            "[item_c]\ninv_grid_x = 0\ninv_grid_y = 1\ninv_grid_width = 1\ninv_grid_height = 1\n" +
            "[item_d]\ninv_grid_x = 1\ninv_grid_y = 1\ninv_grid_width = 1\ninv_grid_height = 1\n",
            (0, 1, 1, 1, Color.Blue), (1, 1, 1, 1, Color.Yellow));
        var output = Path.Combine(dir, "out");
        string console = null, tooSmall = null;
        Ui.Run(() =>
        {
            // The window is built by a non-public static method taking no arguments.
            var form = (Form)typeof(UI_Merge).GetMethod("CreateForm", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            form.Show();
            var groups = Ui.All<GroupBox>(form);
            var input = groups.Single(g => g.Text == "Input");
            var outputGroup = groups.Single(g => g.Text == "Output");
            var inputBox = Ui.All<TextBox>(input).Single();
            var add = Ui.Button(input, "Add");
            foreach (var mod in new[] { modA, modB })
            {
                inputBox.Text = mod;
                Assert.True(add.Enabled);
                add.PerformClick();
            }
            // Each row is a check, an icon and a label; all start checked, then every icon but item_d gets checked.
            Assert.All(Ui.All<CheckBox>(input), check => Assert.True(check.Checked));
            // The label of each row sits two controls after that row's check, so the check is
            // found at the label's index minus two.
            foreach (var rows in Ui.All<TabPage>(input).Select(tab => Ui.All<TableLayoutPanel>(tab).Single()))
                foreach (var label in rows.Controls.OfType<Label>())
                    ((CheckBox)rows.Controls[rows.Controls.IndexOf(label) - 2]).Checked = !label.Text.Contains("items.ltx/item_d");

            var boxes = Ui.All<TextBox>(outputGroup);
            boxes.Single(b => !b.ReadOnly).Text = output;
            var sizes = Ui.All<NumericUpDown>(outputGroup);
            // The checked icons need four cells (item_a 2 by 1, item_b and item_c 1 by 1). 200 by
            // 100 pixels offers eight cells, so they fit.
            sizes[0].Value = 200;
            sizes[1].Value = 100;
            Ui.Button(outputGroup, "Merge").PerformClick();
            console = boxes.Single(b => b.ReadOnly).Text;
            // Both mods have a configs/items.ltx, so modB's copy is listed under a suffixed name.
            Assert.Contains(Ui.All<Label>(outputGroup), l => l.Text.Contains("items (modB).ltx/item_c"));

            // 60 by 60 pixels holds only one 50-pixel cell, too few for the two-cell-wide item_a.
            sizes[0].Value = 60;
            sizes[1].Value = 60;
            // The first run's texture and configs are moved aside so the second run cannot change
            // what the later checks read.
            File.Copy(Path.Combine(output, "gamedata", "textures", "ui", "ui_icon_equipment.png"), Path.Combine(dir, "merged.png"));
            Directory.Move(Path.Combine(output, "gamedata", "configs"), Path.Combine(dir, "configs"));
            Ui.Button(outputGroup, "Merge").PerformClick();
            tooSmall = boxes.Single(b => b.ReadOnly).Text;
            form.Close();
        });
        Assert.Equal("A conflict in '" + Path.Combine("configs", "items.ltx") + "' needs to be resolved manually.\r\nCompleted successfully.\r\n", console);
        Assert.Equal("Could not fit item.\r\n", tooSmall);

        var linesA = File.ReadAllLines(Path.Combine(dir, "configs", "items (modA).ltx"), cp1251);
        var linesB = File.ReadAllLines(Path.Combine(dir, "configs", "items (modB).ltx"), cp1251);
        Assert.Equal("inv_grid_x = 1", linesB[6]);
        // item_a takes its width from base_item, so the width is rewritten in the base section.
        // That is also why item_a's width is fixed at 2 below.
        Assert.Equal(2, Grid(linesA, "base_item", "inv_grid_width"));
        using (var merged = new Bitmap(Path.Combine(dir, "merged.png")))
        {
            // Each checked icon's new cell area in the merged texture must still hold the colour
            // painted for it. All icons are one cell tall, hence the fixed 50-pixel height.
            foreach (var (lines, section, color) in new[] { (linesA, "item_a", Color.Red), (linesB, "item_c", Color.Blue) , (linesA, "item_b", Color.Lime) })
            {
                var x = Grid(lines, section, "inv_grid_x") * 50;
                var y = Grid(lines, section, "inv_grid_y") * 50;
                var w = (section == "item_a" ? 2 : Grid(lines, section, "inv_grid_width")) * 50;
                for (var px = x; px < x + w; px++)
                    for (var py = y; py < y + 50; py++)
                        Assert.Equal(color.ToArgb(), merged.GetPixel(px, py).ToArgb());
            }
        }
        // The temporary folder is removed only when every assertion has passed.
        Directory.Delete(dir, true);
    }
}
