/*
 * Adds or edits one stored storage account. In edit mode, Load fills the fields from the stored
 * entry with the old display name. Save checks the input, deletes that old entry, inserts a new
 * one built from the trimmed fields, makes it the selected account in the settings, and only then
 * clears Canceled and closes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CloudHelper;

namespace AzureExplorer
{
    public partial class AddBobAccount : Form
    {
        /// <summary>
        /// Stays true unless the account is saved, so Cancel and closing the window both count as
        /// cancelled.
        /// </summary>
        public bool Canceled = true;
        private string _OldDisplayName;

        public AddBobAccount()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edits the saved account with this display name; saving replaces its entry.
        /// </summary>
        public AddBobAccount(string displayName)
        {
            InitializeComponent();
            _OldDisplayName = displayName;
        }

        private void AddBobAccount_Load(object sender, EventArgs e)
        {
            try
            {
                // With no old name (add mode), or when no stored entry matches, the fields stay
                // blank.
                if (_OldDisplayName == null)
                    return;
                CloudXMLEntity cxe = new CloudXMLOperations().getAccountInfoFromXML(_OldDisplayName);
                if (cxe == null)
                    return;
                txtDisplayName.Text = cxe.DisplayName;
                txtAccountName.Text = cxe.AccountName;
                txtAccountKey.Text = cxe.AccountKey;
                // SSL and Dev are stored as the strings Save writes with bool.ToString, so they
                // parse back here; a null string gives false.
                chkSSL.Checked = Convert.ToBoolean(cxe.SSL);
                chkDev.Checked = Convert.ToBoolean(cxe.Dev);
            }
            catch (Exception ex)
            {
                // A load error goes to the handler under this method's name, taken from frame 0,
                // and the form still opens.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Names are saved trimmed, as GetAccountNames lists them; blank ones are refused because
        /// GetAccountNames would skip them.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string displayName = txtDisplayName.Text.Trim();
                if (displayName == "" || txtAccountName.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the display name and the account name.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                CloudXMLOperations cloudXML = new CloudXMLOperations();
                // Deleting before inserting means a renamed account leaves no entry under its old
                // name, and an unchanged name is simply replaced.
                if (_OldDisplayName != null)
                    cloudXML.DeleteAccount(_OldDisplayName);
                CloudXMLEntity cxe = new CloudXMLEntity();
                cxe.DisplayName = displayName;
                cxe.ProviderName = "Azure";
                cxe.AccountName = txtAccountName.Text.Trim();
                cxe.AccountKey = txtAccountKey.Text.Trim();
                cxe.SSL = chkSSL.Checked.ToString();
                cxe.Dev = chkDev.Checked.ToString();
                cloudXML.InsertAccountInfo(cxe);

                Properties.Settings.Default.SelectedAccount = displayName;
                Properties.Settings.Default.Save();
                // This is reached only after the insert and the settings save succeed, so any
                // exception above leaves Canceled true.
                Canceled = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
