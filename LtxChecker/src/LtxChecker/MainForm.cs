/*
 * Builds the checker's window and ties it to an ILtxChecker. The constructor loads the checker
 * first and then builds one check box per Settings switch, each writing its new state straight
 * back into that same Settings object. The Check button clears the message list and passes the two
 * path boxes to CheckFile, along with a callback that appends each reported message to the list.
 * Closing the window calls Save, so switches changed during the session are stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LtxChecker
{
	/// <summary>
	/// The window: input and output paths, the four check groups of Settings, a Check button and
	/// the messages of the last check. The switches are written back as they change and saved
	/// when the window closes.
	/// </summary>
	class MainForm : Form
	{
		private readonly ILtxChecker checker;
		private readonly TextBox inputTextBox = new TextBox();
		private readonly TextBox outputTextBox = new TextBox();
		private readonly ListBox messageList = new ListBox();

		public MainForm(ILtxChecker checker, string inputPath, string outputPath)
		{
			this.checker = checker;
			// Load must run before Settings is read, so that the check boxes start from the loaded
			// values and write into the loaded object.
			checker.Load();
			Settings settings = checker.Settings;

			Text = "Ltx Checker";
			ClientSize = new Size(600, 400);
			Padding = new Padding(12);
			Experience.MakeDialogBody(this);

			Label heading = new Label { Text = "Check an Ltx file", AutoSize = true, Dock = DockStyle.Top };
			Experience.MakeDialogMain(heading);

			inputTextBox.Text = inputPath;
			outputTextBox.Text = outputPath;
			inputTextBox.Dock = DockStyle.Fill;
			outputTextBox.Dock = DockStyle.Fill;

			Button checkButton = new Button { Text = "Check", AutoSize = true };
			checkButton.Click += delegate
			{
				// Clearing first makes the list hold only the messages of this check, in the order
				// CheckFile reports them.
				messageList.Items.Clear();
				checker.CheckFile(inputTextBox.Text, outputTextBox.Text, delegate(string message) { messageList.Items.Add(message); });
			};

			TableLayoutPanel paths = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Top };
			paths.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			paths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			paths.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			paths.Controls.Add(new Label { Text = "Input", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			paths.Controls.Add(inputTextBox, 1, 0);
			paths.Controls.Add(checkButton, 2, 0);
			paths.Controls.Add(new Label { Text = "Output", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			paths.Controls.Add(outputTextBox, 1, 1);

			FlowLayoutPanel checks = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top };
			checks.Controls.Add(CreateCheck("Lexer errors", settings.EnableLexerErrors, delegate(bool on) { settings.EnableLexerErrors = on; }));
			checks.Controls.Add(CreateCheck("Parser errors", settings.EnableParserErrors, delegate(bool on) { settings.EnableParserErrors = on; }));
			checks.Controls.Add(CreateCheck("Duplicate errors", settings.EnableDuplicateErrors, delegate(bool on) { settings.EnableDuplicateErrors = on; }));
			checks.Controls.Add(CreateCheck("Trader errors", settings.EnableTraderErrors, delegate(bool on) { settings.EnableTraderErrors = on; }));

			messageList.Dock = DockStyle.Fill;
			messageList.HorizontalScrollbar = true;

			// Docked controls are laid out in reverse order of adding, so the list fills what the
			// others leave.
			Controls.Add(messageList);
			Controls.Add(checks);
			Controls.Add(paths);
			Controls.Add(heading);

			// Switch changes reach Settings at once but are only persisted here, when the window
			// closes.
			FormClosed += delegate { checker.Save(); };
		}

		/// <summary>
		/// Checked is set in the initializer before the handler is attached, so creating the box
		/// never calls setValue; later, each toggle passes the new state to the caller's setter.
		/// </summary>
		private static CheckBox CreateCheck(string text, bool value, Action<bool> setValue)
		{
			CheckBox check = new CheckBox { Text = text, Checked = value, AutoSize = true };
			check.CheckedChanged += delegate { setValue(check.Checked); };
			return check;
		}
	}
}
