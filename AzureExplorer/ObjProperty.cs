/*
 * Shows one item in a dialog whose mode comes from ObjectType: the properties of a blob or
 * container, a queue message shown read only, or an empty box for typing a new queue message. The
 * caller sets the public fields before showing the form, and Load fills lstProps and txtMessage
 * from them. OK writes to storage in only two cases: a new message, or a container whose access
 * level was changed in cmbAccess. In both cases it sets _Changed for the caller. Errors in either
 * handler go to ErrorHandler under the handler's own method name.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CloudHelper;
using CloudHelper.Azure;
using Microsoft.WindowsAzure.StorageClient;

namespace AzureExplorer
{
    /// <summary>
    /// Without an ObjectType it shows BlobProperty; "New_Message" adds a message to _QueueName;
    /// "Message" shows _lstItem, a row of the message list, read only.
    /// </summary>
    public partial class ObjProperty : Form
    {
        /// <summary>
        /// Any value other than "New_Message" or "Message", null included, selects the blob view,
        /// which then needs BlobProperty and cloudProvider set.
        /// </summary>
        public string ObjectType, _QueueName;
        /// <summary>
        /// Read only in "New_Message" mode, together with _QueueName.
        /// </summary>
        public AzureQueue queueProvider;
        /// <summary>
        /// Set when the storage was changed, so the caller reloads its list.
        /// </summary>
        public bool _Changed;
        /// <summary>
        /// Only read in "Message" mode, where Tag must be non-null and the row needs at least five
        /// columns, because index 4 is read.
        /// </summary>
        public ListViewItem _lstItem;
        public BlobPropertiesEntity BlobProperty;
        public CloudProvider cloudProvider;

        /// <summary>
        /// In the order of cmbAccess's items, which are named as LoadContainers names them.
        /// </summary>
        private static readonly BlobContainerPublicAccessType[] AccessTypes = { BlobContainerPublicAccessType.Off, BlobContainerPublicAccessType.Container, BlobContainerPublicAccessType.Blob };

        public ObjProperty()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends a two-column row, name then value, so rows show in call order.
        /// </summary>
        private void AddProperty(string name, string value)
        {
            lstProps.Items.Add(new ListViewItem(new string[] { name, value }));
        }

        private void ObjProperty_Load(object sender, EventArgs e)
        {
            try
            {
                if (ObjectType == "New_Message")
                {
                    this.Text = "New Message - " + _QueueName;
                    lstProps.Visible = false;
                }
                else if (ObjectType == "Message")
                {
                    // The sub-items are laid out as LoadMessages adds them; Tag holds the full text.
                    this.Text = "Message";
                    txtMessage.ReadOnly = true;
                    // A null Tag throws here, and the catch below reports it, leaving the form
                    // half filled.
                    txtMessage.Text = _lstItem.Tag.ToString();
                    AddProperty("Id", _lstItem.Text);
                    AddProperty("Inserted", _lstItem.SubItems[2].Text);
                    AddProperty("Expires", _lstItem.SubItems[3].Text);
                    AddProperty("Dequeue Count", _lstItem.SubItems[4].Text);
                    // Without Cancel, OK is the only way out, and in this mode it just closes.
                    btnCancel.Visible = false;
                }
                else
                {
                    this.Text = BlobProperty.BlobName + " Properties";
                    txtMessage.Visible = false;
                    // The text box is hidden, so the property list takes the whole client area.
                    lstProps.Dock = DockStyle.Fill;
                    AddProperty("Name", BlobProperty.BlobName);
                    AddProperty("Type", BlobProperty.BlobType);
                    AddProperty("Size", BlobProperty.BlobSize);
                    AddProperty("Modified", BlobProperty.DateModified);
                    AddProperty("URL", BlobProperty.WebURL);
                    if (BlobProperty.BlobType == "Container")
                    {
                        pnlAccess.Visible = true;
                        // Selects the item equal to the current setting; btnOK_Click compares
                        // against this same item to detect a change.
                        cmbAccess.SelectedItem = BlobProperty.SecuritySettings;
                    }
                    else if (BlobProperty.BlobType == "CloudBlockBlob" || BlobProperty.BlobType == "CloudBlob")
                    {
                        // Fetches the blob's metadata from storage on the UI thread; each flag
                        // reads "yes", or "no" when absent.
                        CloudEntity cloudEntity = cloudProvider.GetExtendedProperties(new CloudEntity(BlobProperty.WebURL, BlobProperty.BlobType));
                        AddProperty("Encrypted", cloudEntity.Encrypted);
                        AddProperty("Compressed", cloudEntity.Compress);
                        AddProperty("Indexed", cloudEntity.Indexed);
                    }
                }
            }
            catch (Exception ex)
            {
                // Frame 0 is this method, so the name logged is ObjProperty_Load.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (ObjectType == "New_Message")
                {
                    queueProvider.NewMessage(_QueueName, txtMessage.Text);
                    _Changed = true;
                }
                else if (ObjectType != "Message" && BlobProperty.BlobType == "Container" && cmbAccess.SelectedIndex != cmbAccess.Items.IndexOf(BlobProperty.SecuritySettings))
                {
                    // Only a changed selection gets here. For example, if the current setting sits
                    // at index 0 and the user picks index 2, AccessTypes[2], Blob, is sent.
                    _Changed = cloudProvider.ChangeContainerProp(BlobProperty.BlobName, AccessTypes[cmbAccess.SelectedIndex]);
                    // _Changed stays false on failure, so the caller does not reload.
                    if (!_Changed)
                        MessageBox.Show("The access level could not be changed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Reached in every mode that does not throw, including "Message" and an unchanged
                // container; after an exception the form stays open.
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
