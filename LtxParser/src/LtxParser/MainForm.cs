using System.Drawing;
using System.Windows.Forms;

namespace LtxParser
{
    /// <summary>
    /// The window: input and output paths, a Check button and the messages of the last check.
    /// </summary>
    internal class MainForm : Form
    {
        public MainForm(ILtxChecker checker)
        {
            var inputTextBox = new TextBox { Dock = DockStyle.Fill };
            var outputTextBox = new TextBox { Dock = DockStyle.Fill };
            var messageList = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            var checkButton = new Button { Text = "Check", AutoSize = true };
            checkButton.Click += (sender, e) =>
            {
                messageList.Items.Clear();
                checker.CheckFile(inputTextBox.Text, outputTextBox.Text, message => messageList.Items.Add(message));
            };

            var paths = new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Dock = DockStyle.Top };
            paths.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            paths.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            paths.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            paths.Controls.Add(new Label { Text = "Input", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            paths.Controls.Add(inputTextBox, 1, 0);
            paths.Controls.Add(checkButton, 2, 0);
            paths.Controls.Add(new Label { Text = "Output", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            paths.Controls.Add(outputTextBox, 1, 1);

            Text = "Ltx Parser";
            ClientSize = new Size(600, 400);
            Padding = new Padding(12);
            // Docked controls are laid out in reverse order of adding, so the list fills what the
            // paths leave.
            Controls.Add(messageList);
            Controls.Add(paths);
        }
    }
}
