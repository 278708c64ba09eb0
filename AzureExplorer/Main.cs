/*
 * Main window of a storage explorer: the left pane browses local folders through the Explorer
 * control, and the right pane lists the blob containers of the account chosen in cmbAccounts. The
 * constructor applies the theme and loads the account list. OnLoad builds the shared icon lists,
 * and Main_Load picks the storage view from settings. Choosing an account runs
 * InitializeCloudProvider, which builds a provider from the stored account data and hooks its
 * events. LoadContainers then runs on a thread-pool task and fills lstCloud through Invoke, and
 * EnableControls runs after it to read the ExistIndexes flag that the load sets. Work off the UI
 * thread reaches controls through Invoke or BeginInvoke, and shares cloudProvider, ExistIndexes,
 * item, initItem and lstCloud.Tag with the UI thread.
 */
namespace AzureExplorer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using CloudHelper;
    using CloudHelper.Azure;
    using Microsoft.WindowsAzure;
    using Microsoft.WindowsAzure.StorageClient;

    public partial class Main : Form
    {
        #region global variable
        /// <summary>
        /// LoadContainers reassigns this for each container row, so after a listing it holds the
        /// last row added.
        /// </summary>
        public ListViewItem item { get; set; }
        public string path { get; set; }
        /// <summary>
        /// Set only by LoadContainers, when a container named exactly "indexes" exists.
        /// EnableControls copies it to the download-index button and menu item.
        /// </summary>
        public bool ExistIndexes { get; set; }

        /// <summary>
        /// Replaced by InitializeCloudProvider each time an account is chosen. LoadContainers reads
        /// it from a worker thread, so it must be assigned before that task starts.
        /// </summary>
        private CloudProvider cloudProvider;
        MsgResult msgResult;        
        /// <summary>
        /// Created in OnLoad. Its small and large image lists are the very lists assigned to
        /// lstCloud and lstSearch.
        /// </summary>
        IconManager iconManager;
        #endregion global varibale

        #region controls
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ImageList imgListBlob;
        private ToolStrip miniToolStrip;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private SplitContainer splitContainer1;
        private Panel panel3;
        private Explorer explorer;
        private Panel panel2;
        private Panel panel5;
        protected ListView lstCloud;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Panel panel4;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStrip toolStripBlob;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox cbDrive;
        private ToolStripButton btnUpload;
        private ToolStripButton toolStripButton7;
        private ToolStripSplitButton btnIndex;
        private ToolStripMenuItem tsMenuIndexing;
        private ToolStripButton btnIndexProgress;
        private ToolStrip toolStripCloudBlob;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cmbAccounts;
        private ToolStripButton btnNewAccount;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnNew;
        private ToolStripButton btnDelete;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnDownload;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel btnSearch;
        private ToolStripTextBox txtSearch;
        private ToolStripLabel lblStatus;
        private ToolStripLabel toolStripLabel8;
        private ToolStripButton btnEncrypt;
        private ToolStripButton btnCompress;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem btnUploadIndex;
        private ToolStripMenuItem btnDownloadIndex;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton btnClear;
        protected ListView lstSearch;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private Panel pnlProgress;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton btnCancelAllOperation;
        private ToolStripButton toolStripButton2;
        private ToolStripLabel toolStripLabel5;
        private ToolStripLabel toolStripLabel4;
        private ToolStripLabel toolStripLabel6;
        private ToolStripLabel toolStripLabel7;
        private ToolStripButton btnProcessing;
        private ToolStripLabel lblCurrentTask;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblTotUploads;
        private ToolStripStatusLabel lblTotDownloads;
        private ToolStripStatusLabel lblTotDeletes;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel lblIndexingStatus;
        private ToolStripStatusLabel lblCompressionStatus;
        private ToolStripStatusLabel lblEncryptionStatus;
        private ToolStripMenuItem toolStripMenuManageAccount;
        private ToolStripMenuItem manageBlobAccountsToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuStatusBar;
        private ToolStripMenuItem mnuProgressBar;
        private ToolStripMenuItem toolStripMenuIndexingOptions;
        private ToolStripMenuItem toolStripMenuEncryption;
        private ToolStripMenuItem toolStripMenuCompression;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem ProductRegistrationToolStrip;
        private ToolStripMenuItem toolStripMenuCheckForUpdate;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripButton btnCloseProgress;
        private ContextMenuStrip mnuStrip;
        private ToolStripMenuItem mnuStripDelete;
        private ToolStripMenuItem mnuStripRefresh;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem mnuStripProperty;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip cmsNotification;
        private ToolStripMenuItem tsMenuOpen;
        private ToolStripMenuItem tsMenuExit;
        private Statusmonitor statusMonitor;
        private ColumnHeader columnHeader10;
        private ToolStripMenuItem indexContainsToolStripMenuItem;
        private ToolStripMenuItem uploadIndexToolStripMenuItem;
        private ToolStripMenuItem downloadIndexToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem sendErrorReportToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem storageTypeToolStripMenuItem;
        private ToolStripMenuItem mnuBlob;
        private ToolStripMenuItem mnuQueue;
        private ToolStripMenuItem mnuTable;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem greenToolStripMenuItem;
        private ToolStrip toolStripQueue;
        private ToolStripButton btnNewQ;
        private ToolStripButton btnDeleteQ;
        private ToolStrip toolStripCloudQueue;
        private ToolStripLabel toolStripLabel9;
        private ToolStripComboBox cmbAccountsQ;
        private ToolStripButton btnSetup;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton btnNewMsg;
        private ToolStripButton btnDeleteMsg;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton btnDownloadMsg;
        private ToolStripButton btnRefreshMsg;
        private ToolStripSeparator toolStripSeparator13;
        protected ListView lstQueue;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        protected ListView lstQMsg;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ToolStripMenuItem maroonToolStripMenuItem;
        private ToolStripMenuItem orangeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton btnRefreshQ;
        private ToolStripButton btnUploadMsg;
        private SaveFileDialog sFDialog;
        private OpenFileDialog oFDialog;
        private ToolStripButton btnViewMessage;
        private ToolStripButton btnDeleteAllMsg;
        private ToolStripLabel toolStripLabel10;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem mnuBlob1;
        private ToolStripMenuItem mnuQueue1;
        private ToolStripMenuItem mnuTable1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem mnuBlob2;
        private ToolStripMenuItem mnuQueue2;
        private ToolStripMenuItem mnuTable2;
        private ToolStrip toolStripTable;
        private ToolStripLabel toolStripLabel11;
        private ToolStripSplitButton toolStripSplitButton3;
        private ToolStripMenuItem mnuBlob3;
        private ToolStripMenuItem mnuQueue3;
        private ToolStripMenuItem mnuTable3;
        private ToolStripButton btnNewTable;
        private ToolStripButton btnDeleteTable;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton btnRefreshTable;
        private ToolStrip toolStripCloudTable;
        private ToolStripLabel toolStripLabel12;
        private ToolStripComboBox cmbAccountsTable;
        private ToolStripButton btnSetupAccountTable;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton btnViewEntity;
        private ToolStripButton btnNewEntity;
        private ToolStripButton btnDeleteEntity;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton btnUploadEntity;
        private ToolStripButton btnDownloadEntity;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton btnrefreshEntity;
        protected ListView lstTable;
        private ColumnHeader columnHeader18;
        protected ListView lstEntity;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader19;
        private Panel pnlQuery;
        private Label label1;
        private TextBox txtQuery;
        private Label label2;
        private Button btnQuery;
        private NumericUpDown nudMaxRow;
        #endregion controls

        #region formLoadmethods
        /// <summary>
        /// Calling base.OnLoad first raises the Load event, so Load handlers run before the image
        /// lists below are built and assigned.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            iconManager = new IconManager(true, true, true, true, true);
            iconManager.ImageLists[IconReader.IconSize.Small].Images.Add("Container", Properties.Resources.box);
            iconManager.AddFolder(iconManager.IconsSizeAllSupported);
            iconManager.AddComputerDrives(iconManager.IconsSizeAllSupported);

            // Both list views take the same ImageList objects, not copies, so images added further
            // down show up in lstCloud and lstSearch alike.
            lstCloud.SmallImageList = iconManager.ImageLists[IconReader.IconSize.Small];
            lstCloud.LargeImageList = iconManager.ImageLists[IconReader.IconSize.Large];

            lstSearch.SmallImageList = iconManager.ImageLists[IconReader.IconSize.Small];
            lstSearch.LargeImageList = iconManager.ImageLists[IconReader.IconSize.Large];

            // The 16x16 bitmap also goes into the large list. ImageList scales every image to that
            // list's ImageSize, so it is stretched there.
            iconManager.ImageLists[IconReader.IconSize.Small].Images.Add(":Up-icon:", Properties.Resources.Up_icon16x16);
            iconManager.ImageLists[IconReader.IconSize.Large].Images.Add(":Up-icon:", Properties.Resources.Up_icon16x16);

            // initItem is drawn with this key once Main_Load sets its ImageKey.
            iconManager.ImageLists[IconReader.IconSize.Small].Images.Add("retrivedata", Properties.Resources._25_1);
            iconManager.ImageLists[IconReader.IconSize.Large].Images.Add("retrivedata", Properties.Resources._25_1);
        }
        #endregion formLoadmethods


        /// <summary>
        /// The table and queue providers are created with the form. cloudFactory is asked for a
        /// fresh blob provider on every account change.
        /// </summary>
        CloudHelper.Azure.AzureTable tableProvider = new AzureTable();
        CloudHelper.Azure.AzureQueue queueProvider = new AzureQueue();
        CloudProviderFactory cloudFactory = new CloudHelper.CloudProviderFactory();
        /// <summary>
        /// Shared placeholder row. ShowHideLoadImage adds and removes this exact instance. Image
        /// index 1 is replaced by the "retrivedata" key in Main_Load.
        /// </summary>
        ListViewItem initItem = new ListViewItem("Retrieving data...", 1);

        #region ConstructorsAndForm_OnLoad_Events
        /// <summary>
        /// A failure in InitializeComponent, ChangeTheme or LoadAccounts is logged, and then
        /// Application.Exit is called.
        /// </summary>
        public Main()
        {
            // This static switch turns off the cross-thread access check for every control in the
            // process. Most background updates in this form still marshal through Invoke or
            // BeginInvoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            try
            {
                InitializeComponent();
                this.ChangeTheme(Properties.Settings.Default.Theme);
                this.LoadAccounts();
            }
            catch (Exception ex)
            {
                // The method name comes from frame 0 of a new StackTrace, which is the method that
                // creates it. Here that is ".ctor", and in each handler it is the handler's own
                // name.
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
                Application.Exit();
            }
        }

        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                initItem.ImageKey = "retrivedata";
                // The argument is the balloon timeout in milliseconds, here 3000.
                notifyIcon.ShowBalloonTip(3000);
                // The return value is not used here.
                Registration.IsRegistered();
                // A null or empty CloudType falls back to "Blob". Any other text, even whitespace,
                // goes to ChangeCloudType unchanged.
                if (Properties.Settings.Default.CloudType != null && Properties.Settings.Default.CloudType != "")
                {
                    string type = Properties.Settings.Default.CloudType;
                    ChangeCloudType(type);

                }
                else
                {
                    ChangeCloudType("Blob");
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }
        #endregion ConstructorsAndForm_OnLoad_Events

        #region CloudBlob
        #region CloudBlobs_LeftPanel_Events

        /// <summary>
        /// Maps the drive combo's display names to folder paths and shows that folder in the left
        /// pane.
        /// </summary>
        private void cbDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null SelectedItem throws here, and the catch below logs it.
                String Path = cbDrive.SelectedItem.ToString();
                // The checks are separate ifs, not else-if, so each later check compares the
                // already mapped path. "My Computer" becomes the empty string, and an item that
                // matches no name, such as a drive root, passes through unchanged.
                if (Path.Equals("My Computer"))
                {
                    Path = "";
                }
                if (Path.Equals("Desktop"))
                {
                    Path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                if (Path.Equals("My Documents"))
                {
                    // SpecialFolder.Personal resolves to the user's documents folder.
                    Path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                if (Path == "Network")
                {
                    Path = Environment.GetFolderPath(System.Environment.SpecialFolder.NetworkShortcuts);
                }
                explorer.ShowPathContents(Path);
            }

            catch(Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }


        /// <summary>
        /// Returns true only for a path whose attributes can be read and do not include Hidden.
        /// </summary>
        bool fileToShow(string filePath)
        {
            try
            {
                FileAttributes attributes = File.GetAttributes(filePath);
                // Worked case: for attributes Hidden|Archive, the AND leaves Hidden, so hidden is
                // true and the method returns false. For Archive alone the AND gives zero, so it
                // returns true.
                bool hidden = (attributes != null) && (attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
                FileAttributes attributs = File.GetAttributes(filePath);
                FileAttributes attribub = File.GetAttributes(filePath);

                if (hidden == true)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                #region ex
                // Any failure to read the attributes, such as a missing path or denied access,
                // counts as a file not to show.
                return false;
                #endregion
            }
        }

        #endregion
        #region CloudBlob_RightPanel_Methods

        /// <summary>
        /// Handler for the provider's UploadStatus event, hooked in InitializeCloudProvider. It
        /// forwards the values to the status monitor row for taskId and passes FileSize before
        /// UploadSize.
        /// </summary>
        private void RefreshUploadStatus(int taskId, string Operation, string From, string To, long UploadSize, long FileSize, string Status)
        {
            statusMonitor.UpdateStatus(taskId, Operation, From, To, FileSize, UploadSize, Status);
        }

        /// <summary>
        /// A null selection only empties the list. Otherwise this builds the provider, stores the
        /// account as the default, and lists its containers in the background.
        /// </summary>
        private void cmbAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The account combos are also set from the queue and table views, where the blob
                // list stays hidden.
                lstCloud.Visible = mnuBlob.Checked;
                if (cmbAccounts.SelectedItem == null)
                {
                    lstCloud.Items.Clear();
                    return;
                }


                // This runs before the account is saved to settings. If it throws, the setting
                // still names the previous account, and the catch blocks reselect that account.
                // The reselection raises this handler again and rebuilds that account's provider.
                this.InitializeCloudProvider();

                //setting the default account
                Properties.Settings.Default.SelectedAccount = cmbAccounts.SelectedItem.ToString();
                Properties.Settings.Default.Save();

                // Only exceptions thrown before the task starts reach the catches below. Errors
                // during listing are handled inside LoadContainers itself.
                Task task1 = Task.Factory.StartNew(() =>
                {
                    this.LoadContainers();
                });

                // This must run after loading, because LoadContainers is what sets ExistIndexes.
                // ContinueWith runs it even if the task faulted.
                task1.ContinueWith(task => this.EnableControls());
            }

            catch (System.FormatException fe)
            {
                MessageBox.Show(fe.Message, System.Windows.Forms.Application.ProductName);
                this.cmbAccounts.SelectedItem = Properties.Settings.Default.SelectedAccount;
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
                this.cmbAccounts.SelectedItem = Properties.Settings.Default.SelectedAccount;
            }
        }

        /// <summary>
        /// Handler for the provider's GenericBlobEvent, which may be raised off the UI thread,
        /// hence BeginInvoke. For example, ChangeStatus(false, "Uploading", false) shows the
        /// processing button, sets the task label to "Uploading" and does not refresh.
        /// </summary>
        private void ChangeStatus(bool complete, string status, bool refresh)
        {
            try
            {
                toolStrip1.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!complete)
                        btnProcessing.Visible = true;
                    else
                        btnProcessing.Visible = false;
                }));

                toolStripCloudBlob.BeginInvoke(new MethodInvoker(() => lblCurrentTask.Text = status));
                // Both calls post to the same UI thread and set the same label, so the status text
                // lands twice, in posting order.
                lstCloud.BeginInvoke(new MethodInvoker(() => lblCurrentTask.Text = status));

                // RefreshList is called directly on whichever thread raised the event, not
                // marshalled.
                if (refresh)
                    this.RefreshList();
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }



        /// <summary>
        /// Shows the add-account dialog modally. If it was not canceled, it reloads the account
        /// lists and points each view at the account named in settings.
        /// </summary>
        private void CreateNewAccount()
        {
            try
            {
                AddBobAccount frmAddBob = new AddBobAccount();
                frmAddBob.ShowDialog();
                if (!frmAddBob.Canceled)
                {
                    this.LoadAccounts();
                    // Setting SelectedItem raises cmbAccounts_SelectedIndexChanged, which rebuilds
                    // the provider for the account stored in settings.
                    this.cmbAccounts.SelectedItem = Properties.Settings.Default.SelectedAccount;
                    // The queue and table combos get the same account, so all three views stay on
                    // one account.
                    this.cmbAccountsQ.SelectedItem = Properties.Settings.Default.SelectedAccount;
                    this.cmbAccountsTable.SelectedItem = Properties.Settings.Default.SelectedAccount;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Returns blob properties
        ///</summary>
        ///<param name="listViewItem" >List item holding the blob or container</param>
        private BlobPropertiesEntity GetBlobProperty(ListViewItem listViewItem)
        {
            // Reads the row by column position: 0 name, 1 size, 2 modified date, 3 type, 4
            // security (read for containers only) and 5 web URL. This is the order LoadContainers
            // adds them in. A row with fewer than six subitems makes the indexer throw
            // ArgumentOutOfRangeException.
            BlobPropertiesEntity blobProperties = new BlobPropertiesEntity();

            blobProperties.BlobName = listViewItem.SubItems[0].Text;
            blobProperties.BlobSize = listViewItem.SubItems[1].Text;
            blobProperties.BlobType = listViewItem.SubItems[3].Text;
            if (blobProperties.BlobType == "Container")
                blobProperties.SecuritySettings = listViewItem.SubItems[4].Text;
            blobProperties.DateModified = listViewItem.SubItems[2].Text;
            blobProperties.WebURL = listViewItem.SubItems[5].Text;

            return blobProperties;
        }

        /// <summary>
        /// Shows or removes the loading item
        ///</summary>
        ///<param name="Flag" >Shows the loading item if true, else removes it</param>
        private void ShowHideLoadImage(bool Flag)
        {
            // Invoke is synchronous, so the placeholder is shown or gone before the caller
            // continues. Any exception, for example from a list whose handle does not exist yet,
            // is swallowed.
            try
            {
                if (Flag)
                {
                    lstCloud.Invoke(new MethodInvoker(() =>
                    {
                        // Showing the placeholder also drops every existing row, so a listing
                        // always starts from an empty view.
                        lstCloud.Items.Clear();
                        lstCloud.Items.Add(initItem);
                        // Update followed by Refresh forces an immediate repaint, so the change is
                        // visible while the worker thread keeps running.
                        lstCloud.Update();
                        lstCloud.Refresh();
                    }));
                }
                else
                {
                    lstCloud.Invoke(new MethodInvoker(() =>
                    {
                        lstCloud.Items.Remove(initItem);
                        lstCloud.Update();
                        lstCloud.Refresh();
                    }));

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Looks up the stored account by the combo's text, so cmbAccounts.SelectedItem must be
        /// non-null. If no account data is found, cloudProvider keeps its previous value and no
        /// handlers are added.
        /// </summary>
        private void InitializeCloudProvider()
        {

            CloudXMLOperations cloudXML = new CloudXMLOperations();
            CloudXMLEntity cloudXMLEntity = cloudXML.getAccountInfoFromXML(cmbAccounts.SelectedItem.ToString());

            try
            {
                if (cloudXMLEntity != null)
                {
                    string _accountName = cloudXMLEntity.AccountName;
                    string _accountKey = cloudXMLEntity.AccountKey;
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case, and
                    // returns false for null. Any other text throws the FormatException handled in
                    // cmbAccounts_SelectedIndexChanged.
                    bool _https = Convert.ToBoolean(cloudXMLEntity.SSL);
                    bool _dev = Convert.ToBoolean(cloudXMLEntity.Dev);
                    // A new provider object is made on each call, and the two handlers are hooked
                    // to that new object.
                    cloudProvider = cloudFactory.GetCloudProvider(EnumCloudProviders.Azure);
                    CloudAccount cloudAccount = new CloudHelper.CloudAccount(_accountName, _accountKey, _https, _dev);
                    cloudProvider.InitializeProvider(cloudAccount);

                    ////Assigning events
                    cloudProvider.UploadStatus += new CloudProvider.UploadStatusDelegate(RefreshUploadStatus);
                    cloudProvider.GenericBlobEvent += new CloudProvider.GeneralBlobDelegate(this.ChangeStatus);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs on a thread-pool task started from cmbAccounts_SelectedIndexChanged. Only the
        /// control updates are marshalled to the UI thread.
        /// </summary>
        private void LoadContainers()
        {
            //Enumerates the container names of the current account.

            try
            {
                ShowHideLoadImage(true);

                lstCloud.Invoke(new MethodInvoker(() =>
                {
                    // Refresh stays disabled until the listing finishes. Rows arrive one Invoke at
                    // a time, so the list is not frozen with BeginUpdate: Mono would still paint
                    // it, half laid out, between the calls.
                    btnRefresh.Enabled = false;
                }));

                // The flag is worked out afresh for the account being listed.
                ExistIndexes = false;
                // Each container costs a GetPermissions call. That call is made here on the worker
                // thread, outside Invoke, so the UI thread never waits on the network.
                foreach (CloudBlobContainer container in cloudProvider.GetBlobContainers())
                {
                    #region For each container
                    // The comparison is exact and case-sensitive, so a container named "Indexes"
                    // does not set the flag.
                    if (container.Name.ToString() == "indexes")
                        ExistIndexes = true;
                    BlobContainerPermissions permission = container.GetPermissions();

                    // Invoke waits for each row to be added before the loop moves on, so every
                    // lambda sees its own container and permission.
                    lstCloud.Invoke(new MethodInvoker(() =>
                    {
                        item = new ListViewItem(container.Name.ToString(), 0);                       //container name

                        item.SubItems.Add("");                                                        //container size
                        item.SubItems.Add(container.Properties.LastModifiedUtc.ToString());           //last modified date
                        item.SubItems.Add("Container");                                               //type

                        // Maps the access level to text. Off gives "Private", Container gives
                        // "Full Public" and Blob gives "Public (Blob)".
                        if (permission.PublicAccess == BlobContainerPublicAccessType.Off)
                            item.SubItems.Add("Private");
                        else if (permission.PublicAccess == BlobContainerPublicAccessType.Container)
                            item.SubItems.Add("Full Public");
                        else if (permission.PublicAccess == BlobContainerPublicAccessType.Blob)
                            item.SubItems.Add("Public (Blob)");

                        item.SubItems.Add(container.Uri.ToString());                                  //Web Url
                        // RefreshBlob passes lstCloud.Tag to StartLoadingContainerItems as the
                        // container name. For the container list the stored value is the empty
                        // string.
                        lstCloud.Tag = "";

                        lstCloud.Items.Add(item);
                        // This hides the size column by moving its width onto the URL column. If
                        // column 1 is 80 wide and column 5 is 200, the first row makes column 5
                        // 280 and column 1 0. Later rows then add 0, so the widths stay put.
                        lstCloud.Columns[4].Width = 125;
                        lstCloud.Columns[5].Width += lstCloud.Columns[1].Width;
                        lstCloud.Columns[1].Width = 0;
                    }));

                    #endregion
                }

                // The placeholder is removed only after every container row is in.
                ShowHideLoadImage(false);
                toolStripCloudBlob.BeginInvoke(new MethodInvoker(() =>
                {
                    btnNew.Enabled = true;
                    btnDelete.Enabled = true;
                    // At the container level, download and upload start disabled, while create,
                    // delete, refresh and search are enabled.
                    btnDownload.Enabled = false;
                    btnRefresh.Enabled = true;
                    btnSearch.Enabled = true;
                    txtSearch.Enabled = true;
                }));
                toolStripBlob.BeginInvoke(new MethodInvoker(() =>
                {
                    // EndUpdate redraws the list with all the new rows.
                    lstCloud.EndUpdate();
                    btnUpload.Enabled = false;
                }));

            }
            catch (WebException we)
            {
                //Shows a message box if user account is invalid.
                MessageBox.Show(we.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing the selection raises cmbAccounts_SelectedIndexChanged with a null item,
                // which also empties the list.
                this.toolStripCloudBlob.BeginInvoke(new MethodInvoker(() =>
                {
                    // Clearing the selection sends cmbAccounts_SelectedIndexChanged down its null
                    // branch.
                    this.cmbAccounts.SelectedIndex = -1;
                    lstCloud.Items.Clear();
                }));
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
                // The placeholder goes and Refresh comes back, so the listing can be tried again.
                ShowHideLoadImage(false);
                toolStripCloudBlob.BeginInvoke(new MethodInvoker(() => btnRefresh.Enabled = true));
            }
        }

        /// <summary>
        /// Refreshes the container in right pane
        /// </summary>
        private void RefreshBlob()
        {
            // A null lstCloud.Tag throws here, and the catch logs it.
            try
            {
                StartLoadingContainerItems(lstCloud.Tag.ToString());
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Called from the ContinueWith of the container load. Both posts go to the same UI thread
        /// and run in order, so the menu item copies the button's state after ExistIndexes has been
        /// applied.
        /// </summary>
        private void EnableControls()
        {
            try
            {
                toolStripBlob.BeginInvoke(new MethodInvoker(() => btnDownloadIndex.Enabled = ExistIndexes));
                menuStrip1.BeginInvoke(new MethodInvoker(() => downloadIndexToolStripMenuItem.Enabled = btnDownloadIndex.Enabled));
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException(ex, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// Shows the placeholder, then pauses the calling thread for 1000 ms before loading the
        /// container's items on the thread pool. When called from the UI thread, that pause freezes
        /// the window for the second.
        /// </summary>
        private void StartLoadingContainerItems(String containerName)
        {
            this.ShowHideLoadImage(true);
            // EndUpdate repaints the list with the placeholder. It runs on the UI thread, because
            // this method is also called from upload threads and Mono fails to paint from them.
            lstCloud.Invoke(new MethodInvoker(lstCloud.EndUpdate));
            System.Threading.Thread.Sleep(1000);
            Task.Factory.StartNew(() => LoadContainerItems(containerName));
        }
      

        #endregion

        #endregion

        #region CloudQueue

        #endregion
        #region CloudTable
        #endregion


    }
}
