/*
 * Stores a form's normal bounds and window state in the current user's registry and restores them.
 * SizeLoad reads back the five DWORD values that SizeSave writes, under the same names, and casts
 * each one to int.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace Plnnr
{
    /// <summary>
    /// Keeps a form's location, size and window state under HKEY_CURRENT_USER\Software\Plnnr\ and
    /// the form's Name. Before anything is saved, the form keeps the designer's size.
    /// </summary>
    public class clWnd
    {
        private const string Key = @"Software\Plnnr\";

        public void SizeLoad(Form form)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Key + form.Name))
            {
                if (key == null) return;
                // StartPosition must be Manual before Bounds is set; otherwise the form's own
                // start position would move it when it is shown.
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = new Rectangle((int) key.GetValue("Left"), (int) key.GetValue("Top"),
                    (int) key.GetValue("Width"), (int) key.GetValue("Height"));
                // WindowState is set after Bounds, so a form saved maximized still restores to its
                // saved normal bounds.
                form.WindowState = (FormWindowState) (int) key.GetValue("WindowState");
            }
        }

        public void SizeSave(Form form)
        {
            // A maximized or minimized form's Bounds are not its normal size, but RestoreBounds
            // are. Saving RestoreBounds keeps the normal place, and WindowState is stored
            // separately.
            var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            using (var key = Registry.CurrentUser.CreateSubKey(Key + form.Name))
            {
                key.SetValue("Left", bounds.Left);
                key.SetValue("Top", bounds.Top);
                key.SetValue("Width", bounds.Width);
                key.SetValue("Height", bounds.Height);
                key.SetValue("WindowState", (int) form.WindowState);
            }
        }
    }
}
