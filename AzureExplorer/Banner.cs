using System;
using System.Reflection;
using System.Windows.Forms;

namespace AzureExplorer
{
    /// <summary>
    /// Start-up splash. It closes itself when the timer fires or on a click, so the start never
    /// waits on the user.
    /// </summary>
    public partial class Banner : Form
    {
        public Banner()
        {
            InitializeComponent();
        }

        private void Banner_Load(object sender, EventArgs e)
        {
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            tmrClose.Start();
        }

        private void Banner_Close(object sender, EventArgs e)
        {
            tmrClose.Stop();
            this.Close();
        }
    }
}
