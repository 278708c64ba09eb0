using System;
using System.Reflection;
using System.Windows.Forms;

namespace AzureExplorer
{
    public partial class About_Box : Form
    {
        /// <summary>
        /// Shows the product name passed in, the running version and the web address.
        /// </summary>
        public About_Box(string productName, string url)
        {
            InitializeComponent();
            this.Text = "About " + productName;
            lblProduct.Text = productName;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            lblUrl.Text = url;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
