/*
 * Tests drive LtxChecker three ways, over ltx files built on disk: through its entry point with
 * switches, through MainForm, and through Program.CheckFile with a callback that collects every
 * message. The first two tests share MakeFolder's files and the same expectedErrors array, so the
 * command line and the window must report the same messages in the same order. Each folder is
 * deleted only after the assertions, so a failing test leaves its files behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LtxChecker;
using Xunit;

public class LtxCheckerTests
{
    /// <summary>
    /// main.ltx includes a file of a subfolder, named with a backslash (with an error and an
    /// unquoted include of its own), a missing file and a trader file with one bad item; it holds a
    /// duplicate section, declaration and assignment, a line the parser rejects and a run of
    /// characters the lexer rejects.
    /// </summary>
    static string MakeFolder()
    {
        var dir = Ui.TempFolder();
        // Counted from 1, these lines put the rejected "key = = v" at 11, the "^^^" run at 13 and
        // the two cost assignments at 5 and 6, matching the numbers in expectedErrors; the first
        // include names sub\inc.ltx with a backslash.
        File.WriteAllText(Path.Combine(dir, "main.ltx"),
            "#include \"sub\\inc.ltx\"\n#include \"missing.ltx\"\n#include \"trade_generic.ltx\"\n" +
            "[wpn_ak74]:identity_immunities, default_weapon_params\ncost = 3000\ncost = 3100 ; again\n" +
            "ammo_class = ammo_5.45x39_fmj, ammo_5.45x39_ap\nwpn_ak74\nwpn_ak74\n" +
            "[wpn_ak74]\nkey = = v\n[lexer]\nk = a ^^^ b\n");
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        File.WriteAllText(Path.Combine(dir, "sub", "inc.ltx"), "[inc]\n\nval = {+x} b, c, d\nok = 1\nok = 2\n#include x.ltx\n");
        File.WriteAllText(Path.Combine(dir, "trade_generic.ltx"), "[trade_generic_buy]\nwpn_pm = 0.4, 0.3\nwpn_ak74 = 1\n");
        return dir;
    }

    /// <summary>
    /// Assert.Equal compares these as ordered sequences, so changing the order in which messages
    /// are reported breaks both tests that use them.
    /// </summary>
    static readonly string[] expectedErrors =
    {
        Path.Combine("sub", "inc.ltx") + " (6): incorrect file path \"#include x.ltx\"",
        "main.ltx (2): file \"missing.ltx\" not found",
        Path.Combine("sub", "inc.ltx") + " (3): mismatched input ',' expecting NL",
        "main.ltx (11): no viable alternative at input 'key'",
        "main.ltx (13): no viable alternative at \"^^^\"",
        Path.Combine("sub", "inc.ltx") + " (4): duplicate assignment of \"ok\" in section \"inc\"",
        "trade_generic.ltx (3): Incorrect trader item section assignment. Expected 'var = num, num'.",
        "main.ltx (8): duplicate declaration of \"wpn_ak74\" in section \"wpn_ak74\"",
        "main.ltx (6): duplicate assignment of \"cost\" in section \"wpn_ak74\"",
        "main.ltx (4): duplicate section \"wpn_ak74\"",
    };

    static List<string> Check(string path)
    {
        var messages = new List<string>();
        new LtxChecker.Program().CheckFile(path, "", messages.Add);
        return messages;
    }

    [Fact]
    public void CommandLineWritesErrorsAndDump()
    {
        var dir = MakeFolder();
        // The switches name bare files and the results are read back from dir, so the input, dump
        // and error files all resolve against that folder.
        Ui.InFolder(dir, () => typeof(LtxChecker.Program).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/i:main.ltx", "/o:dump.txt", "/e:errors.txt" } }));
        Assert.Equal(expectedErrors, File.ReadAllLines(Path.Combine(dir, "errors.txt")));
        // The two spaces in "a  b" show the "^^^" run dropped from the value. The rejected "key =
        // = v" line leaves only a declaration v. The repeated [wpn_ak74] header stays a separate
        // section.
        Assert.Equal(new[]
        {
            "[ inc ]", "\td [expr]", "\tok [var] = 1 [expr]", "\tok [var] = 2 [expr]", "\tval [var] = {+x} b, c [expr]",
            "[ lexer ]", "\tk [var] = a  b [expr]",
            "[ trade_generic_buy ]", "\twpn_ak74 [var] = 1 [expr]", "\twpn_pm [var] = 0.4, 0.3 [num, num]",
            "[ wpn_ak74 ] : identity_immunities, default_weapon_params",
            "\twpn_ak74 [expr]", "\twpn_ak74 [expr]",
            "\tammo_class [var] = ammo_5.45x39_fmj, ammo_5.45x39_ap [var, var]",
            "\tcost [var] = 3100 [expr]", "\tcost [var] = 3000 [expr]",
            "[ wpn_ak74 ]", "\tv [expr]",
        }, File.ReadAllLines(Path.Combine(dir, "dump.txt")));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void WindowChecksAndKeepsItsSwitches()
    {
        var dir = MakeFolder();
        // The window keeps its switches in this file beside the application, so the finally block
        // deletes it to keep the cleared switch out of later runs.
        var settings = Path.Combine(Application.StartupPath, "settings.xml");
        List<string> first = null, second = null;
        bool? reopened = null;
        try
        {
            Ui.Run(() =>
            {
                var form = new MainForm(new LtxChecker.Program(), Path.Combine(dir, "main.ltx"), "");
                form.Show();
                Ui.Button(form, "Check").PerformClick();
                first = Ui.All<ListBox>(form).Single().Items.Cast<string>().ToList();
                Ui.All<CheckBox>(form).Single(c => c.Text == "Duplicate errors").Checked = false;
                Ui.Button(form, "Check").PerformClick();
                second = Ui.All<ListBox>(form).Single().Items.Cast<string>().ToList();
                form.Close();
                // A fresh form, made after the first is closed, must show the switch still
                // cleared; reopened holds what it shows.
                form = new MainForm(new LtxChecker.Program(), "", "");
                reopened = Ui.All<CheckBox>(form).Single(c => c.Text == "Duplicate errors").Checked;
                form.Dispose();
            });
        }
        finally
        {
            File.Delete(settings);
        }
        Assert.Equal(expectedErrors, first);
        // Clearing the switch removes exactly the messages that contain lowercase "duplicate"; the
        // trader message stays because its text lacks that word.
        Assert.Equal(expectedErrors.Where(l => !l.Contains("duplicate")), second);
        Assert.False(reopened);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void RealWorldShapesGiveNoMessage()
    {
        var dir = Ui.TempFolder();
        var path = Path.Combine(dir, "shapes.ltx");
        // The text is written in Windows-1251, so the Cyrillic value takes one byte per letter. It
        // covers time-named sections, text after a header, keys that are times or numbers,
        // conditions and %...% actions, trailing commas, empty values and quoted names.
        File.WriteAllText(path,
            "; weather cycle\n[00:00:00]\nsky_texture = sky\\sky_9_cube ; night\nsun_color = 0.025, 0.025, 0.025\n" +
            "[default] junk : here\n00:00:00 = default_00\n12:30:00 = \"noon\"\n1.5 = a | b | c\n" +
            "[logic]\non_info = {+info_a -info_b} actor_name %=give_info(x) +info_c%\n" +
            "on_death = {!is_alive(sid) ~50} walker, {+c} kamp, idle\n%+info_d% %=f()%\non_hit = nil %-info_e%\n" +
            "[misc]:base,,other,\nempty_key =\ntitle = \"quoted; text\"\nicons = ui_icons[1], ui_icons[2],\ncolors = 255,255,0,\n" +
            "[spawn]\nwpn_ak74, wpn_pm\n\"text\", 5, 00:10\nstalker_1 stalker_2\n-1e-3\n5.45x39\nname = st_имя\n" +
            "[\"quoted name\"]\n[12]\n0 = -0.5\n", System.Text.Encoding.GetEncoding(1251));
        Assert.Empty(Check(path));
        // A header-less line with $-named parts, pipes and a trailing backslash must pass too, and
        // so must the empty file below.
        File.WriteAllText(path, "$game_data$ = false| true| $fs_root$| gamedata\\\n");
        Assert.Empty(Check(path));
        File.WriteAllText(path, "");
        Assert.Empty(Check(path));
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A bare file name keeps its first letter, and a header-less file's section (line 0) is
    /// looked up as that file's, so the trader check sees it.
    /// </summary>
    [Fact]
    public void HeaderlessTraderFileGivenByBareNameIsChecked()
    {
        var dir = Ui.TempFolder();
        File.WriteAllText(Path.Combine(dir, "trade_x.ltx"), "wpn_pm = 0.4, 0.3\nwpn_ak74 = 1\n");
        Ui.InFolder(dir, () => Assert.Equal(new[] { "trade_x.ltx (2): Incorrect trader item section assignment. Expected 'var = num, num'." }, Check("trade_x.ltx")));
        Directory.Delete(dir, true);
    }
}
