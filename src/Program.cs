/*
 * Entry point: runs the agenda window on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Plnnr
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new frmAgenda());
        }
    }
}
