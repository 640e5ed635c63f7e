/*
 * Tests LtxParser's window and its Program.CheckFile. One test builds files with includes, syntax
 * errors and duplicates, then checks the ListBox messages and the output file the window writes.
 * The other checks that a file of varied real-world shapes gives no message. Here the duplicate
 * messages carry no file or line and wrap section names in brackets, and a missing include is
 * named by its full path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class LtxParserTests
{
    static List<string> Check(string path)
    {
        var messages = new List<string>();
        new LtxParser.Program().CheckFile(path, "", messages.Add);
        return messages;
    }

    [Fact]
    public void WindowListsIncludeSyntaxAndDuplicateErrorsAndWritesOutput()
    {
        var dir = Ui.TempFolder();
        File.WriteAllText(Path.Combine(dir, "main.ltx"),
            "#include \"sub\\inc.ltx\"\n#include \"missing.ltx\"\n[sec]\na = 1\na = 2 ; again\ndecl\ndecl\nx = - 1\n[sec]\n[other] : base\ny = 1 \"open\n");
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        File.WriteAllText(Path.Combine(dir, "sub", "inc.ltx"), "[inc]\n\ny = %=f()%\nz = a, b,\n#include x.ltx\n");
        List<string> messages = null;
        Ui.Run(() =>
        {
            var form = new LtxParser.MainForm(new LtxParser.Program());
            form.Show();
            // The first text box takes the input path and the second takes the output path.
            var boxes = Ui.All<TextBox>(form);
            boxes[0].Text = Path.Combine(dir, "main.ltx");
            boxes[1].Text = Path.Combine(dir, "out.txt");
            Ui.Button(form, "Check").PerformClick();
            messages = Ui.All<ListBox>(form).Single().Items.Cast<string>().ToList();
            form.Close();
        });
        Assert.Equal(new[]
        {
            "\"" + Path.Combine("sub", "inc.ltx") + "\" (5): incorrect file path \"#include x.ltx\"",
            "file not found: \"" + Path.Combine(dir, "missing.ltx") + "\"",
            "\"main.ltx\" (11): no viable alternative at character '\"'",
            "\"" + Path.Combine("sub", "inc.ltx") + "\" (3): no viable alternative at input ')'",
            "\"main.ltx\" (8): no viable alternative at input 'x'",
            "duplicate declaration of \"decl\" in section \"[sec]\"",
            "duplicate assignment of \"a\" in section \"[sec]\"",
            "duplicate section \"[sec]\"",
        }, messages);
        // Sections keep their brackets in the output, and [other] keeps its parent base. The
        // second [sec] is written as a section of its own with no entries.
        Assert.Equal(new[]
        {
            "[ [inc] ]", "\ty = %=f()%", "\tz = a, b,",
            "[ [other] ] : base", "\ty = 1 open",
            "[ [sec] ]", "\tdecl", "\tdecl", "\ta = 1", "\ta = 2",
            "[ [sec] ]",
        }, File.ReadAllLines(Path.Combine(dir, "out.txt")));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void RealWorldShapesGiveNoMessage()
    {
        var dir = Ui.TempFolder();
        var path = Path.Combine(dir, "shapes.ltx");
        File.WriteAllText(path,
            "\n; header comment\n\n[wpn_ak74] : identity_immunities, weapon_probability\ncost = 3000\ninv_grid_x = 0 ; column\n" +
            "ammo_class = ammo_5.45x39_fmj, ammo_5.45x39_ap\nvisual = wpn\\wpn_ak74\nhit_power = -0.5, 1e-3\ndescription = \"quoted text\"\n" +
            "[logic]\nactive = walker@esc_guard\non_info = {+info_a -info_b} actor_name %=give_info(x) +info_c%\n" +
            "[walker@esc_guard]\non_signal = arrived | remark@esc_talk\non_actor_dist_le = 5 | {+esc_x} walker@2, nil\n" +
            "[list]\nwpn_ak74, wpn_abakan,\na b c\n\"just a string\"\n%+info_x%\n{=actor_in_zone(esc_zone:1) ~50} remark@1\n" +
            "[s] : base,\nempty =\n$spawn = \"weapons\\ak74\"\n" +
            "[trade_generic]\nsell_item = {=actor_has_item(wpn_pm) !is_night} 1, 0.5\n" +
            "[a]\nx = {+a} b, {+c} d, e\ny = %+a% {=b(1:c)} c %-d%\nz = {-a ~25} %=f%, nil\nw = {+a}\n[1]\n[walker@1] : a,b\nt = 12:00:00\n" +
            "[weathers]\n00:00:00 = default_00\n1 = 2\n" +
            "[meet@x]\nuse\t=\t{=actor_enemy} false,   true   ; trailing\nk = a\t b\n" +
            "[b]\nx = 0.1,0.2,0.3\ny = .5, 5., 1E+3, 007\nz = st_имя\n", Encoding.GetEncoding(1251));
        Assert.Empty(Check(path));
        Directory.Delete(dir, true);
    }
}
