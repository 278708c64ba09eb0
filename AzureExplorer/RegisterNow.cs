/*
 * Collects a registration key from the user, asks the licence service to activate it and, on
 * success, records the product as registered and closes the dialog with OK.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CloudHelper;
using VendorServices;

namespace AzureExplorer
{
    public partial class RegisterNow : Form
    {
        public RegisterNow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty key is refused before the licence service is asked. Only a key the service
        /// accepts registers the product; a refused key leaves the form open for another try.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimming means a key of only spaces counts as empty, and surrounding spaces
                // never reach the service.
                string key = txtKey.Text.Trim();
                if (key.Length == 0)
                {
                    MessageBox.Show("Please enter the registration key.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Focus goes back to the key box so the user can type straight away.
                    txtKey.Focus();
                    return;
                }

                if (VendorServiceClient.ActivateLicense(key))
                {
                    Registration.RegisterNow(true);
                    MessageBox.Show("Thank you for registering.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // When the form is shown with ShowDialog, this closes it and returns OK to the
                    // caller.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("The registration key is not valid.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Frame 0 is this handler, so the log names it; the form stays open after the
                // error.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
