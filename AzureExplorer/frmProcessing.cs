using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudHelper;
using VendorServices;

namespace AzureExplorer
{
    public partial class frmProcessing : Form
    {
        private string _TaskName;

        public frmProcessing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// "Update" checks for a newer version; "Error" sends the error log.
        /// </summary>
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        private void frmProcessing_Load(object sender, EventArgs e)
        {
            this.Text = Application.ProductName;
            lblStatus.Text = TaskName == "Update" ? "Checking for updates, please wait..." : "Sending error report, please wait...";
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a pool thread; the text it returns is shown when it completes.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = TaskName == "Update" ? CheckForUpdate() : SendErrorReport();
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The box below is owned by this form; this form stops being topmost first, so the box is
            // never stacked behind it.
            this.TopMost = false;
            if (e.Error != null)
            {
                ErrorHandler.HandleException(e.Error, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(this, e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(this, (string)e.Result, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Close();
        }

        private static string CheckForUpdate()
        {
            Version current = Assembly.GetExecutingAssembly().GetName().Version;
            Version latest = new Version(VendorServiceClient.GetLatestVersion());
            if (latest > current)
            {
                return "A newer version " + latest + " is available.";
            }
            return "Your version " + current + " is up to date.";
        }

        /// <summary>
        /// Sends the log that ErrorHandler writes to Log\Error.Log under the working folder.
        /// </summary>
        private static string SendErrorReport()
        {
            string log = Path.Combine(Directory.GetCurrentDirectory(), "Log", "Error.Log");
            if (!File.Exists(log))
            {
                return "There is nothing to report.";
            }
            VendorServiceClient.SendErrorReport(File.ReadAllText(log));
            return "The error report has been sent. Thank you.";
        }
    }
}
