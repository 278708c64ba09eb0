/*
 * Exercises the trial, registration, update-check and error-report flows through their WinForms
 * dialogs, with no user at the keyboard. While a flow blocks in a modal loop, a polling timer from
 * Answer closes each dialog in turn. As it closes each one, it records the dialog's text or name
 * and its owner in the shared lists. TryKey and RunTask drive one flow each and read those lists
 * afterwards. Tests that move the install date or the published version put them back in finally
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AzureExplorer.Properties;
using CloudHelper;
using VendorServices;
using Xunit;

namespace AzureExplorer.Tests
{
    public class VendorTests
    {
        /// <summary>
        /// Message texts, or form names for forms without one, in the order the dialogs were
        /// answered.
        /// </summary>
        readonly List<string> seen = new List<string>();
        readonly List<Form> answered = new List<Form>(), owners = new List<Form>();

        // Answers the modal message boxes and RegisterNow forms in the order they open, noting each message text or form name and owner.
        Timer Answer(params DialogResult[] answers)
        {
            // Index of the next answer to give. Once all answers are used, later dialogs stay
            // open.
            int i = 0;
            // Remembers the dialog just answered, because it can still be open on the next tick
            // and must not use up another answer.
            Form last = null;
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                // Takes the last visible modal RegisterNow or message box, which is the innermost
                // dialog when several are stacked.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && (x is RegisterNow || x.GetType().Name == "MessageBoxForm"));
                if (f == null || f == last || i >= answers.Length) return;
                last = f;
                answered.Add(f);
                owners.Add(f.Owner);
                // A message box keeps its text in the private field msgbox_text. A RegisterNow
                // form has no such field, so its Name is recorded, which gives the "RegisterNow"
                // entry checked below.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(text != null ? (string)text.GetValue(f) : f.Name);
                // Setting DialogResult on a modal form closes it and ends its modal loop.
                f.DialogResult = answers[i++];
            };
            t.Start();
            return t;
        }

        List<string> TryKey(string key)
        {
            // PerformClick returns only after the boxes it raised are answered, so the timer can
            // be disposed as soon as the block ends.
            using (var form = new RegisterNow())
            using (Answer(DialogResult.OK))
            {
                form.Show();
                form.Controls.Find("txtKey", true)[0].Text = key;
                ((Button)form.Controls.Find("btnRegister", true)[0]).PerformClick();
            }
            // Returns the shared list itself, so it holds every text recorded in this test
            // instance.
            return seen;
        }

        // Runs a Help menu handler, which shows the topmost progress window; its box must stack in front of it.
        string RunTask(string handler)
        {
            // Clearing first lets Single() confirm that the handler raised exactly one box.
            seen.Clear();
            using (var m = new Main())
            using (Answer(DialogResult.OK))
                typeof(Main).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { null, EventArgs.Empty });
            // The box's owner must be the progress window with TopMost already turned off, or the
            // box could open behind it.
            Assert.True(owners.Last() is frmProcessing p && !p.TopMost);
            return seen.Single();
        }

        static void SetInstallDate(DateTime date)
        {
            // Calls the private static RegisterNow(bool, DateTime) overload, looked up by its
            // parameter types.
            typeof(Registration).GetMethod("RegisterNow", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(bool), typeof(DateTime) }, null)
                .Invoke(null, new object[] { false, date });
            Settings.Default.installedDate = Settings.Default.currentDate = date;
            Settings.Default.Save();
        }

        [Fact]
        public void RegistrationKeyIsRefusedAndTrialStays()
        {
            Assert.Equal(new[] { "The registration key is not valid." }, TryKey("ABCD-EFGH-1234"));
            Assert.False(Registration.IsRegistered());
        }

        [Fact]
        public void EmptyKeyIsRefusedBeforeSending()
        {
            Assert.Equal(new[] { "Please enter the registration key." }, TryKey("  "));
        }

        [Fact]
        public void ExpiredTrialOffersRegistrationAndExitsOnCancel()
        {
            // Sixty-one days back, which the assertions below treat as an expired trial.
            SetInstallDate(DateTime.Today.AddDays(-61));
            try
            {
                // Answers in order: OK on the first expiry box, Cancel on RegisterNow, then Cancel
                // on the second expiry box. The expected texts follow that order.
                using (Answer(DialogResult.OK, DialogResult.Cancel, DialogResult.Cancel))
                    Assert.False((bool)typeof(Program).GetMethod("ValidateRegistration", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
                Assert.Equal(new[] { "Trial version expired!", "RegisterNow", "Trial version expired!" }, seen);
                // A closed RegisterNow left to the finalizer brings the program down, here and from the Help menu.
                using (var m = new Main())
                using (Answer(DialogResult.Cancel))
                    typeof(Main).GetMethod("toolStripMenuItem11_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, new object[] { null, EventArgs.Empty });
                // One RegisterNow comes from startup validation and one from the Help menu, and
                // both must be disposed.
                Assert.True(answered.OfType<RegisterNow>().Count() == 2 && answered.OfType<RegisterNow>().All(r => r.IsDisposed));
            }
            finally
            {
                SetInstallDate(DateTime.Today);
            }
        }

        [Fact]
        public void UpdateCheckReportsUpToDateOrTheNewerVersion()
        {
            Version current = typeof(Program).Assembly.GetName().Version;
            string held = VendorServiceClient.LatestVersion;
            try
            {
                VendorServiceClient.LatestVersion = current.ToString();
                Assert.Equal("Your version " + current + " is up to date.", RunTask("toolStripMenuCheckForUpdate_Click"));
                VendorServiceClient.LatestVersion = (current.Major + 1) + ".2.0.0";
                Assert.Equal("A newer version " + (current.Major + 1) + ".2.0.0 is available.", RunTask("toolStripMenuCheckForUpdate_Click"));
            }
            finally
            {
                VendorServiceClient.LatestVersion = held;
            }
        }

        [Fact]
        public void ErrorReportCarriesTheLogOrSaysNothingToReport()
        {
            // Both paths are relative to the working directory.
            string log = Path.Combine("Log", "Error.Log"), folder = VendorServiceClient.ErrorReportFolder;
            if (File.Exists(log)) File.Delete(log);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Assert.Equal("There is nothing to report.", RunTask("sendErrorReportToolStripMenuItem_Click"));
            Assert.False(Directory.Exists(folder));

            // Records a fault so that Error.Log exists for the sends below.
            ErrorHandler.HandleException(new Exception("vendor test fault"), "VendorTests");
            // A file where the report folder goes makes the send fail; the error is shown instead.
            File.WriteAllText(folder, "");
            Assert.Contains(folder, RunTask("sendErrorReportToolStripMenuItem_Click"));
            File.Delete(folder);
            // Once the blocking file is gone, the send succeeds and leaves one file, a copy of the
            // log.
            Assert.Equal("The error report has been sent. Thank you.", RunTask("sendErrorReportToolStripMenuItem_Click"));
            Assert.Equal(File.ReadAllText(log), File.ReadAllText(Directory.GetFiles(folder).Single()));
        }
    }
}
