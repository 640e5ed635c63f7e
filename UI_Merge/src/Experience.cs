/*
 * Sets up two shared text styles for dialogs and applies them to any control: a 9-point black body
 * style and a 12-point dark-blue main style. The static constructor builds both fonts once, so
 * every styled control shares the same Font instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

static class Experience
{
    static readonly Font _dialog_body_font;
    static readonly Font _dialog_main_font;
    static readonly Color _dialog_body_color;
    static readonly Color _dialog_main_color;
    
    static Experience()
    {
        // Only major version 6 gets Segoe UI by name; any other version uses the family of the
        // system dialog font.
        string name = Environment.OSVersion.Version.Major == 6
            ? "Segoe UI"
            : SystemFonts.DialogFont.Name;
        _dialog_body_font = new Font(name, 9.0f);
        _dialog_body_color = Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
        _dialog_main_font = new Font(name, 12.0f);
        _dialog_main_color = Color.FromArgb(0xFF, 0x00, 0x33, 0x99);
    }
    
    public static void MakeDialogBody(Control control)
    {
        control.ForeColor = _dialog_body_color;
        control.Font = _dialog_body_font;
    }
    
    public static void MakeDialogMain(Control control)
    {
        control.ForeColor = _dialog_main_color;
        control.Font = _dialog_main_font;
    }
}
