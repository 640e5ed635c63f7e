/*
 * Builds two ltx files that share an include and opens the Ltx_Diff window through its non-public
 * static CreateForm, found by reflection. The test fills both editable path boxes and reads the
 * read-only result box. The expected text lists the first file's include errors as bullets before
 * the section differences; the second file's includes raise nothing.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class LtxDiffTests
{
    [Fact]
    public void CompareListsIncludeErrorsThenTheDifferences()
    {
        var dir = Ui.TempFolder();
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        File.WriteAllText(Path.Combine(dir, "sub", "common.ltx"), "[shared]\nz = 3\n");
        File.WriteAllText(Path.Combine(dir, "a.ltx"),
            "#include \"sub\\common.ltx\"\n#include \"missing.ltx\"\n#include other.ltx\n[base]\nx = 1\n[child]:base\nvalue = 1 ; old\ndecl_removed\n[old_section]\ny = 2\n");
        File.WriteAllText(Path.Combine(dir, "b.ltx"),
            "#include \"sub\\common.ltx\"\n[base]\nx = 1\n[child] : base\nvalue = 2\ndecl_added\n[new_section]\ny = 2\n");
        string output = null;
        Ui.Run(() =>
        {
            var form = (Form)typeof(Ltx_Diff).GetMethod("CreateForm", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            form.Show();
            var boxes = Ui.All<TextBox>(form).Where(b => !b.ReadOnly).ToList();
            var compare = Ui.Button(form, "Compare");
            boxes[0].Text = Path.Combine(dir, "a.ltx");
            // Compare stays disabled while only one path is filled in.
            Assert.False(compare.Enabled);
            boxes[1].Text = Path.Combine(dir, "b.ltx");
            compare.PerformClick();
            // Line breaks are turned into \n so the comparison holds whatever line ending the box
            // uses.
            output = Ui.All<TextBox>(form).Single(b => b.ReadOnly).Text.Replace("\r\n", "\n");
            form.Close();
        });
        Assert.Equal(
            "• File 'missing.ltx' not found.\n" +
            "• Incorrect file path: '#include other.ltx'.\n" +
            "Changed section 'child':\n" +
            "\tChanged value of 'value' from '1' to '2'.\n" +
            "\tRemoved declaration 'decl_removed'.\n" +
            "\tAdded declaration 'decl_added'.\n" +
            "Added section 'new_section'.\n" +
            "Removed section 'old_section'.\n", output);
        Directory.Delete(dir, true);
    }
}
