/*
 * Builds two dialog text styles once and applies them to controls: black body text and a larger
 * blue heading derived from it.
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
        // Only Windows major version 6 swaps the family to Segoe UI.
        _dialog_body_font = Environment.OSVersion.Version.Major == 6
            ? MakeFont(SystemFonts.DialogFont, familyName: "Segoe UI")
            : SystemFonts.DialogFont;

        // The size is forced to 9 on both branches.
        _dialog_body_font = MakeFont(_dialog_body_font, emSize: 9.0f);
        _dialog_body_color = Color.FromArgb(255, 0, 0, 0);

        // The heading keeps the body font's family and style at size 12.
        _dialog_main_font = MakeFont(_dialog_body_font, emSize: 12.0f);
        _dialog_main_color = Color.FromArgb(255, 0, 51, 153);
    }

    static public void MakeDialogBody(Control control)
    {
        control.ForeColor = _dialog_body_color;
        control.Font = _dialog_body_font;
    }

    static public void MakeDialogMain(Control control)
    {
        control.ForeColor = _dialog_main_color;
        control.Font = _dialog_main_font;
    }

    /// <summary>
    /// Copies a font and replaces only the non-null arguments; for example, emSize 12 on a 9-point
    /// font changes only the size.
    /// </summary>
    static Font MakeFont(Font font, string familyName = null, float? emSize = null, FontStyle? style = null, GraphicsUnit? unit = null, byte? gdiCharSet = null)
    {
        return new Font(
            familyName ?? font.Name,
            emSize ?? font.Size,
            style ?? font.Style,
            unit ?? font.Unit,
            gdiCharSet ?? font.GdiCharSet);
    }
}
