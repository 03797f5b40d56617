/*
 * Builds a prompt dialog in code and shows it modally. The caller's string goes into the text box
 * and comes back through ref only when the user confirms.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Plnnr
{
    public static class clBox
    {
        /// <summary>
        /// A small modal dialog with the prompt and a text box holding value. On OK value takes the
        /// text.
        /// </summary>
        public static DialogResult InputBox(string title, string prompt, ref string value)
        {
            // The using block disposes the form and its controls once ShowDialog returns, so
            // textBox.Text must be read inside it.
            using (var form = new Form())
            {
                var label = new Label {Text = prompt, AutoSize = true, Location = new Point(9, 12)};
                var textBox = new TextBox {Text = value, Location = new Point(12, 32), Width = 270};
                // A button with a DialogResult closes the modal form with that result when
                // clicked, so neither button needs a Click handler.
                var ok = new Button {Text = "OK", DialogResult = DialogResult.OK, Location = new Point(126, 62)};
                var cancel = new Button {Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(207, 62)};
                form.Text = title;
                form.ClientSize = new Size(294, 97);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // Enter presses OK and Esc presses Annulla.
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Controls.AddRange(new Control[] {label, textBox, ok, cancel});
                var result = form.ShowDialog();
                // On Annulla, Esc or the title bar's close, value keeps what the caller passed in.
                if (result == DialogResult.OK) value = textBox.Text;
                return result;
            }
        }
    }
}
