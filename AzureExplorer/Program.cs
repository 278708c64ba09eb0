/*
 * Starts the application by showing a splash dialog and then checking the registration or trial
 * state through Registration. It runs the main form only after that check passes, with the product
 * name, version and any trial days left as its title. The main form is built before the check, so
 * a failed check has to dispose it and exit without starting the message loop.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.Windows.Forms;
using CloudHelper;
using Microsoft.Win32;

#endregion

namespace AzureExplorer
{
    /// <summary>
    /// Program Entry
    /// </summary>
    static class Program
    {
        private static Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        private static string header = Application.ProductName + " " + version.Major + "." + version.Minor;
     
        /// <summary>
        /// Main fucntion of the appliction
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Banner b = new Banner();

            Main main = new Main();

            // ShowDialog blocks until the banner closes, so the registration prompts never appear
            // over the splash.
            b.ShowDialog();

            if (!ValidateRegistration())
            {
                // The form built above already shows its tray icon, so it is disposed here rather than
                // left to the finalizer.
                main.Dispose();
                Application.Exit();
                return;
            }
            
            main.Text = header;

            try
            {
                Application.Run(main);
            }
            catch (Exception ex)
            {
                // Any exception escaping the message loop is logged with the current method's
                // name, and the user is asked to restart instead of seeing an unhandled crash.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show("Application Error Occured. \n Please Restart the Application.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns true for a registered copy or a trial with days left. After expiry it keeps
        /// offering the registration dialog and re-checking, and it returns false only when the
        /// user cancels.
        /// </summary>
        private static Boolean ValidateRegistration()
        {
            if (!Registration.IsRegistered())
            {
                while (true)
                {
                    if (Registration.validateRegistration())
                    {
                        double leftDays = Registration.GetLeftDays();
                        // If leftDays is 12, the title gains " [Trial Version - 12 Days
                        // Remaining]". A trial that validates but has zero or fewer days left
                        // falls through to the expired prompt.
                        if (leftDays > 0)
                        {
                            header = header + " [Trial Version - " + leftDays + " Days Remaining]";
                            break;
                        }
                    }

                    DialogResult res = MessageBox.Show("Trial version expired!", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (res != DialogResult.OK)
                        return false;
                    using (RegisterNow r = new RegisterNow()) r.ShowDialog();
                }
            }
            return true;
        }
    }
}
