/*
 * A control that lists upload, download and delete transfers in a detailed list view, one row per
 * transfer. Each row shows a progress bar in its status column. Worker code calls UpdateStatus
 * with an Id and byte counts. The call adds a new row on top or updates the row whose first column
 * holds that Id, and all list access is marshalled through Invoke. A final status marks the row's
 * Id as -1, raises StatusCount and removes the bar. Clicking a row's Cancel cell raises
 * OperationCancelled with the row's Id text. OperationItemClear later removes the finished rows.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace AzureExplorer
{
    public class Statusmonitor : UserControl
    {
        private IContainer components;
        private ImageList imageList1;
        /// <summary>
        /// Columns by index: 0 Id, 1 operation, 2 source, 3 destination, 4 transferred size, 5
        /// total size, 6 status and embedded progress bar, 7 Cancel action. Code below reads and
        /// writes SubItems by these numbers, so they must stay in this order.
        /// </summary>
        private ListViewEx lstStatistics;
        private ColumnHeader chId;
        private ColumnHeader chOperation;
        private ColumnHeader chSource;
        private ColumnHeader chDestination;
        private ColumnHeader chProgress;
        private ColumnHeader chStatus;
        private ColumnHeader chAction;
        private ColumnHeader chTotalSize;

        #region Public Events and Delegate

        /// <summary>
        /// Receives the text of the row's first column, which holds the Id as a string and is "-1"
        /// for finished rows.
        /// </summary>
        public delegate void CancelDelegate(string Id);

        private CancelDelegate operationCancelled;

        public event CancelDelegate OperationCancelled
        {
            add
            {
                // Lock-free subscribe: read the current list and build the combined one. The swap
                // only happens if the field still holds what was read; if another thread changed
                // it in between, the loop retries with the newer value.
                var cevCopy = operationCancelled;
                CancelDelegate ceTemp;
                do
                {
                    ceTemp = cevCopy;
                    var ceNew = (CancelDelegate) Delegate.Combine(ceTemp, value);
                    cevCopy = System.Threading.Interlocked.CompareExchange(ref operationCancelled, ceNew, ceTemp);
                } while ((object) cevCopy != (object) ceTemp);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
                // subscribed leaves the list unchanged.
                var cevCopy = operationCancelled;
                CancelDelegate ceTemp;
                do
                {
                    ceTemp = cevCopy;
                    var ceNew = (CancelDelegate) Delegate.Remove(ceTemp, value);
                    cevCopy = System.Threading.Interlocked.CompareExchange(ref operationCancelled, ceNew, ceTemp);
                } while ((object) cevCopy != (object) ceTemp);
            }
        }

        /// <summary>
        /// Raised once per row when it reaches a final status, with IncrementBy always 1 in the
        /// calls below.
        /// </summary>
        public delegate void cntStatusDelegate(Operation operation, int IncrementBy);

        private cntStatusDelegate statusCount;

        public event cntStatusDelegate StatusCount
        {
            add
            {
                var cfvCopy = statusCount;
                cntStatusDelegate cfTemp;
                do
                {
                    cfTemp = cfvCopy;
                    var cfNew = (cntStatusDelegate) Delegate.Combine(cfTemp, value);
                    cfvCopy = System.Threading.Interlocked.CompareExchange(ref statusCount, cfNew, cfTemp);
                } while ((object) cfvCopy != (object) cfTemp);
            }
            remove
            {
                var cfvCopy = statusCount;
                cntStatusDelegate cfTemp;
                do
                {
                    cfTemp = cfvCopy;
                    var cfNew = (cntStatusDelegate) Delegate.Remove(cfTemp, value);
                    cfvCopy = System.Threading.Interlocked.CompareExchange(ref statusCount, cfNew, cfTemp);
                } while ((object) cfvCopy != (object) cfTemp);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clear the all items under the control 
        /// </summary>
        public void Clear()
        {
            try
            {
                // Invoke runs the clear on the list view's own thread, so this may be called from
                // a worker thread. It blocks until the clear is done.
                lstStatistics.Invoke(new MethodInvoker(delegate { lstStatistics.Items.Clear(); }));
            }
            catch (Exception ex)
            {
                // Frame 0 of a fresh stack trace is this method, so the handler gets "Clear" as
                // the location.
                CloudHelper.ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).
                                                                 GetMethod().Name);
                MessageBox.Show(ex.Message);
            }
        }

        public void ListView_AddProgressBar(ListView pListView, int ItemIndex, int ColumnIndex, long minvalue,
                                            long maxvalue, bool reverse)
        {
            try
            {
                ProgressBar progressBar = new ProgressBar();
                // Bounds spans the whole row, so X starts at the row's left edge. The loop then
                // adds the widths of every column before ColumnIndex. For column 6 with the
                // designer widths, that is 22+96+381+337+116+108 = 1060. The bar is then placed 10
                // px further right and is 107-20 = 87 px wide.
                Rectangle rectangle = pListView.Items[ItemIndex].Bounds;
                rectangle.Width = pListView.Columns[ColumnIndex].Width - 20;
                if (ColumnIndex > 0)
                {
                    int columnIndex;
                    for (columnIndex = ColumnIndex - 1; columnIndex >= 0; columnIndex--)
                        rectangle.X = rectangle.X + pListView.Columns[columnIndex].Width;
                }
                progressBar.Style = ProgressBarStyle.Continuous;
                progressBar.Parent = pListView;
                // Height is reduced by 2 so the bar does not cover the grid line under the row.
                progressBar.SetBounds(rectangle.X + 10, rectangle.Y, rectangle.Width, rectangle.Height - 2);
                progressBar.Visible = true;
                // Both bounds must fit in an Int32, so a size past its range is counted in steps of
                // (size / Int32.MaxValue + 1) bytes, the same steps UpdateStatus moves the bar by.
                long step = maxvalue / int.MaxValue + 1;
                // Example: a maxvalue of 5,000,000,000 gives a step of
                // 5,000,000,000/2,147,483,647+1 = 3, so Maximum is 1,666,666,666. Any size up to
                // Int32.MaxValue gives a step of 1.
                progressBar.Minimum = Convert.ToInt32(minvalue / step);
                progressBar.Maximum = Convert.ToInt32(maxvalue / step);
                this.lstStatistics.AddEmbeddedControl(progressBar, ColumnIndex, ItemIndex);
            }
            catch (Exception ex)
            {
                CloudHelper.ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).
                                                                 GetMethod().Name);
            }
        }

        /// <summary>
        /// Add new transactions or update the existing ones
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Operation"></param>
        /// <param name="From"></param>
        /// <param name="To"></param>
        /// <param name="totalsize"></param>
        /// <param name="uploadedsize"></param>
        /// <param name="Status"></param>
        public void UpdateStatus(int Id, string Operation, string From, string To, long totalsize, long uploadedsize,
                                 string Status)
        {
            try
            {
                // An Id of -1 skips the lookup, so such a report always adds a fresh row and never
                // updates one.
                ListViewItem existingItem = null;
                if (Id != -1)
                    lstStatistics.Invoke(new MethodInvoker(delegate { existingItem = TaskPresent(Id); }));

                if (existingItem == null)
                {
                    lstStatistics.Invoke(new MethodInvoker(delegate
                                                 {
                                                     // The first cell is the Id, matched later by
                                                     // TaskPresent. Paths are URL-decoded for display.
                                                     // The sizes use "0,0", so 1234567 shows with group
                                                     // separators, such as 1,234,567 under a US culture.
                                                     // The Cancel text is padded with spaces, so the
                                                     // mouse handlers compare it trimmed.
                                                     ListViewItem _objItem =
                                                        new ListViewItem(new[]
                                                                             {
                                                                           Id.ToString(),
                                                                             Operation,
                                                                             System.Web.HttpUtility.UrlDecode(
                                                                                 From),
                                                                             System.Web.HttpUtility.UrlDecode(To),
                                                                                 string.Format("{0:0,0}",uploadedsize),
                                                                                 string.Format("{0:0,0}",totalsize),
                                                                           "",
                                                                             "  Cancel "
                                                                         });
                                                     // The operation name is compared trimmed and
                                                     // lower-cased. The indexes 0, 1 and 2 match the
                                                     // upload, download and delete images in the image
                                                     // list. Any other name leaves the row without an
                                                     // image.
                                                     if (Operation.Trim().ToLower().Equals("upload"))
                                                         _objItem.ImageIndex = 0;
                                                     else if (Operation.Trim().ToLower().Equals("download"))
                                                         _objItem.ImageIndex = 1;
                                                     else if (Operation.Trim().ToLower().Equals("delete"))
                                                         _objItem.ImageIndex = 2;

                                                     // Inserting at 0 keeps the newest transfer on top.
                                                     // The index is looked up again from the inserted
                                                     // item and passed on, so the bar is placed on that
                                                     // row's bounds in column 6.
                                                     ListViewItem _LI =
                                                         lstStatistics.Items.Insert(0, _objItem);
                                                     //for progressbar
                                                     ListView_AddProgressBar(lstStatistics,
                                                                             lstStatistics.Items.IndexOf(
                                                                                 _LI), 6,
                                                                             uploadedsize, totalsize,
                                                                             (Operation == "Download"));
                                                 }));
                    // A transfer whose first report is already final, such as an empty file's
                    // upload, ends its new row at once, so the row does not keep its Id.
                    if (Id != -1 && (Status == "Cancelled" || Status == "Complete" || Status == "Deleted"))
                        UpdateStatus(Id, Operation, From, To, totalsize, uploadedsize, Status);
                }
                else
                {
                    lstStatistics.Invoke(new MethodInvoker(delegate
                                                 {
                                                     try
                                                     {
                                                         // Only the two size cells and the bar change on an
                                                         // ordinary update. The operation, source and
                                                         // destination cells keep the values from the first
                                                         // report.
                                                         existingItem.SubItems[4].Text =
                                                            string.Format("{0:0,0}", uploadedsize);
                                                         existingItem.SubItems[5].Text =
                                                             string.Format("{0:0,0}",totalsize);
                                                         // The bar Value uses the same step as
                                                         // ListView_AddProgressBar. For example, a total of
                                                         // 5,000,000,000 with 3,000,000,000 done gives
                                                         // 3,000,000,000/3 = 1,000,000,000. Any exception in
                                                         // this block is dropped by the empty catch, and the
                                                         // lines after the throwing one are skipped.
                                                         ProgressBar selectedprogressbar =
                                                             lstStatistics.GetEmbeddedControl(existingItem) as
                                                             ProgressBar;
                                                         //progressbar
                                                         selectedprogressbar.Value =
                                                             Convert.ToInt32(uploadedsize / (totalsize / int.MaxValue + 1));
                                                         // Only these three exact, case-sensitive strings end
                                                         // a row. Any other status only moves the bar.
                                                         if (Status == "Cancelled" || Status == "Complete" ||
                                                             Status == "Deleted")
                                                         {
                                                             // Raises StatusCount once for this row, mapping the
                                                             // operation name to the Operation enum. Since the
                                                             // row's Id then becomes -1, TaskPresent never
                                                             // matches it again, so a row is counted once.
                                                             if (Operation.Trim().ToLower().Equals("upload"))
                                                                 statusCount(AzureExplorer.Operation.Upload, 1);
                                                             else if (
                                                                 Operation.Trim().ToLower().Equals("download"))
                                                                 statusCount(AzureExplorer.Operation.Download, 1);
                                                             else if (
                                                                 Operation.Trim().ToLower().Equals("delete"))
                                                                 statusCount(AzureExplorer.Operation.Deleted, 1);

                                                             // Marking the Id as -1 retires the row. A later
                                                             // report with the same Id starts a new row, and
                                                             // OperationItemClear can now remove this one.
                                                             existingItem.SubItems[0].Text = (-1).ToString();
                                                             existingItem.SubItems[6].Text = Status;
                                                             // Blanking the Action cell takes away the Cancel
                                                             // text, so the click and hover handlers ignore
                                                             // finished rows.
                                                             existingItem.SubItems[7].Text = "";
                                                             //remove progressbar
                                                             lstStatistics.RemoveEmbeddedControl(
                                                                 selectedprogressbar);
                                                         }
                                                     }
                                                     catch (Exception)
                                                     {
                                                     }
                                                 }));
                }
            }
            catch (Exception ex)
            {
                CloudHelper.ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).
                                                                 GetMethod().Name);
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Walks every row in list order and returns the first row whose first cell equals the Id's
        /// text. Rows marked -1 are excluded, so an Id of -1 always gives null. This reads Items
        /// directly; UpdateStatus calls it inside Invoke.
        /// </summary>
        private ListViewItem TaskPresent(int Id)
        {
            try
            {
                foreach (ListViewItem _objItem in lstStatistics.Items)
                {
                    if (_objItem.SubItems[0].Text == (Id.ToString()) && _objItem.SubItems[0].Text != "-1")
                        return _objItem;
                }
            }
            catch (Exception ex)
            {
                CloudHelper.ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).
                                                                 GetMethod().Name);
                MessageBox.Show(ex.Message);
                // A failure while scanning ends the whole application after it is logged and
                // shown.
                Application.Exit();
            }
            return null;
        }

        #endregion

        private long m_totalsize = 0;

        public long Filesize
        {
            set
            {
                m_totalsize = value;
            }
        }

        private long m_UploadedFilesize = 0;

        public long UploadedFilesize
        {
            set
            {
                m_UploadedFilesize = value;
            }
        }

        #region private Metho

        public Statusmonitor()
        {
            InitializeComponent();
        }

        private void lstStat_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ListViewHitTestInfo hitInfo;
                // Item.Text is the first cell, so the handlers get the Id as a string. A click
                // outside any cell throws on the null subitem, and the empty catch drops it. With
                // no handler added, operationCancelled is null and that call is dropped the same
                // way.
                hitInfo = lstStatistics.HitTest(e.Location);
                if (hitInfo.SubItem.Text.Trim() == "Cancel")
                {
                    operationCancelled(hitInfo.Item.Text);
                }
            }
            catch (Exception)
            {
            }
        }

        public void OperationCancelledAll()
        {
            try
            {
                foreach (ListViewItem _objItem in lstStatistics.Items)
                {
                    // Raises the event for every row, including finished ones whose Id text is
                    // "-1". Handlers therefore see that value too.
                    operationCancelled(_objItem.Text);
                }
            }
            catch (Exception ex)
            {
                CloudHelper.ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).
                                                                 GetMethod().Name);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes every row whose Id is -1, which are the rows that reached a final status. Unlike
        /// Clear and UpdateStatus, this uses Items without Invoke, so it runs on whichever thread
        /// calls it.
        /// </summary>
        public void OperationItemClear()
        {
            // A copy is walked: Mono enumerates Items live, so removing from it skipped every other row.
            foreach (ListViewItem _objItem in new System.Collections.ArrayList(lstStatistics.Items))
            {
                if (_objItem.SubItems[0].Text == "-1")
                {
                    lstStatistics.Items.Remove(_objItem);
                }
            }
        }

        #endregion

        private void lstStatastics_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // Column 0 can never be resized. For every column, NewWidth is pinned to the current
            // width, so dragging a divider leaves all widths as they are.
            if (e.ColumnIndex == 0)
                e.Cancel = true;
            e.NewWidth = lstStatistics.Columns[e.ColumnIndex].Width;
        }

        private void lstStatastics_MouseMove(object sender, MouseEventArgs e)
        {
            ListView lvw = (ListView)sender;
                    ListViewHitTestInfo info = lvw.HitTest(e.X, e.Y);
                    // Shows a hand cursor only over a cell whose trimmed text is Cancel. Finished
                    // rows have a blank Action cell, so they get the default cursor.
                    if ((info.Item != null) && (info.Item.GetSubItemAt(e.X, e.Y).Text.Trim() == "Cancel"))
                        this.Cursor = Cursors.Hand;
                    else
                        this.Cursor = Cursors.Default;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list order, upload, download then delete, gives the ImageIndex values 0, 1 and
        /// 2 used in UpdateStatus. The column order fixes the SubItems indexes used throughout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Statusmonitor));
            this.imageList1 = new ImageList(this.components);
            this.lstStatistics = new ListViewEx();
            this.chId = new ColumnHeader();
            this.chOperation = new ColumnHeader();
            this.chSource = new ColumnHeader();
            this.chDestination = new ColumnHeader();
            this.chProgress = new ColumnHeader();
            this.chTotalSize = new ColumnHeader();
            this.chStatus = new ColumnHeader();
            this.chAction = new ColumnHeader();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "upload-arrow.png");
            this.imageList1.Images.SetKeyName(1, "download-arrow.png");
            this.imageList1.Images.SetKeyName(2, "DeleteRed.png");
            // 
            // lstStatistics
            // 
            this.lstStatistics.BackColor = SystemColors.Window;
            this.lstStatistics.BackgroundImageTiled = true;
            this.lstStatistics.Columns.AddRange(new ColumnHeader[]
                                                    {
                                                        this.chId,
                                                        this.chOperation,
                                                        this.chSource,
                                                        this.chDestination,
                                                        this.chProgress,
                                                        this.chTotalSize,
                                                        this.chStatus,
                                                        this.chAction
                                                    });
            this.lstStatistics.Dock = DockStyle.Fill;
            this.lstStatistics.Font = new Font("Calibri", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstStatistics.FullRowSelect = true;
            this.lstStatistics.GridLines = true;
            this.lstStatistics.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstStatistics.HideSelection = false;
            this.lstStatistics.HoverSelection = true;
            this.lstStatistics.LargeImageList = this.imageList1;
            this.lstStatistics.Location = new Point(0, 0);
            this.lstStatistics.Name = "lstStatistics";
            this.lstStatistics.Size = new Size(1167, 141);
            this.lstStatistics.SmallImageList = this.imageList1;
            this.lstStatistics.TabIndex = 0;
            this.lstStatistics.UseCompatibleStateImageBehavior = false;
            this.lstStatistics.View = View.Details;
            this.lstStatistics.ColumnWidthChanging += new ColumnWidthChangingEventHandler(this.lstStatastics_ColumnWidthChanging);
            this.lstStatistics.MouseDown += new MouseEventHandler(this.lstStat_MouseDown);
            this.lstStatistics.MouseMove += new MouseEventHandler(this.lstStatastics_MouseMove);
            // 
            // chId
            // 
            this.chId.Text = "";
            this.chId.Width = 22;
            // 
            // chOperation
            // 
            this.chOperation.Text = "Operation";
            this.chOperation.TextAlign = HorizontalAlignment.Center;
            this.chOperation.Width = 96;
            // 
            // chSource
            // 
            this.chSource.Text = "Source";
            this.chSource.Width = 381;
            // 
            // chDestination
            // 
            this.chDestination.Text = "Destination";
            this.chDestination.Width = 337;
            // 
            // chProgress
            // 
            this.chProgress.Text = "Size (KB)";
            this.chProgress.TextAlign = HorizontalAlignment.Center;
            this.chProgress.Width = 116;
            // 
            // chTotalSize
            // 
            this.chTotalSize.Text = "FileSize (KB)";
            this.chTotalSize.TextAlign = HorizontalAlignment.Center;
            this.chTotalSize.Width = 108;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.TextAlign = HorizontalAlignment.Center;
            this.chStatus.Width = 107;
            // 
            // chAction
            // 
            this.chAction.Text = "Action";
            this.chAction.TextAlign = HorizontalAlignment.Center;
            this.chAction.Width = 87;
            // 
            // Statusmonitor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImage = global::AzureExplorer.Properties.Resources._31;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.lstStatistics);
            this.Name = "Statusmonitor";
            this.Size = new Size(1167, 141);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
