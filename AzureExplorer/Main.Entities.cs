/*
 * Loads, shows, creates, edits and deletes the rows of a cloud table in the form's entity list,
 * and handles creating, refreshing and deleting tables in the table list. Button handlers and
 * RefreshEntity read the selected table, the query box and the row limit on the UI thread, then
 * start LoadEntities on a pool task. LoadEntities fetches the rows through tableProvider on that
 * worker and makes its control changes on the UI thread through Invoke. The entity dialogs run
 * modally on the UI thread, and after the provider call returns the list is reloaded through
 * RefreshEntity. A new table starts as a placeholder row in label-edit mode, and its name is
 * checked when the edit ends.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using System.Threading.Tasks;

using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using CloudHelper;
using CloudHelper.Azure;
using AzureExplorer.Properties;
using System.Xml.Linq;
#endregion Using Directives
using System.Net.NetworkInformation;

namespace AzureExplorer
{
    #region Class Main

    /// <summary>
    /// This is the main form class.
    /// </summary>
    public partial class Main : Form
    {
        #region Load Methods
        private void LoadEntities(string TableName, string Query, int MaxRecords)
        {
            // The placeholder row is created before the try so the finally block can remove it on
            // every path, including the early return for an empty table name.
            var itempending = new ListViewItem("Retrieving data...", 1);
            try
            {

                // An empty or null name returns at once, but the finally block still runs and
                // re-enables all the entity buttons.
                if (TableName == null || TableName == "")
                    return;

                // Invoke blocks this worker until the UI thread has disabled the buttons, so they
                // are off before the fetch starts.
                this.toolStripCloudTable.Invoke((MethodInvoker)delegate
                    {
                        this.btnViewEntity.Enabled = this.btnQuery.Enabled = this.btnrefreshEntity.Enabled = this.btnViewEntity.Enabled = this.btnNewEntity.Enabled = this.btnDeleteEntity.Enabled = this.btnUploadEntity.Enabled = this.btnDownloadEntity.Enabled = false;
                    });

                // The fetch runs on the worker thread, outside any Invoke, so the form can still
                // paint while the table is read.
                var entities = this.tableProvider.ViewEntities(TableName, Query, MaxRecords);

                this.lstEntity.Invoke((MethodInvoker)delegate
                    {
                        this.btnNewEntity.Enabled = this.btnDeleteEntity.Enabled = this.btnrefreshEntity.Enabled = this.btnUploadEntity.Enabled = this.btnDownloadEntity.Enabled = this.btnDeleteEntity.Enabled = false;

                        this.toolStripCloudQueue.Refresh();

                        // Show processing message
                        this.lstEntity.Items.Clear();
                        this.lstEntity.Items.Add(itempending);
                        this.lstEntity.Update();
                        this.lstEntity.Refresh();

                        // This sleep runs on the UI thread, so the form stops responding for one
                        // second while the placeholder row is showing.
                        Thread.Sleep(1000);

                        // The number of extra columns is the largest property count over all rows;
                        // for rows with 2 and 4 properties, MaxColCount ends at 4.
                        int MaxColCount = 0, i;
                        foreach (var entity in entities)
                            if (entity.Properties.Count > MaxColCount)
                                MaxColCount = entity.Properties.Count;

                        // i is never incremented: each RemoveAt(3) shifts the next column into
                        // index 3 and lowers Count, so the loop ends with only the PartitionKey,
                        // RowKey and Timestamp columns.
                        for (i = 3; i < lstEntity.Columns.Count; )
                            lstEntity.Columns.RemoveAt(i);

                        // Continuing the example, columns named 0 to 3 are added, giving seven
                        // columns in all; their headers are renamed to property keys below.
                        for (i = 0; i < MaxColCount; i++)
                            this.lstEntity.Columns.Add(i.ToString());
                    });

                this.lstEntity.Invoke((MethodInvoker)delegate()
                {
                    foreach (GenericEntity entity in entities)
                    {
                        // item is the form field, not a local, so each new row replaces whatever
                        // it held before.
                        item = new ListViewItem(entity.PartitionKey, 5);
                        item.Tag = entity;
                        item.SubItems.Add(entity.RowKey);
                        item.SubItems.Add(entity.Timestamp.ToString());

                        // Every row renames the headers from its own keys starting at index 3, so
                        // the final text of each header comes from the last row that has a
                        // property at that position.
                        int ColIndex = 3;
                        foreach (string key in entity.Properties.Keys)
                        {
                            lstEntity.Columns[ColIndex].Text = key;
                            ColIndex++;
                        }

                        // Values are added in the dictionary's order with no lookup by column
                        // name, so a cell matches its header only when rows list their keys in the
                        // same order; a row with fewer properties leaves its trailing cells empty.
                        foreach (object data in entity.Properties.Values)
                        {
                            if (data == null)
                                item.SubItems.Add("");
                            else
                                item.SubItems.Add(data.ToString());
                        }
                        lstEntity.Items.Add(item);
                    }
                });
            }
            catch (Exception err)
            {
                // new StackFrame() captures the current frame, so the name logged is this method's
                // own.
                ErrorHandler.HandleException(err, new System.Diagnostics.StackFrame().GetMethod().Name);
                // The message box is shown from the worker thread, not through Invoke.
                MessageBox.Show(err.Message, Application.ProductName);
            }

            finally
            {
                // Runs after success, failure or early return, so the placeholder is removed and
                // the buttons come back on in every case.
                this.lstEntity.Invoke((MethodInvoker)delegate()
                {
                    // Remove processing message
                    this.lstEntity.Items.Remove(itempending);
                    this.lstEntity.EndUpdate();
                    this.lstEntity.Update();
                    this.lstEntity.Refresh();

                    this.btnQuery.Enabled = this.btnViewEntity.Enabled = this.btnNewEntity.Enabled = this.btnDeleteEntity.Enabled = this.btnrefreshEntity.Enabled = this.btnUploadEntity.Enabled = this.btnDownloadEntity.Enabled = this.btnDeleteEntity.Enabled = true;
                });
            }
        }
        #endregion Load

        #region Entity Methods

        private string EntityQuery()
        {
            try
            {
                // Surrounding spaces are trimmed and a blank box becomes null, so callers never
                // get an empty string.
                var query = this.txtQuery.Text.Trim();
                if (String.IsNullOrEmpty(query))
                    query = null;

                return query;
            }
            catch (Exception) { }
            return null;
        }

        private int EntityMaxRecords()
        {
            try
            {
                // The NumericUpDown value is a decimal; one with a fractional part, such as 2.5,
                // makes int.Parse throw, so 0 is returned, while a failure in the outer block
                // gives -1.
                string SelectedText = this.nudMaxRow.Value.ToString();
                if (string.IsNullOrEmpty(SelectedText))
                    return -1;

                try
                {
                    return int.Parse(SelectedText);
                }
                catch (Exception) { return 0; }
            }
            catch (Exception) { }
            return -1;
        }

        private void NewEntity(string tablename)
        {
            try
            {
                // The dialog starts from an empty entity, and the column names offered come from a
                // newly created AzureTable.
                GenericEntity blankentity = new GenericEntity();
                AzureTable table = new AzureTable();
                EntityViewModel viewmodel = new EntityViewModel(blankentity, table.TableColumnNames);

                var UI = new EntityProperty("New", viewmodel);
                // Only the new-entity dialog gets the list's current columns, which after a load
                // hold the property names of the shown rows.
                UI.DataColumns = this.lstEntity.Columns;

                UI.ShowDialog();

                // A null result from the dialog skips the insert and the reload.
                GenericEntity entity = UI._GenericEntity;
                if (entity != null)
                {
                    tableProvider.NewEntity(tablename, entity);
                    RefreshEntity(tablename);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void UpdateEntity(string tablename, GenericEntity entity)
        {
            try
            {
                AzureTable table = new AzureTable();
                EntityViewModel viewmodel = new EntityViewModel(entity, table.TableColumnNames);

                var UI = new EntityProperty("edit", viewmodel);
                UI.ShowDialog();

                GenericEntity newEntity = UI._GenericEntity;
                if (newEntity != null)
                {
                    // Both the entity as loaded and the edited copy are passed to the provider.
                    tableProvider.UpdateEntity(tablename, entity, newEntity);
                    RefreshEntity(tablename);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void DeleteEntity(string tablename, GenericEntity entity)
        {
            try
            {
                // A null entity, such as from a row whose Tag is not a GenericEntity, makes this
                // method do nothing.
                if (entity != null)
                {
                    tableProvider.DeleteEntity(tablename, entity);
                    RefreshEntity(tablename);
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged; unlike NewEntity and UpdateEntity, no message box
                // is shown.
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void RefreshEntity(string tablename)
        {
            // The continuation runs only if the load task faults.
            // FromCurrentSynchronizationContext needs a current context, so this must be called
            // from the UI thread, which also reads the query and row limit.
            string query = EntityQuery();
            int maxRecords = EntityMaxRecords();
            // The continuation has an empty body; errors caught inside LoadEntities are already
            // logged and shown there.
            Task.Factory.StartNew(() =>
            {

                this.LoadEntities(tablename, query, maxRecords);
            }).ContinueWith(action =>
            {
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #region Event Handling
        private void cmbAccountsTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeCloudTableProvider();
        }

        private void btnNewTable_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled until the finally block of lstTable_AfterLabelEdit
                // turns it back on.
                this.btnNewTable.Enabled = false;

                this.lstTable.LabelEdit = true;
                // Create a new item.
                item = new ListViewItem(
                   "mytable", 0);
                item.SubItems.Add("");

                lstTable.Items.Add(item);

                // Beging the manual label editing process.
                // Equivalent to pressing F2, or single-clicking
                // an already selected item.
                this.lstTable.Items[lstTable.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackFrame().GetMethod().Name);
            }
        }

        /// <summary>
        /// Checks the name typed into the placeholder row: a null label counts as a cancel and
        /// removes the row, an empty name or one with a space or underscore reopens editing, and
        /// any other name goes to CreateTable.
        /// </summary>
        private void lstTable_AfterLabelEdit(object sender,
            LabelEditEventArgs e)
        {
            try
            {
                // Verity that an item was seleceted,
                // and that the edit process wasn't canceled.
                if (e.Label == null || e.Label.Contains(" ") || e.Label == "" || e.Label.Contains("_"))
                {
                    if (e.Label == null)
                    {
                        e.CancelEdit = true;
                        this.lstTable.LabelEdit = false;
                        this.lstTable.Items[lstTable.Items.Count - 1].Remove();
                        lblCurrentTask.Text = "Operation cancelled...";
                    }
                    else
                    {
                        e.CancelEdit = true;
                        // Editing restarts on the same row, and the finally block below still
                        // re-enables the new-table button.
                        lstTable.Items[e.Item].BeginEdit();
                        lblCurrentTask.Text = "Invalid Queue Name ....";
                    }
                }
                else
                {
                    // When CreateTable returns false, the placeholder row is removed and label
                    // editing is switched off.
                    if (!CreateTable(e.Label))
                    {
                        e.CancelEdit = true;
                        this.lstTable.Items[lstTable.Items.Count - 1].Remove();
                        this.lstTable.LabelEdit = false;
                    }
                    else
                    {
                        this.lstTable.LabelEdit = false;
                        ChangeStatus(true, e.Label + " queue created successfully.",
                                  false);
                        RefreshTable();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackFrame().GetMethod().Name);
                // After a thrown error the table list is still reloaded, as on success.
                ChangeStatus(true, "Creation of " + e.Label + " table failed.",
                              false);
                RefreshTable();
            }
            finally
            {
                this.btnNewTable.Enabled = true;
            }
        }

        private void btnRefreshTable_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshTable();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackFrame().GetMethod().Name);
            }
        }

        private void btnDeleteTable_Click(object sender, EventArgs e)
        {
            try
            {
                // Check to see if there are any items in the ListView
                if (this.lstTable.SelectedItems.Count < 1)
                    return;

                // Each selected table is deleted in turn; an exception from one ends the loop, so
                // the tables after it are left.
                foreach (ListViewItem item in lstTable.SelectedItems)
                {
                    DeleteTable(item.Text);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new StackFrame().GetMethod().Name);
            }
        }

        private void btnNewEntity_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstTable.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select table.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Only the first selected table is used.
                string tablename = lstTable.SelectedItems[0].Text;
                NewEntity(tablename);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void lstTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndexChanged also fires when the selection becomes empty, which returns
                // here and leaves the list as it was.
                if (this.lstTable.SelectedItems.Count == 0)
                    return;

                // Switching tables clears the rows and the extra property columns, so nothing from
                // the previous table stays shown.
                lstEntity.Items.Clear();
                // Removing index 3 shifts the later columns down, so the count drops each pass
                // and the loop ends with the three key columns.
                while (lstEntity.Columns.Count > 3)
                    lstEntity.Columns.RemoveAt(3);

                lstEntity.Refresh();
                // After focusing the query box, the pointer moves to the centre of btnQuery; for
                // an 80 by 24 button that is client point (40, 12), converted to screen
                // coordinates.
                txtQuery.Focus();

                // we need to move our cursor on default button otherwise default button on form could get clicked
                Cursor.Position = btnQuery.PointToScreen(new Point((btnQuery.Width / 2), (btnQuery.Height / 2)));
            }
            catch (Exception)
            {
            }
        }

        private void btnDeleteEntity_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstEntity.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select entity", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (MessageBox.Show("Are you sure want to delete selected entity ? ", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Only the first selected row is deleted; if no table is selected,
                    // SelectedItems[0] throws and the catch below only logs it.
                    GenericEntity entity = this.lstEntity.SelectedItems[0].Tag as GenericEntity;
                    string tablename = this.lstTable.SelectedItems[0].Text;

                    DeleteEntity(tablename, entity);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void btnViewEntity_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstEntity.SelectedItems.Count < 1)
                {
                    MessageBox.Show("Please select entity", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Only the first selected row is opened for editing, and a missing table selection
                // throws into the catch below.
                GenericEntity entity = this.lstEntity.SelectedItems[0].Tag as GenericEntity;
                string tablename = this.lstTable.SelectedItems[0].Text;
                UpdateEntity(tablename, entity);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void btnrefreshEntity_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is cleared before the selection check, so with no table selected it is
                // left empty.
                this.lstEntity.Items.Clear();
                if (this.lstTable.SelectedItems.Count < 1)
                    return;

                string tablename = this.lstTable.SelectedItems[0].Text;
                RefreshEntity(tablename);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }

        private void lstEntity_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                if (this.lstEntity.SelectedItems.Count < 1)
                    return;

                // The table selection is not checked here; with none selected, the indexer throws
                // and the error is only logged.
                string tablename = this.lstTable.SelectedItems[0].Text;
                GenericEntity entity = this.lstEntity.SelectedItems[0].Tag as GenericEntity;
                UpdateEntity(tablename, entity);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }
        #endregion

        #region Others Event
        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.lstTable.SelectedItems.Count > 0)
                {
                    // The table name, query and row limit are read here on the UI thread before the
                    // worker starts.
                    string tableName = this.lstTable.SelectedItems[0].Text;
                    string query = EntityQuery();
                    int maxRecords = EntityMaxRecords();
                    // As in RefreshEntity, the fault-only continuation has an empty body and is
                    // scheduled on the UI thread's context.
                    Task.Factory.StartNew(() =>
                     LoadEntities(tableName, query, maxRecords)).ContinueWith(action =>
                     {
                     },
                     CancellationToken.None,
                     TaskContinuationOptions.OnlyOnFaulted,
                     TaskScheduler.FromCurrentSynchronizationContext());

                }
                else
                {
                    MessageBox.Show("Please Select Table.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackFrame().GetMethod().Name);
            }
        }
        #endregion
        #region Class Methods

        #region Cleanup Methods

        /// <summary>
        /// The clean up method.
        /// </summary>
        /// <param name="disposing">check this is disposable or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Hiding the tray icon first takes it out of the notification area before the
                // components are disposed.
                this.notifyIcon.Visible = false;
                components.Dispose();
            }

            base.Dispose(disposing);
            // This runs after base.Dispose whether disposing is true or false.
            this.notifyIcon.Dispose();
        }
        #endregion Cleanup Methods

        #endregion Class Methods
    }
    #endregion
}
