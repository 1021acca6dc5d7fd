using System.Windows.Forms;

namespace quadeNex
{
    /// <summary>A dialog that edits a multi-line string.</summary>
    internal sealed class rf : Form
    {
        private readonly TextBox text = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };

        public rf(string value)
        {
            Text = "Edit";
            text.Text = value ?? "";
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(text);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The edited text.</summary>
        public string A()
        {
            return text.Text;
        }
    }
}
