/*
 * Holds one dialog body style and one main style, each a font and color built once in the static
 * constructor, and applies either style to any control passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LtxChecker
{
	static class Experience
	{
		static private Font _dialog_body_font;
		static private Font _dialog_main_font;

		static private Color _dialog_body_color;
		static private Color _dialog_main_color;

		static Experience()
		{
			// Major version 6 selects Segoe UI by name; any other OS version uses the family of
			// the system dialog font, at 9pt for body text and 12pt for main text.
			var name = ((6 == Environment.OSVersion.Version.Major) ? "Segoe UI" : SystemFonts.DialogFont.Name);
			_dialog_body_font = new Font(name, 9.0f);
			_dialog_body_color = Color.FromArgb(255, 0, 0, 0);

			_dialog_main_font = new Font(name, 12.0f);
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
	}
}
