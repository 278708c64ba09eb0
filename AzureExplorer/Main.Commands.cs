/*
 * Handles the main window's commands: search, downloads, encryption and compression toggles,
 * account loading, tray behaviour, switching between blob, queue and table views, and colour
 * themes. Most handlers wrap their work in try/catch and pass any exception to
 * ErrorHandler.HandleException with the current method's name, so a failing command reports the
 * error and does not stop the form. User choices such as encryption, compression, account, cloud
 * type and theme are written to Properties.Settings.Default and saved at once, and LoadLastOptions
 * and ChangeCloudType read them back. lstCloud.Tag holds the current cloud path, which the search
 * and download handlers use to build source paths. The msgResult field is reset to None before
 * each batch of downloads. LoadAccounts fills the three account combo boxes, and the other
 * handlers then select the saved account in them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CloudHelper;
using System.Threading.Tasks;
using System.Diagnostics;

namespace AzureExplorer
{
    public partial class Main : Form
    {
        /// <summary>
        /// Pressing Return starts Search on a thread-pool task and enables Download and Clear
        /// without waiting for it. The try here only covers starting the task, so Search must catch
        /// its own errors, which it does.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    Task.Factory.StartNew(() => Search());
                    btnDownload.Enabled = true;
                    btnClear.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }
        
        /// <summary>
        /// Searches the index held by CloudIndexer for the typed pattern under the current cloud
        /// path. Each hit is then checked against live storage through cloudProvider, and only hits
        /// that still exist are added to lstSearch.
        /// </summary>
        private void Search()
        {
            try
            {
                // Search runs off the UI thread, so every control is read and changed through
                // Invoke. The account name must be set on CloudIndexer before Search is called.
                string searchPattern = "", searchPath = "";
                toolStripCloudBlob.Invoke(new MethodInvoker(delegate { CloudIndexer.AccountName = cmbAccounts.SelectedItem.ToString(); searchPattern = txtSearch.Text; searchPath = lstCloud.Tag.ToString(); })); 
                // Puts lstSearch in panel5 in place of lstCloud. btnClear_Click reverses this only
                // by changing visibility and leaves lstSearch in the panel.
                panel5.Invoke(new MethodInvoker(delegate { panel5.Controls.Add(lstSearch); lstCloud.Visible = false; lstSearch.Visible = true; }));
                lstSearch.Invoke(new MethodInvoker(delegate { lstSearch.Items.Clear(); })); 

                // searchPattern and searchPath are already filled here, because Invoke above waits
                // for its delegate to finish on the UI thread.
                DataView dataView = CloudIndexer.Search(searchPattern, searchPath);
                // With no result the search list stays shown but empty, since it was cleared
                // above.
                if (dataView == null)
                    return;

                foreach (DataRow dr in dataView.Table.Rows)
                {
                    // The parent path comes from trimming the file name's characters and then
                    // backslashes off the end of Path. For example, Path "photos\2020\a.jpg" with
                    // FileName "a.jpg" gives "photos\2020". A Folder row is listed only if that
                    // directory exists.
                    if (dr["Type"].ToString() == "Folder" && cloudProvider.BlobDirectoryExists(dr["FileName"].ToString(), dr["Path"].ToString().TrimEnd(dr["FileName"].ToString().ToCharArray()).TrimEnd("\\".ToCharArray()), ""))
                    {
                        AddItemToCloudList(lstSearch,
                            dr["FileName"].ToString(), dr["Path"].ToString(), dr["LastUpdated"].ToString(), dr["Type"].ToString(), "", "", "");
                    }

                    // This test runs for every row, folders included, and lists the row when a
                    // blob of that name exists under the same parent path.
                    if (cloudProvider.BlobExists(dr["FileName"].ToString(), dr["Path"].ToString().TrimEnd(dr["FileName"].ToString().ToCharArray()).TrimEnd("\\".ToCharArray()), ""))
                    {
                        AddItemToCloudList(lstSearch,
                        dr["FileName"].ToString(), dr["Path"].ToString(), dr["LastUpdated"].ToString(), dr["Type"].ToString(), "", "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// An Id of "-1" is skipped. Any other Id is parsed as an integer upload id. Text that is
        /// not numeric throws a FormatException, which the catch below reports.
        /// </summary>
        private void statusMonitor_OperationCancelled(string Id)
        {
            try
            {
                if (Id != "-1")
                {
                    cloudProvider.CancelBlobUpload(Convert.ToInt32(Id));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Flips the button and the menu item separately, then lets EncryptionChanged bring the
        /// menu item, icon and label into line with the button's new state.
        /// </summary>
        private void btnEncrypt_Click(object sender, EventArgs e)
        {
            try
            {
                btnEncrypt.Checked = !btnEncrypt.Checked;
                toolStripMenuEncryption.Checked = !toolStripMenuEncryption.Checked;

                EncryptionChanged();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Makes the controls follow btnEncrypt.Checked and keeps encryption and compression
        /// exclusive: turning encryption on also turns compression off. Turning encryption off
        /// leaves compression as it is.
        /// </summary>
        private void EncryptionChanged()
        {
            try
            {
                if (btnEncrypt.Checked)
                {
                    toolStripMenuEncryption.Checked = true;
                    btnEncrypt.Image = AzureExplorer.Properties.Resources.Encrypt1;
                    lblEncryptionStatus.Text = "On";
                    if (btnCompress.Checked)
                    {
                        btnCompress.Checked = false;
                        toolStripMenuCompression.Checked = btnCompress.Checked;
                        btnCompress.Image = AzureExplorer.Properties.Resources.compressoff;
                        lblCompressionStatus.Text = "Off";
                    }
                }
                else
                {
                    toolStripMenuEncryption.Checked = false;
                    btnEncrypt.Image = AzureExplorer.Properties.Resources.EncrypOff;
                    lblEncryptionStatus.Text = "Off";
                }

                // Both flags are saved because compression may have been switched off above.
                AzureExplorer.Properties.Settings.Default.Encryption = btnEncrypt.Checked;
                AzureExplorer.Properties.Settings.Default.Compression = btnCompress.Checked;
                AzureExplorer.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// The menu item is copied from the button rather than flipped on its own, so the two
        /// cannot drift apart here.
        /// </summary>
        private void btnCompress_Click(object sender, EventArgs e)
        {
            try
            {
                btnCompress.Checked = !btnCompress.Checked;
                toolStripMenuCompression.Checked = btnCompress.Checked;

                CompressionChanged();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Mirror of EncryptionChanged: turning compression on switches encryption off, and both
        /// flags are saved afterwards.
        /// </summary>
        private void CompressionChanged()
        {
            try
            {
                if (btnCompress.Checked)
                {
                    toolStripMenuCompression.Checked = btnCompress.Checked;
                    btnCompress.Image = AzureExplorer.Properties.Resources.compress1;
                    lblCompressionStatus.Text = "On";

                    if (btnEncrypt.Checked)
                    {
                        btnEncrypt.Checked = false;
                        toolStripMenuEncryption.Checked = btnEncrypt.Checked;
                        btnEncrypt.Image = AzureExplorer.Properties.Resources.EncrypOff;
                        lblEncryptionStatus.Text = "Off";
                    }

                }
                else
                {
                    toolStripMenuCompression.Checked = false;
                    btnCompress.Image = AzureExplorer.Properties.Resources.compressoff;
                    lblCompressionStatus.Text = "Off";
                }

                AzureExplorer.Properties.Settings.Default.Compression = btnCompress.Checked;
                AzureExplorer.Properties.Settings.Default.Encryption = btnEncrypt.Checked;
                AzureExplorer.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Returns to the normal cloud list. The search results stay in lstSearch until the next
        /// Search clears them.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                lstCloud.Visible = true;
                lstSearch.Visible = false;
                btnClear.Enabled = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshExplorer();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Adds four fixed place names to cbDrive. The list is not cleared first.
        /// </summary>
        private void LoadDrives()
        {
            try
            {
                DriveInfo[] drives = DriveInfo.GetDrives();
                cbDrive.Items.Add("Desktop");
                cbDrive.Items.Add("My Documents");
                cbDrive.Items.Add("My Computer");
                cbDrive.Items.Add("Network");

            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Clears the three account combo boxes and refills them from the same GetAccountNames
        /// result, so they list the same names in the same order. Clearing drops any current
        /// selection, so callers must select an account again afterwards.
        /// </summary>
        private void LoadAccounts()
        {
            try
            {
                CloudXMLOperations cloudXMLOperations = new CloudXMLOperations();
                cmbAccounts.Items.Clear();
                cmbAccountsQ.Items.Clear();
                cmbAccountsTable.Items.Clear();
                foreach (CloudXMLEntity cloudXMLEntity in cloudXMLOperations.GetAccountNames())
                {
                    cmbAccounts.Items.Add(cloudXMLEntity.DisplayName);
                    cmbAccountsQ.Items.Add(cloudXMLEntity.DisplayName);
                    cmbAccountsTable.Items.Add(cloudXMLEntity.DisplayName);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Restores the saved account, the encryption, compression and indexing flags, and the
        /// indexing menu item. The two Changed calls then update the icons and labels to match the
        /// restored flags.
        /// </summary>
        private void LoadLastOptions()
        {
            try
            {
                cmbAccounts.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
                btnEncrypt.Checked = AzureExplorer.Properties.Settings.Default.Encryption;
                btnCompress.Checked = AzureExplorer.Properties.Settings.Default.Compression;
                tsMenuIndexing.Checked = AzureExplorer.Properties.Settings.Default.Indexing;
                indexContainsToolStripMenuItem.Checked = tsMenuIndexing.Checked;

                // Both handlers run in this order, so if both saved flags are true, encryption
                // wins: EncryptionChanged runs first and switches compression off. The corrected
                // pair is then saved back.
                EncryptionChanged();
                CompressionChanged();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Re-lists the local explorer at the path it already shows, so new or removed files
        /// appear.
        /// </summary>
        private void RefreshExplorer()
        {
            try
            {
                explorer.ShowPathContents(explorer.currentPath);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Handles cloud-list items dropped onto the local explorer and downloads each one into the
        /// folder at the drop location.
        /// </summary>
        private void explorer_Download_Event(Object sender, DragEventArgs e, string downloadlocation)
        {
            FileAttributes attr;
            try
            {
                // A file path is reduced to its folder. For example, "C:\Temp\a.txt" becomes
                // "C:\Temp", and "C:\Temp\" becomes "C:\Temp" through the trailing-backslash step
                // below.
                attr = File.GetAttributes(downloadlocation);
                if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                {
                    downloadlocation = Path.GetDirectoryName(downloadlocation);
                }
                // The path is normalised to a folder with no trailing backslash, and each name is
                // joined to it with Path.Combine. A path that does not exist throws in GetAttributes
                // and only shows a message.
                downloadlocation = downloadlocation.Substring(downloadlocation.Length - 1, 1) == "\\" ? downloadlocation.Substring(0, downloadlocation.Length - 1) : downloadlocation;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            ListViewItem[] lvi = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem()");
            // None is one of the values for which extended_Message_Box shows its dialog, so no
            // answer from an earlier batch carries into this one.
            msgResult = MsgResult.None;

            foreach (ListViewItem item in lvi)
            {
                // The item's Tag, or an empty string when it has none, is passed as the first
                // argument. For example, with lstCloud.Tag "docs", the item "a.txt" and the folder
                // "C:\Temp", the source is "docs\a.txt" and the target is "C:\Temp\a.txt".
                Download(item.Tag == null ? "" : item.Tag.ToString(), lstCloud.Tag.ToString() + "\\" + item.SubItems[0].Text, Path.Combine(downloadlocation, item.SubItems[0].Text));
            }            
        }

        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            try
            {
                statusMonitor.OperationItemClear();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// The menu check and the status strip are flipped separately, so they stay in step only if
        /// they start in step.
        /// </summary>
        private void mnuStatusBar_Click(object sender, EventArgs e)
        {
            try
            {
                mnuStatusBar.Checked = !mnuStatusBar.Checked;
                statusStrip.Visible = !statusStrip.Visible;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Flips the menu check, the panel and the split container's second panel together.
        /// Collapsing Panel2 gives its space back to the other pane.
        /// </summary>
        private void mnuProgressBar_Click(object sender, EventArgs e)
        {
            try
            {
                mnuProgressBar.Checked = !mnuProgressBar.Checked;
                pnlProgress.Visible = !pnlProgress.Visible;
                splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Sets fixed values rather than flipping, so this brings the three back into step whatever
        /// their state was before.
        /// </summary>
        private void btnCloseProgress_Click(object sender, EventArgs e)
        {
            try
            {
                pnlProgress.Visible = false;
                mnuProgressBar.Checked = false;
                splitContainer2.Panel2Collapsed = true;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void btnCancelAllOperation_Click(object sender, EventArgs e)
        {
            try
            {
                statusMonitor.OperationCancelledAll();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbAccounts.Items.Count == 0)
                {
                    CreateNewAccount();
                }
                else
                {
                    // With accounts present, the selected one is edited. Otherwise a new account
                    // is created. The saved account is the one selected in whichever view is
                    // shown; the blob combo has no selection when the program starts in another.
                    AddBobAccount f = new AddBobAccount(AzureExplorer.Properties.Settings.Default.SelectedAccount);
                    f.ShowDialog();
                    // The accounts are reloaded because the dialog may have changed them. The
                    // saved account is then selected again in all three combo boxes, since
                    // LoadAccounts cleared them.
                    LoadAccounts();
                    cmbAccounts.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
                    cmbAccountsQ.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
                    cmbAccountsTable.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// The first four context-menu items are enabled only by a right-click that lands on a row.
        /// Any other button, or a right-click on empty space, disables them.
        /// </summary>
        private void lstCloud_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // A right-click selects the row under it before the menu opens, as the list does
                    // on Windows; under Mono the list selects it only after this event.
                    ListViewItem hit = lstCloud.HitTest(lstCloud.PointToClient(Control.MousePosition)).Item;
                    if (hit != null && !hit.Selected)
                    {
                        lstCloud.SelectedItems.Clear();
                        hit.Selected = true;
                    }

                    if (lstCloud.SelectedItems.Count > 0)
                    {
                        // Rows can still be selected while the click itself missed every row. In
                        // that case the items stay disabled.
                        if (hit != null)
                        {
                            mnuStrip.Items[0].Enabled = true;
                            mnuStrip.Items[1].Enabled = true;
                            mnuStrip.Items[2].Enabled = true;
                            mnuStrip.Items[3].Enabled = true;
                        }
                        else
                        {
                            mnuStrip.Items[0].Enabled = false;
                            mnuStrip.Items[1].Enabled = false;
                            mnuStrip.Items[2].Enabled = false;
                            mnuStrip.Items[3].Enabled = false;
                        }
                    }
                    else
                    {
                        mnuStrip.Items[0].Enabled = false;
                        mnuStrip.Items[1].Enabled = false;
                        mnuStrip.Items[2].Enabled = false;
                        mnuStrip.Items[3].Enabled = false;
                    }
                }
                else
                {
                    mnuStrip.Items[0].Enabled = false;
                    mnuStrip.Items[1].Enabled = false;
                    mnuStrip.Items[2].Enabled = false;
                    mnuStrip.Items[3].Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Shows the property dialog for the first selected cloud item. If nothing is selected,
        /// SelectedItems[0] throws and the catch reports it.
        /// </summary>
        private void mnuStripProperty_Click(object sender, EventArgs e)
        {
            try
            {
                ObjProperty op = new ObjProperty();
                BlobPropertiesEntity bpe = GetBlobProperty(lstCloud.SelectedItems[0]);
                op.BlobProperty = bpe;
                op.cloudProvider = cloudProvider;
                op._Changed = false;
                op.ShowDialog();
                // The dialog sets _Changed, which was cleared before it opened. Containers are
                // reloaded only when lstCloud.Tag is empty. EnableControls runs after the load
                // task ends, whether it succeeded or threw.
                if (op._Changed && lstCloud.Tag.ToString() == "")
                {
                    Task task = Task.Factory.StartNew(() => LoadContainers());
                    task.ContinueWith((Task t) => EnableControls());
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void Main_Resize(object sender, EventArgs e)
        {
            try
            {
                // Minimising hides the form, leaving only the tray icon. The balloon shows for
                // 3000 ms. The tray's restore sets TopMost while it shows the form, and Mono
                // raises Resize, still minimised, inside Visible = true: that must not hide it.
                if (WindowState == FormWindowState.Minimized && !TopMost)
                {
                    this.Visible = false;
                    notifyIcon.BalloonTipText = Application.ProductName + " has been minimized";
                    notifyIcon.ShowBalloonTip(3000);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// TopMost is held true while the form is made visible and maximised, which Main_Resize
        /// checks so it does not hide the form again. It is cleared afterwards so the window does
        /// not stay above others. The form always comes back maximised, whatever its size was
        /// before.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                TopMost = true;
                this.Visible = true;
                WindowState = FormWindowState.Maximized;
                TopMost = false;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Open does the same restore as a double-click on the tray icon. Exit disposes the form.
        /// Any other item does nothing.
        /// </summary>
        private void cmsNotification_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                if (e.ClickedItem == tsMenuOpen)
                {
                    TopMost = true;
                    this.Visible = true;
                    WindowState = FormWindowState.Maximized;
                    TopMost = false;
                }
                else if (e.ClickedItem == tsMenuExit)
                {
                    this.Dispose();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// The totals are kept only as label text, which is parsed, increased and written back. For
        /// example, "4" with IncrementBy 1 becomes "5". A download also refreshes the local
        /// explorer so the new file shows. Other operation kinds are ignored.
        /// </summary>
        private void statusMonitor_StatusCount(Operation operation, int IncrementBy)
        {
            try
            {
                if (operation == Operation.Upload)
                {
                    lblTotUploads.Text = (Convert.ToInt32(lblTotUploads.Text) + IncrementBy).ToString();
                }
                else if (operation == Operation.Download)
                {
                    lblTotDownloads.Text = (Convert.ToInt32(lblTotDownloads.Text) + IncrementBy).ToString();
                    RefreshExplorer();
                }
                else if (operation == Operation.Deleted)
                {
                    lblTotDeletes.Text = (Convert.ToInt32(lblTotDeletes.Text) + IncrementBy).ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the about dialog modally with the product name.
                About_Box a = new About_Box(Application.ProductName, "http://vendor.example");
                a.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        #region Extended_Message_Box Options
        /// <summary>
        /// Shows the extended message box and maps its answer to MsgResult. The dialog opens only
        /// when the previous answer is None, No or Yes. For YesToAll or NoToAll no dialog is shown,
        /// result stays empty and the method returns None.
        /// </summary>
        private static MsgResult extended_Message_Box(string Message, MsgResult msgResult)
        {
            string result = "";
            if (msgResult == MsgResult.None || msgResult == MsgResult.No || msgResult == MsgResult.Yes)
            {
                Extended_Message_Box extended_message_box = new Extended_Message_Box();
                extended_message_box.Message = Message;
                extended_message_box.ShowDialog();
                result = extended_message_box.MessageResult.ToString();
                extended_message_box.Dispose();
            }
            // The answer is compared as lower-case text. For example, "YesToAll" becomes
            // "yestoall" and maps to YesToAll. Any value that is not one of the four names maps to
            // None.
            if (result.ToLower() == "yes")
            {
                return MsgResult.Yes;
            }
            else if (result.ToLower() == "yestoall")
            {
                return MsgResult.YesToAll;
            }
            else if (result.ToLower() == "no")
            {
                return MsgResult.No;
            }
            else if (result.ToLower() == "notoall")
            {
                return MsgResult.NoToAll;
            }
            return MsgResult.None;
        }
        #endregion
        /// <summary>
        /// Downloads the selected items into the folder the local explorer shows. The items come
        /// from lstSearch when search results are visible, otherwise from lstCloud.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            string downloadLocation = explorer.currentPath;

            try
            {
                // A file path is reduced to its folder and a trailing backslash is removed, as in
                // the drop handler. An empty or invalid path makes GetAttributes throw an
                // ArgumentException, which leads to the "Invalid Download Location" message below.
                FileAttributes attr = File.GetAttributes(downloadLocation);
                if ((attr & FileAttributes.Directory) != FileAttributes.Directory)
                {
                    downloadLocation = Path.GetDirectoryName(downloadLocation);
                }
                downloadLocation = downloadLocation.Substring(downloadLocation.Length - 1, 1) == "\\" ? downloadLocation.Substring(0, downloadLocation.Length - 1) : downloadLocation;

                ListView.SelectedListViewItemCollection lvi = lstCloud.SelectedItems;
                msgResult = MsgResult.None;

                // Search rows carry their own cloud path in the second column, so lstCloud.Tag is
                // not used. Rows whose fourth column reads "folder" in any letter case get the Tag
                // "CloudBlobDirectory" before Download is called.
                if (lstSearch.Visible)
                {
                    lvi = lstSearch.SelectedItems;

                    foreach (ListViewItem item in lvi)
                    {
                        if (item.SubItems[3].Text.ToLower() == "folder")
                        {
                            item.Tag = "CloudBlobDirectory";
                        }
                        Download(item.Tag == null ? "" : item.Tag.ToString(), item.SubItems[1].Text, Path.Combine(downloadLocation, item.SubItems[0].Text));
                        // The explorer is refreshed after each item, not once at the end.
                        RefreshExplorer();
                    }
                }
                else
                {
                    foreach (ListViewItem item in lvi)
                    {
                        Download(item.Tag == null ? "" : item.Tag.ToString(), lstCloud.Tag.ToString() + "\\" + item.SubItems[0].Text, Path.Combine(downloadLocation, item.SubItems[0].Text));
                        RefreshExplorer();
                    }
                }
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Invalid Download Location", Application.ProductName,
                MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
            }
        }

        private void mnuStripRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void mnuStripDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        /// <summary>
        /// A registered copy gets an information message. Otherwise the registration dialog is
        /// shown modally and then disposed.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            if (Registration.IsRegistered())
            {
                MessageBox.Show("You are already registered.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                RegisterNow r = new RegisterNow();
                r.ShowDialog();
                r.Dispose();
            }
        }

        /// <summary>
        /// Puts the account's index folder under CloudIndexer.APP_DATA_PATH as the account name
        /// plus "_Index". For example, account "prod" gives APP_DATA_PATH\prod_Index. The folder is
        /// created if it is missing, and the "indexes" container is then downloaded into it.
        /// </summary>
        private void btnDownloadIndex_Click(object sender, EventArgs e)
        {
            string account = cmbAccounts.SelectedItem.ToString();
            string IndexDir = CloudIndexer.APP_DATA_PATH + "\\" + account + "_Index";

            if (!Directory.Exists(IndexDir))
            {
                Directory.CreateDirectory(IndexDir);
            }

            DirectoryInfo dir = new DirectoryInfo(IndexDir);
            if (dir.Exists)
            {
                DownloadContainerItems("indexes", IndexDir);
            }
        }

        /// <summary>
        /// Keeps the menu item's enabled state the same as the button's, whatever code changes the
        /// button.
        /// </summary>
        private void btnDownloadIndex_EnabledChanged(object sender, EventArgs e)
        {
            downloadIndexToolStripMenuItem.Enabled = btnDownloadIndex.Enabled;
        }

        /// <summary>
        /// Runs the processing dialog with TaskName "Update" as a modal window that stays on top.
        /// An error is both logged and shown to the user.
        /// </summary>
        private void toolStripMenuCheckForUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                frmProcessing frm = new frmProcessing();
                frm.TaskName = "Update";
                frm.TopMost = true;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, (new StackTrace()).GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same dialog with TaskName "Error". This handler has no try/catch.
        /// </summary>
        private void sendErrorReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmProcessing frm = new frmProcessing();
            frm.TaskName = "Error";
            frm.TopMost = true;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// In an unregistered copy this shows a message that the feature is not available in the
        /// trial.
        /// </summary>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            if (!Registration.IsRegistered())
            {
                MessageBox.Show("This feature not available in trial version.", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        private void mnuQueue_Click(object sender, EventArgs e)
        {
            ChangeCloudType("Queue");
        }

        /// <summary>
        /// Switches the window between the "Table" view, the "Queue" view and, for any other value,
        /// the blob view. Each branch shows its own toolstrips, checks its entry in all four menus,
        /// hides the other views' lists, and selects the saved account in that view's combo box.
        /// </summary>
        private void ChangeCloudType(string type)
        {
            if (type == "Table")
            {
                toolStripTable.Visible = true;
                toolStripCloudTable.Visible = true;

                toolStripQueue.Visible = false;
                toolStripCloudQueue.Visible = false;
                toolStripBlob.Visible = false;
                toolStripCloudBlob.Visible = false;

                mnuBlob.Checked = mnuBlob1.Checked = mnuBlob2.Checked = mnuBlob3.Checked = false;
                mnuTable.Checked = mnuTable1.Checked = mnuTable2.Checked = mnuTable3.Checked = true;
                mnuQueue.Checked = mnuQueue1.Checked = mnuQueue2.Checked = mnuQueue3.Checked = false;
                lstQueue.Visible = lstQMsg.Visible = false;
                lstCloud.Visible = explorer.Visible = false;
                pnlQuery.Visible = lstTable.Visible = lstEntity.Visible = true;

                cmbAccountsTable.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
            }
            else if (type == "Queue")
            {
                mnuBlob.Checked = mnuBlob1.Checked = mnuBlob2.Checked = mnuBlob3.Checked = false;
                mnuTable.Checked = mnuTable1.Checked = mnuTable2.Checked = mnuTable3.Checked = false;
                mnuQueue.Checked = mnuQueue1.Checked = mnuQueue2.Checked = mnuQueue3.Checked = true;
                lstQueue.Visible = lstQMsg.Visible = true;
                pnlQuery.Visible = lstTable.Visible = lstEntity.Visible = false;
                lstCloud.Visible = explorer.Visible = false;

                toolStripQueue.Visible = toolStripCloudQueue.Visible = true;
                toolStripBlob.Visible = false;
                toolStripCloudBlob.Visible = false;
                toolStripTable.Visible = false;
                toolStripCloudTable.Visible = false;

                // Set once the lists are shown: Mono runs Invoke on the calling thread for a
                // control without a handle, so LoadQueues would fill them from a worker thread.
                cmbAccountsQ.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
            }
            else
            {
                toolStripQueue.Visible = false;
                toolStripCloudQueue.Visible = false;
                toolStripBlob.Visible = true;
                toolStripCloudBlob.Visible = true;
                toolStripTable.Visible = false;
                toolStripCloudTable.Visible = false;

                mnuBlob.Checked = mnuBlob1.Checked = mnuBlob2.Checked = mnuBlob3.Checked = true;
                // The chained assignment also hides pnlQuery, which only the table view uses.
                pnlQuery.Visible = mnuTable.Checked = mnuTable1.Checked = mnuTable2.Checked = mnuTable3.Checked = false;
                mnuQueue.Checked = mnuQueue1.Checked = mnuQueue2.Checked = mnuQueue3.Checked = false;
                lstQueue.Visible = lstQMsg.Visible = false;
                lstCloud.Visible = explorer.Visible = true;
                lstTable.Visible = lstEntity.Visible = false;
                // Blob options are loaded before the account is selected in cmbAccounts.
                LoadBlobOptions();

                cmbAccounts.SelectedItem = AzureExplorer.Properties.Settings.Default.SelectedAccount;
            }

            // The type is saved exactly as passed, so any value other than "Table" or "Queue" is
            // stored as it is and opens the blob view the next time it is applied here.
            AzureExplorer.Properties.Settings.Default.CloudType = type;
            AzureExplorer.Properties.Settings.Default.Save();
        }

        private void mnuTable_Click(object sender, EventArgs e)
        {
            ChangeCloudType("Table");
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            CreateNewAccount();
        }

        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            ChangeTheme("Magenta");
        }

        /// <summary>
        /// Matches exact, case-sensitive names: "Magenta", "Green", "maroon" and "orange". Any
        /// other name, such as "Def", uses the default images. Each theme sets one header image on
        /// the menu, tool and status strips and a second image on panel2, panel4 and pnlQuery.
        /// </summary>
        private void ChangeTheme(string ThemeName)
        {
            if (ThemeName == "Magenta")
            {
                menuStrip1.BackgroundImage = AzureExplorer.Properties.Resources.mag_head;
                toolStrip1.BackgroundImage = AzureExplorer.Properties.Resources.mag_head;
                statusStrip.BackgroundImage = AzureExplorer.Properties.Resources.mag_head;
                panel2.BackgroundImage = AzureExplorer.Properties.Resources.mag_31;
                panel4.BackgroundImage = AzureExplorer.Properties.Resources.mag_31;
                pnlQuery.BackgroundImage = AzureExplorer.Properties.Resources.mag_31;
            }
            else if (ThemeName == "Green")
            {
                menuStrip1.BackgroundImage = AzureExplorer.Properties.Resources.green_head;
                toolStrip1.BackgroundImage = AzureExplorer.Properties.Resources.green_head;
                statusStrip.BackgroundImage = AzureExplorer.Properties.Resources.green_head;
                panel2.BackgroundImage = AzureExplorer.Properties.Resources.green_31;
                panel4.BackgroundImage = AzureExplorer.Properties.Resources.green_31;
                pnlQuery.BackgroundImage = AzureExplorer.Properties.Resources.green_31;
            }
            else if (ThemeName == "maroon")
            {
                menuStrip1.BackgroundImage = AzureExplorer.Properties.Resources.maroon_head;
                toolStrip1.BackgroundImage = AzureExplorer.Properties.Resources.maroon_head;
                statusStrip.BackgroundImage = AzureExplorer.Properties.Resources.maroon_head;
                panel2.BackgroundImage = AzureExplorer.Properties.Resources.maroon_31;
                panel4.BackgroundImage = AzureExplorer.Properties.Resources.maroon_31;
                pnlQuery.BackgroundImage = AzureExplorer.Properties.Resources.maroon_31;
            }
            else if (ThemeName == "orange")
            {
                menuStrip1.BackgroundImage = AzureExplorer.Properties.Resources.orange_head;
                toolStrip1.BackgroundImage = AzureExplorer.Properties.Resources.orange_head;
                statusStrip.BackgroundImage = AzureExplorer.Properties.Resources.orange_head;
                panel2.BackgroundImage = AzureExplorer.Properties.Resources.orange_31;
                panel4.BackgroundImage = AzureExplorer.Properties.Resources.orange_31;
                pnlQuery.BackgroundImage = AzureExplorer.Properties.Resources.orange_31;
            }
            else
            {
                menuStrip1.BackgroundImage = AzureExplorer.Properties.Resources.head;
                toolStrip1.BackgroundImage = AzureExplorer.Properties.Resources.head;
                statusStrip.BackgroundImage = AzureExplorer.Properties.Resources.head;
                panel2.BackgroundImage = AzureExplorer.Properties.Resources._31;
                panel4.BackgroundImage = AzureExplorer.Properties.Resources._31;
                pnlQuery.BackgroundImage = AzureExplorer.Properties.Resources._31;
            }

            // The name is saved as passed, including names that fell through to the default
            // images.
            AzureExplorer.Properties.Settings.Default.Theme = ThemeName;
            AzureExplorer.Properties.Settings.Default.Save();
        }

        private void maroonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeTheme("maroon");
        }

        private void orangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeTheme("orange");
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            ChangeTheme("Def");
        }

        private void greenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeTheme("Green");
        }

    }
}
