/*
 * Queue and table tabs of the main form: picking an account in a tab's combo builds a CloudAccount
 * from the stored account record, initializes queueProvider or tableProvider with it, saves the
 * choice and starts a background task that loads the queues or tables. The loaders call the
 * provider off the UI thread and hand every control change back through Invoke. A selected queue's
 * messages load the same way, and message, queue and table edits each end by reloading the
 * affected list. The form-level item field is reused as a scratch row by the loaders, and each
 * handler logs failures through ErrorHandler with its own method name.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AzureExplorer.Properties;
using CloudHelper;
using CloudHelper.Azure;
using Microsoft.WindowsAzure.StorageClient;

namespace AzureExplorer
{
    public partial class Main : Form
    {

        /// <summary>
        /// Switches the form's look to the theme named Texture1 through ChangeTheme.
        /// </summary>
        private void textureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeTheme("Texture1");
        }

        private void mnuBlob_Click(object sender, EventArgs e)
        {
            ChangeCloudType("Blob");
        }

        /// <summary>
        /// Rebuilds the queue provider for the newly chosen account. Any exception rethrown by
        /// InitializeCloudQueueProvider ends here and goes to ErrorHandler.
        /// </summary>
        private void cmbAccountsQ_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InitializeCloudQueueProvider();
            }
            catch (Exception ex)
            {
                // new StackTrace().GetFrame(0).GetMethod().Name resolves to the name of the method
                // that is running, so the log names the handler where the failure happened.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }
        /// <summary>
        /// Adds a placeholder row named messagequeue and opens it for renaming. The queue itself is
        /// created only in lstQueue_AfterLabelEdit, once the user commits a name.
        /// </summary>
        private void btnQNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays disabled until lstQueue_AfterLabelEdit re-enables it in its finally block,
                // so a second new row can't be added while one is still being edited.
                btnNewQ.Enabled = false;
                lstQueue.LabelEdit = true;
                item = new ListViewItem("messagequeue", 0);
                // The empty second column marks the row as not yet created;
                // lstQueue_SelectedIndexChanged relies on that to skip loading messages for it.
                item.SubItems.Add("");
                lstQueue.Items.Add(item);
                // The new row was just appended, so it is the last item, which is the one the
                // label-edit handler removes on cancel or failure.
                lstQueue.Items[lstQueue.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Decides what happens to the row started by btnQNew_Click: a cancelled edit removes it, a
        /// locally rejected name reopens the edit, and any other name goes to CreateQueue.
        /// </summary>
        private void lstQueue_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                
                // Only spaces, underscores and empty names are rejected here. Other bad names,
                // such as upper-case ones, reach the service and fail inside CreateQueue.
                if (e.Label == null || e.Label.Contains(" ") || e.Label == "" || e.Label.Contains("_"))
                {
                    // ListView reports a null Label when the edit is cancelled or the text is left
                    // unchanged, so accepting the default name messagequeue also takes this path
                    // and drops the row.
                    if (e.Label == null)
                    {
                        e.CancelEdit = true;
                        lstQueue.LabelEdit = false;
                        lstQueue.Items[lstQueue.Items.Count - 1].Remove();
                        lblCurrentTask.Text = "Operation cancelled...";
                    }
                    else
                    {
                        // CancelEdit alone would keep the bad text and end editing. Calling
                        // BeginEdit again makes the user retry on the same row, and LabelEdit
                        // stays on for that.
                        e.CancelEdit = true;
                        lstQueue.Items[e.Item].BeginEdit();
                        lblCurrentTask.Text = "Invalid Queue Name ....";
                    }
                }
                else
                {
                    // CreateQueue returns false when the provider reports failure or throws, and
                    // it has already shown its own message, so this branch only removes the
                    // uncommitted last row.
                    if (!CreateQueue(e.Label))
                    {
                        e.CancelEdit = true;
                        lstQueue.Items[lstQueue.Items.Count - 1].Remove();
                        lstQueue.LabelEdit = false;
                    }
                    else
                    {
                        lstQueue.LabelEdit = false;
                        // RefreshQueue reloads the whole list from the service, so the new row
                        // then gets its URI column and is no longer treated as uncommitted.
                        ChangeStatus(true, e.Label + " queue created successfully.", false);
                        RefreshQueue();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here still reload the queue list, so any leftover placeholder row is
                // replaced by what the service actually holds.
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                ChangeStatus(true, "Creation of " + e.Label + " queue failed.", false);
                RefreshQueue();
            }
            finally
            {
                // Runs on every path, including the early cancel and the reopened edit, so the
                // new-queue button is always usable again after an edit ends.
                btnNewQ.Enabled = true;
            }
          
        }

        private void btnQDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // DeleteQueue asks for confirmation itself, so this handler only adds error
                // logging around it.
                DeleteQueue();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }         
        }
        
        /// <summary>
        /// Loads the messages of the clicked queue on a background task.
        /// </summary>
        private void lstQueue_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the selection also raises this event while nothing is selected, so that
                // pass is ignored.
                if(lstQueue.SelectedIndices.Count < 1)
                {
                    return;
                }
                // The URI column is empty only for a row added by btnQNew_Click that has no queue
                // behind it yet.
                if (lstQueue.SelectedItems[0].SubItems[1].Text == "")
                {
                    // Request for queue item creation
                    return;
                }
                // The name is read here on the UI thread because LoadMessages runs on a worker
                // thread and must not read lstQueue directly outside its Invoke calls.
                string QueueName = lstQueue.Items[lstQueue.SelectedIndices[0]].Text;
                // The continuation runs only if the task faults, on the synchronization context
                // captured on this UI thread, and its body is empty.
                Task.Factory.StartNew(() => LoadMessages(QueueName)).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }
        #region '  Queue Section  '
        #region '  Queue Setup  '
        /// <summary>
        /// Must run on the UI thread, since it reads the combo and captures that thread's
        /// synchronization context for the load task.
        /// </summary>
        private void InitializeCloudQueueProvider()
        {
            // With no account chosen, both lists are cleared and the provider is left untouched.
            if (cmbAccountsQ.SelectedItem == null)
            {
                lstQueue.Items.Clear();
                lstQMsg.Items.Clear();
                return;
            }

            CloudAccount cloudAccount;
            var xmlOps = new CloudXMLOperations();
            // The account record is looked up by the text shown in the combo, so the display
            // string has to match the stored account name.
            CloudXMLEntity tmpAccEntity = xmlOps.getAccountInfoFromXML(cmbAccountsQ.SelectedItem.ToString());
            try
            {

                if (tmpAccEntity != null)
                {
                    var AccountName = tmpAccEntity.AccountName;
                    var AccountKey = tmpAccEntity.AccountKey;
                    // Convert.ToBoolean accepts True or False in any letter case and turns null
                    // into false. Any other text throws a FormatException, which reaches the
                    // selection handler.
                    var useSSL = Convert.ToBoolean(tmpAccEntity.SSL);
                    var useDev = Convert.ToBoolean(tmpAccEntity.Dev);
                    cloudAccount = new CloudAccount(AccountName, AccountKey, useSSL, useDev);
                    // If no record matches, this step is skipped and the provider keeps its
                    // earlier state, yet the selection is still saved and the queues are still
                    // loaded below.
                    queueProvider.InitializeProvider(cloudAccount);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack so cmbAccountsQ_SelectedIndexChanged logs the
                // failure.
                throw;
            }

            // The table tab writes the same SelectedAccount setting, so whichever tab changed its
            // account last decides what is saved.
            Settings.Default.SelectedAccount = cmbAccountsQ.SelectedItem.ToString();
            Settings.Default.Save();

            Task.Factory.StartNew(() => LoadQueues()).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion
        #region '  Queue Management  '

        /// <summary>
        /// Returns the provider's result. Any exception at all is shown as the queue naming rules
        /// and becomes false, so a network failure shows that same text.
        /// </summary>
        private bool CreateQueue(string QName)
        {
            try
            {
                return queueProvider.CreateQueue(QName);
            }
            catch (Exception)
            {
                MessageBox.Show("Queue names must be 3-63 characters in length and may contain lower-case alphanumeric characters and dashes. Dashes must be preceded and followed by an alphanumeric character.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
                
            }
        }

        /// <summary>
        /// Runs on a worker thread in three Invoke steps: clear the lists and show a placeholder,
        /// fetch the queues from the provider off the UI thread, then add one row per queue.
        /// </summary>
        private void LoadQueues()
        {
            // The same placeholder object is removed in the finally block, which is why it is
            // created outside the try.
            var iQItem = new ListViewItem("Retrieving data...", 1);
            try
            {
                MethodInvoker inv = delegate
                {
                    // Disabling delete, refresh and new stops another load or edit from starting
                    // on top of this one; the finally block turns them back on.
                    btnDeleteQ.Enabled = btnRefreshQ.Enabled = btnNewQ.Enabled = false;
                    lstQMsg.Items.Clear();
                    lstQueue.Items.Clear();
                    lstQueue.Items.Add(iQItem);
                    lstQueue.Update();
                    lstQueue.Refresh();
                    // The sleep runs inside the invoked delegate, so the UI thread is held for one
                    // second with the placeholder painted.
                    Thread.Sleep(1000);
                    // As in LoadContainers, the list is not frozen with BeginUpdate while rows
                    // arrive one Invoke at a time: under Mono, a mouse move over rows added to a
                    // frozen list hit-tests past its last layout and ends the program.
                };
                lstQueue.Invoke(inv);
                // This call runs on the worker thread, so the form stays responsive while the
                // service answers.
                var cloudQueues = queueProvider.LoadQueues();
                MethodInvoker inv1 = delegate
                {
                    // Each queue becomes a row with image index 2 and its URI in the second
                    // column, and that URI marks the row as a real queue for
                    // lstQueue_SelectedIndexChanged.
                    foreach (CloudQueue cQ in cloudQueues)
                    {
                        item = new ListViewItem(cQ.Name, 2);
                        item.SubItems.Add(cQ.Attributes.Uri.ToString());
                        lstQueue.Items.Add(item);
                    }
                };
                lstQueue.Invoke(inv1);
            } catch (System.Net.WebException wex)
            {
                // Web errors are only shown to the user. All other exceptions are also logged
                // below.
                MessageBox.Show(wex.Message, Application.ProductName);
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleException(exc, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(exc.Message, Application.ProductName);
            }
            finally
            {
                // The placeholder is removed, EndUpdate is called and the queue buttons are
                // re-enabled on every path, including failure.
                MethodInvoker inv2 = delegate
                {
                    // Because this sits in the finally block, a failed fetch still leaves an
                    // empty, usable list instead of a stuck placeholder.
                    lstQueue.Items.Remove(iQItem);
                    lstQueue.EndUpdate();
                    lstQueue.Update();
                    lstQueue.Refresh();
                    btnDeleteQ.Enabled = btnRefreshQ.Enabled = btnNewQ.Enabled = true;
                }; lstQueue.Invoke(inv2);
            }
        }
        /// <summary>
        /// Starts LoadQueues on a background task. It has to be called on the UI thread, because
        /// the continuation's scheduler comes from the current synchronization context.
        /// </summary>
        private void RefreshQueue()
        {
            try
            {
                // The continuation runs GC.Collect only when the load task faults.
                Task.Factory.StartNew(() => LoadQueues()).ContinueWith(t => GC.Collect(), CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());;
      
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Deletes every selected queue one after another on the UI thread, then reloads the list
        /// once.
        /// </summary>
        private void DeleteQueue()
        {
            if (lstQueue.SelectedItems.Count == 0)
            {
                MessageBox.Show("Please Select at least one Queue to delete.", Application.ProductName);
                return;
            }
            // Only Yes deletes; No or closing the box leaves everything as it was.
            if (MessageBox.Show("Are you sure want to delete selected queues?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // An exception from the provider stops the loop, so the rest of the selection
                // isn't deleted and no refresh runs; the error goes to btnQDelete_Click.
                foreach (ListViewItem item in lstQueue.SelectedItems)
                {
                    queueProvider.DeleteQueue(item.Text);
                }
                RefreshQueue();
            }
        }
      

        #endregion
        #region '  Event Capturing and Data Managment  '

        private void btnQRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshQueue();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }
        #endregion
        #endregion
        #region '  Message Secition  '
        /// <summary>
        /// Activating a message row opens it read-only through ViewMessage.
        /// </summary>
        private void lstQMsg_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                // Throws when nothing is selected; the catch below logs that.
                ListViewItem sItem = lstQMsg.SelectedItems[0];
                this.ViewMessage(sItem);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Opens the new-message dialog for the first selected queue.
        /// </summary>
        private void btnNewMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQueue.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select Queue to add Message.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Only the first selected queue is used when several are selected.
                this.CreateMessage(lstQueue.SelectedItems[0].Text);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Removes one message from the selected queue after confirmation, running the service call
        /// on a worker thread.
        /// </summary>
        private void btnDeleteMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQueue.SelectedItems.Count > 0)
                {
                    {
                        // An empty message list means nothing to delete. The OK or Cancel answer
                        // makes no difference, since both return.
                        if (lstQMsg.Items.Count == 0)
                        {
                            MessageBox.Show("There is no message to remove from Queue.", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                            return;
                        }
                        // The queue name is read on the UI thread before the task starts, because
                        // DeleteMessage runs on a worker thread.
                        string queueName = lstQueue.SelectedItems[0].Text;
                        if (MessageBox.Show("Top most message will be deleted. \r\n Do you want to continue?", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            // The provider's DeleteMessage decides which message goes; this code
                            // only checks that the visible list isn't empty.
                            Task.Factory.StartNew(() => DeleteMessage(queueName));
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select Queue to Pop Message", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void btnRefreshMsg_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshMessages();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Sends a file's text as a new message to the selected queue; the size check and the
        /// upload happen in UploadMessageFile.
        /// </summary>
        private void btnUploadMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQueue.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select Queue to download.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.UploadMessageFile();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Saves the full text of the selected message to a file.
        /// </summary>
        private void btnDownloadMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQMsg.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select Message to download.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Tag holds the whole message body set by LoadMessages; the visible column holds
                // only a 25-character preview.
                string mContent = lstQMsg.SelectedItems[0].Tag.ToString();
                this.DownloadMessage(mContent);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Shows the first selected message in the properties dialog, or asks the user to select
        /// one.
        /// </summary>
        private void btnViewMessage_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQMsg.SelectedItems.Count > 0)
                {
                    this.ViewMessage(lstQMsg.SelectedItems[0]);
                }
                else
                {
                    MessageBox.Show("Please Select Message to show.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Clears every message in the selected queue after confirmation; it is guarded like the
        /// single-delete button.
        /// </summary>
        private void btnDeleteAllMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstQueue.SelectedItems.Count > 0)
                {
                    {
                        if (lstQMsg.Items.Count == 0)
                        {
                            MessageBox.Show("There is no messages to remove from Queue.", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                            return;
                        }
                        // Read on the UI thread before the worker task starts, the same way as in
                        // btnDeleteMsg_Click.
                        string queueName = lstQueue.SelectedItems[0].Text;
                        if (MessageBox.Show("All messages will be deleted from queue. \r\n Do you want to continue?", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            // DeleteAllMessage runs on this task and shows its own errors.
                            Task.Factory.StartNew(() => DeleteAllMessage(queueName));
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select Queue to Pop Message", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }
        #region '  Event related Message Processing  '
        /// <summary>
        /// Opens the ObjProperty dialog in New_Message mode with the target queue and the shared
        /// provider, so the dialog itself sends the message.
        /// </summary>
        private void CreateMessage(string QueueName)
        {
            try
            {
                var frm = new ObjProperty { ObjectType = "New_Message", _QueueName = QueueName, queueProvider = queueProvider };
                frm.ShowDialog();
                // ShowDialog blocks until the dialog closes; the list is reloaded only when the
                // dialog reports a change.
                if (frm._Changed)
                {
                    RefreshMessages();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Opens ObjProperty in Message mode with the list row itself, so the dialog reads the
        /// message from that row's columns and Tag.
        /// </summary>
        private void ViewMessage(ListViewItem SelectedItem)
        {
            try
            {
                var frm = new ObjProperty { ObjectType = "Message", _lstItem = SelectedItem };
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName);
               
            }
        }

        /// <summary>
        /// Reloads the messages of the first selected queue on a background task and does nothing
        /// when no queue is selected.
        /// </summary>
        private void RefreshMessages()
        {
            try
            {
                if (lstQueue.SelectedItems.Count > 0)
                {
                    string queueName = lstQueue.SelectedItems[0].Text;
                    // Like the queue list, the continuation runs only on a fault, on the UI
                    // context, and does nothing.
                    Task.Factory.StartNew(() => LoadMessages(queueName)).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
                }
                
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It fetches the messages first, then fills lstQMsg in three
        /// Invoke steps that apply only while QueueName is still the selected queue.
        /// </summary>
        private void LoadMessages(string QueueName)
        {
            try
            {
                // A null or empty name returns before any service call or UI change.
                if (QueueName == null || QueueName == "")
                {
                    return;
                }
                // The whole fetch happens before the list is touched, so a slow service leaves the
                // old messages on screen until it answers.
                var Messages = queueProvider.LoadMessages(QueueName);
                var iMItem = new ListViewItem("Retrieving data...", 1);
                // A load for a queue that is no longer selected leaves the list to the load of the
                // queue that is.
                Func<bool> selected = () => lstQueue.SelectedItems.Count > 0 && lstQueue.SelectedItems[0].Text == QueueName;
                // current records whether the first step took over the list. The later steps check
                // it so they only finish work this call began.
                bool current = false;
                MethodInvoker inv = delegate
                {
                    // Example: queue A is selected, then queue B; if A's fetch returns after that,
                    // selected() is false, current stays false, and all three steps leave B's list
                    // and buttons alone.
                    if (!selected())
                        return;
                    current = true;
                    this.btnNewMsg.Enabled = this.btnDeleteMsg.Enabled = this.btnRefreshMsg.Enabled = this.btnUploadMsg.Enabled = this.btnDownloadMsg.Enabled = this.btnViewMessage.Enabled = this.btnDeleteAllMsg.Enabled = false;
                    this.toolStripCloudQueue.Refresh();
                    lstQMsg.Items.Clear();
                    lstQMsg.Items.Add(iMItem);
                    lstQMsg.Update();
                    lstQMsg.Refresh();
                    Thread.Sleep(1000);
                };
                lstQMsg.Invoke(inv);
                MethodInvoker inv1 = delegate
                {
                    // The selection is checked again because the user can change it during the
                    // one-second sleep or between the Invoke calls.
                    if (!current || !selected())
                        return;
                    foreach (CloudQueueMessage q in Messages)
                    {
                        item = new ListViewItem(q.Id, 3);
                        // The full body is kept in Tag for the download and view actions.
                        item.Tag = q.AsString;
                        // Keeps at most 25 characters and always adds "...": a 40-character
                        // message shows its first 25, and a 10-character one shows all 10 followed
                        // by "...".
                        item.SubItems.Add(q.AsString.Substring(0, q.AsString.Length > 25 ? 25 : q.AsString.Length) + "...");
                        // Value requires the insertion and expiration times to be set on each
                        // message returned by the provider.
                        item.SubItems.Add(q.InsertionTime.Value.ToString());
                        item.SubItems.Add(q.ExpirationTime.Value.ToString());
                        item.SubItems.Add(q.DequeueCount.ToString());
                        lstQMsg.Items.Add(item);
                    }
                };
                lstQMsg.Invoke(inv1);
                MethodInvoker inv2 = delegate
                {
                    // Skipped when the first step bailed out, so buttons disabled by another load
                    // are not turned back on early.
                    if (!current)
                        return;
                    lstQMsg.Items.Remove(iMItem);
                    lstQMsg.EndUpdate();
                    lstQMsg.Update();
                    lstQMsg.Refresh();
                    this.btnNewMsg.Enabled = this.btnDeleteMsg.Enabled = this.btnRefreshMsg.Enabled = this.btnUploadMsg.Enabled = this.btnDownloadMsg.Enabled = this.btnViewMessage.Enabled = this.btnDeleteAllMsg.Enabled = true;
                }; lstQMsg.Invoke(inv2);
               
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// Checks the chosen file's size, then sends its text as a message to the selected queue
        /// and reloads the message list.
        /// </summary>
        private void UploadMessageFile()
        {
            try
            {
                if (oFDialog.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fileInfo = new FileInfo(oFDialog.FileName);
                    // The limit is 8 * 1024 = 8192 bytes of file size: a file of exactly 8192
                    // bytes is sent, and one of 8193 is refused.
                    if (fileInfo.Length > 8 * 1024)
                    {
                        MessageBox.Show("Can not upload Message more than 8kb size.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (lstQueue.SelectedItems.Count > 0)
                        {
                            // The file is read as text and sent whole; with no queue selected by
                            // now, nothing is sent and nothing is shown.
                            queueProvider.NewMessage(lstQueue.SelectedItems[0].Text, File.ReadAllText(fileInfo.FullName));
                            RefreshMessages();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only shown to the user here, not passed to ErrorHandler.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// Writes the given message text to the file the user picks, replacing the file if it
        /// exists; cancelling the dialog writes nothing.
        /// </summary>
        private void DownloadMessage(string message)
        {
            try
            {
                if (sFDialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(sFDialog.FileName, message);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Runs on a worker thread: removes one message through the provider, then reloads the list
        /// from the same thread.
        /// </summary>
        private void DeleteMessage(string queueName)
        {
            try
            {
                queueProvider.DeleteMessage(queueName);
                // LoadMessages marshals its own UI work with Invoke, so calling it here from the
                // worker thread is allowed.
                LoadMessages(queueName);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// Same pattern as DeleteMessage, but empties the whole queue before reloading.
        /// </summary>
        private void DeleteAllMessage(string queueName)
        {
            try
            {
                queueProvider.DeleteAllMessages(queueName);
                LoadMessages(queueName);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(ex.Message, Application.ProductName);
            }
        }
        #endregion

        #region '  Table Section  '
        #region '  Table Setup  '
        /// <summary>
        /// Table counterpart of InitializeCloudQueueProvider: same account lookup, same saved
        /// setting and the same rethrow to the caller. It loads tables instead of queues and clears
        /// lstTable and lstEntity when no account is chosen.
        /// </summary>
        private void InitializeCloudTableProvider()
        {
            if (cmbAccountsTable.SelectedItem == null)
            {
                lstTable.Items.Clear();
                lstEntity.Items.Clear();
                return;
            }
            CloudAccount cloudAccount;
            var xmlOps = new CloudXMLOperations();
            // Looked up by the combo's display text, as on the queue tab.
            CloudXMLEntity tmpAccEntity = xmlOps.getAccountInfoFromXML(cmbAccountsTable.SelectedItem.ToString());
            try
            {

                if (tmpAccEntity != null)
                {
                    var AccountName = tmpAccEntity.AccountName;
                    var AccountKey = tmpAccEntity.AccountKey;
                    var useSSL = Convert.ToBoolean(tmpAccEntity.SSL);
                    var useDev = Convert.ToBoolean(tmpAccEntity.Dev);
                    cloudAccount = new CloudAccount(AccountName, AccountKey, useSSL, useDev);
                    tableProvider.InitializeProvider(cloudAccount);
                }
            }
            catch (Exception)
            {
                throw;
            }
            // This writes the same setting key that the queue tab uses.
            Settings.Default.SelectedAccount = cmbAccountsTable.SelectedItem.ToString();
            Settings.Default.Save();
            // Must be called on the UI thread, because the continuation's scheduler comes from the
            // current synchronization context.
            Task.Factory.StartNew(() => LoadTable()).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion

        #region '  Table Management  '
        /// <summary>
        /// Runs on a worker thread: disables the entity buttons, clears both lists and shows a
        /// placeholder, fetches table names off the UI thread, then adds one row per name.
        /// </summary>
        private void LoadTable()
        {
            var iQItem = new ListViewItem("Retrieving data...", 1);
            try
            {
                MethodInvoker inv = delegate
                {
                    // These entity buttons are switched off here, and the finally block below
                    // turns only the table buttons back on.
                    this.btnrefreshEntity.Enabled = this.btnViewEntity.Enabled = this.btnNewEntity.Enabled = this.btnDeleteEntity.Enabled = this.btnUploadEntity.Enabled = this.btnDownloadEntity.Enabled = false;
                };
                toolStripCloudTable.Invoke(inv);
                MethodInvoker inv1 = delegate
                {
                    btnDeleteTable.Enabled = btnRefreshTable.Enabled = btnNewTable.Enabled = false;
                    lstEntity.Items.Clear();
                    lstTable.Items.Clear();
                    lstTable.Items.Add(iQItem);
                    lstTable.Update();
                    lstTable.Refresh();
                    Thread.Sleep(1000);
                };
                lstTable.Invoke(inv1);
                // Table names come back as plain strings, so each row has no second column.
                var cloudTables = tableProvider.LoadTables();
                MethodInvoker inv2 = delegate
                {
                    // Each table name becomes a row with image index 4.
                    foreach (string cT in cloudTables)
                    {
                        item = new ListViewItem(cT, 4);
                        lstTable.Items.Add(item);
                    }
                };
                lstTable.Invoke(inv2);
            }
            catch (System.Net.WebException wex)
            {
                MessageBox.Show(wex.Message, Application.ProductName);
            }
            catch (Exception exc)
            {
                ErrorHandler.HandleException(exc, new StackTrace().GetFrame(0).GetMethod().Name);
                MessageBox.Show(exc.Message, Application.ProductName);
            }
            finally
            {
                // Runs on every path, so a failed fetch still removes the placeholder and frees
                // the table buttons.
                MethodInvoker inv3 = delegate
                {
                    lstTable.Items.Remove(iQItem);
                    lstTable.EndUpdate();
                    lstTable.Update();
                    lstTable.Refresh();
                    btnDeleteTable.Enabled = btnRefreshTable.Enabled = btnNewTable.Enabled = true;
                };
                lstTable.Invoke(inv3);
            }
        }

        /// <summary>
        /// Returns true when the provider returns without throwing; any exception shows one generic
        /// failure message and returns false.
        /// </summary>
        private bool CreateTable(string tableName)
        {
            try
            {
                tableProvider.NewTable(tableName);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("New table creation failed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Starts a table reload on a background task. The continuation runs only if the task
        /// faults and does nothing.
        /// </summary>
        private void RefreshTable()
        {
            Task.Factory.StartNew(() => LoadTable()).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Deletes the table on a worker thread, shows any error, and reloads the table list
        /// whether or not the delete succeeded.
        /// </summary>
        private void DeleteTable(string tableName)
        {
            Task.Factory.StartNew(() =>
                                      {
                                          try
                                          {
                                              tableProvider.DeleteTable(tableName);
                                          }
                                          catch (Exception ex)
                                          {
                                              ErrorHandler.HandleException(ex, new StackTrace().GetFrame(0).GetMethod().Name);
                                              MessageBox.Show(ex.Message, Application.ProductName);
                                          }
                                          // Runs after both success and a caught error, so the
                                          // list matches what the service holds either way.
                                          LoadTable();
                                      }).ContinueWith(t => { }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion

        #endregion
    }
}
