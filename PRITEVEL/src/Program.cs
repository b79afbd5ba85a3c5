/*
 * Starts the Windows Forms application on its main form.
 */
using System;
using System.Windows.Forms;

namespace PRITEVEL
{
    static class Program
    {
        /// <summary>
        /// Set in Main before the form runs; the matrix PronyFunction reads its FreqUp limit.
        /// </summary>
        public static PRITEVEL.frmMain frmmain = null;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
             frmmain = new frmMain();
            Application.Run(frmmain);
        }
    }
}
