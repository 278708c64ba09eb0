/*
 * Drives the blob side of the main window. It fills lstCloud with a container's blobs and folders,
 * moves through folders, and uploads, downloads, deletes and indexes items through cloudProvider
 * and CloudIndexer. The current position lives in lstCloud.Tag as a string: empty for the
 * container list, otherwise a container name followed by backslash-separated folder names, and
 * most handlers read it to build storage paths. Listing pushes each row to the UI through Invoke,
 * while uploads and downloads share the msgResult field so that one Yes to all or No to all answer
 * covers the rest of a batch. Indexing starts on a background task before the upload loop and is
 * not awaited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using CloudHelper;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.StorageClient;
using System.Windows.Forms;


namespace AzureExplorer
{
    public partial class Main : Form
    {
        /// <summary>
        /// This method fetches the Blobs for selected containers and add them to
        /// list.
        /// </summary>
        /// <param name="containerName">Container/Folder whichs files should be listed</param>
        private void LoadContainerItems(string containerName)
        {
            // Control changes here go through Invoke or BeginInvoke so the method can run on a
            // worker thread; any failure, including one from the storage listing, goes to
            // ErrorHandler instead of the caller.
            try
            {
                // Refresh is disabled while rows are arriving, and LstEnd turns it back on after
                // the loop.
                MethodInvoker LstStart = new MethodInvoker(delegate()
                {
                    btnRefresh.Enabled = false;
                    CreateGoUpFolder();
                });
                // Invoke blocks until the UI thread has run the delegate, so the up entry is
                // added before the first blob row. As in LoadContainers, the list is not frozen
                // with BeginUpdate while rows arrive one Invoke at a time.
                lstCloud.Invoke(LstStart);

                // Items are told apart by their runtime type name; an item whose type matches none
                // of the three names gets no row.
                foreach (IListBlobItem blobitem in cloudProvider.GetBlobContainerItems(containerName))
                {
                    string itemName = "";
                    if (blobitem.GetType().Name == "CloudBlockBlob")
                    {
                        CloudBlockBlob blob = (CloudBlockBlob)blobitem;
                        // The row name is the last URI segment as it stands, still URL-encoded;
                        // for .../photos/trips/a.jpg the segments end in a.jpg.
                        itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        string url = blob.Uri.ToString();
                        // Render runs synchronously on the UI thread for each blob, so rows appear
                        // in listing order after the up entry; a null content type shows as an
                        // empty file type.
                        lstCloud.Invoke(new MethodInvoker(new ListItemRenderer { owner = this, lst = lstCloud, name = itemName, size = blob.Attributes.Properties.Length.ToString(), date = blob.Attributes.Properties.LastModifiedUtc.ToString(),
                            filetype = blob.Attributes.Properties.ContentType == null ? "" : blob.Attributes.Properties.ContentType.ToString(), itemType = "CloudBlockBlob", url = url }.Render));
                    }
                    else if (blobitem.GetType().Name == "CloudBlobDirectory")
                    {
                        CloudBlobDirectory blob = (CloudBlobDirectory)blobitem;
                        // A folder URI ends with a slash, so its last segment keeps it:
                        // .../photos/trips/ gives trips/, which the Replace below turns into trips
                        // for display.
                        itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        string url = blob.Uri.ToString();
                        // Folders carry no size or date and show the file type Folder.
                        lstCloud.Invoke(new MethodInvoker(new ListItemRenderer { owner = this, lst = lstCloud, name = itemName.Replace("/", ""), size = "", date = "", filetype = "Folder", itemType = "CloudBlobDirectory", url = url }.Render));
                    }
                    else if (blobitem.GetType().Name == "CloudBlob")
                    {
                        // Plain CloudBlob items are rendered like block blobs but carry the
                        // itemType CloudBlob.
                        CloudBlob blob = (CloudBlob)blobitem;
                        itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        string url = blob.Uri.ToString();
                        lstCloud.Invoke(new MethodInvoker(new ListItemRenderer { owner = this, lst = lstCloud, name = itemName, size = blob.Attributes.Properties.Length.ToString(), date = blob.Attributes.Properties.LastModifiedUtc.ToString(),
                            filetype = blob.Attributes.Properties.ContentType.ToString(), itemType = "CloudBlob", url = url }.Render));
                    }

                }
                // The loading indicator is hidden once the listing is exhausted, before the
                // buttons are re-enabled.
                ShowHideLoadImage(false);

                // Browsing buttons come back on; New stays disabled while a container's contents
                // are shown, since btnNew_Click only creates containers.
                MethodInvoker LstEnd = new MethodInvoker(delegate ()
                {
                    // EndUpdate redraws the list with all rows.
                    lstCloud.EndUpdate();
                    btnNew.Enabled = false;
                    btnDelete.Enabled = true;
                    btnDownload.Enabled = true;
                    btnRefresh.Enabled = true;
                    btnSearch.Enabled = true;
                    txtSearch.Enabled = true;
                });

                // BeginInvoke posts LstEnd and BtnEnable without waiting, so this method can
                // return before the buttons change; both run on the UI thread after the rows
                // already added through Invoke.
                toolStripCloudBlob.BeginInvoke(LstEnd);

                MethodInvoker BtnEnable = new MethodInvoker(delegate ()
                {
                    btnUpload.Enabled = true;
                });

                toolStripBlob.BeginInvoke(BtnEnable);
            }
            catch (Exception ex)
            {
                // GetFrame(0) of a new StackTrace is the current method, so ErrorHandler receives
                // this method's name as context.
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);
            }

        }

        /// <summary>
        /// Reusable method to add specified item to the Listview.
        /// </summary>
        /// <param name="lst">Listview in context</param>
        /// <param name="name">name of Item to be added</param>
        /// <param name="size">Size of the Blob</param>
        /// <param name="date">Creation Date of the Blob</param>
        /// <param name="filetype">FileType of the Blob</param>
        /// <param name="access">File public/non-public</param>
        /// <param name="itemType">Container/Blob/BlobDirectory</param>
        /// <param name="url">URI for the Blob/Container</param>
        private void AddItemToCloudList(ListView lst, string name, string size, string date, string filetype, string access, string itemType, string url)
        {
            // The row is built inside a delegate so lst.Invoke can run it on the thread that owns
            // the list; the columns go name, size, date, file type, item type, and the Tag holds
            // the URL.
            MethodInvoker currentMethod = delegate()
            {
                ListViewItem item = new ListViewItem(name);
                item.SubItems.Add(size);
                item.SubItems.Add(date);
                item.SubItems.Add(filetype);
                item.SubItems.Add(itemType);
                item.Tag = url;
                lst.Items.Add(item);

                // Only the file type Folder gets the closed-folder icon; an empty type and every
                // other type both get FilesIcon.
                if (filetype == "")
                {
                    item.ImageKey = "FilesIcon";
                }
                else if (filetype == "Folder")
                {
                    item.ImageKey = ":FOLDERCLOSED:";
                }
                else
                {
                    item.ImageKey = "FilesIcon";
                }
            };

            try
            {
                // Invoke waits until the row is added, so rows from successive calls keep their
                // call order.
                lst.Invoke(currentMethod);
            }
            catch (Exception ex)
            {
                
                   ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        /// <summary>
        /// This method refresh the list for content based on TAG value
        /// of the list. It covers 2 scenarios a) Containers Listing b) Blobs Listing in containers.
        /// </summary>
        private void RefreshList()
        {
            try
            {
                // An empty Tag means the container list is showing, so containers are reloaded on
                // a task and EnableControls runs once it ends, whether it finished or failed.
                if (lstCloud.Tag.ToString() == "")
                {
                    Task containerload = Task.Factory.StartNew(() => LoadContainers());
                    containerload.ContinueWith(c => EnableControls());
                }
                else
                {
                    // Otherwise the Tag is the open path, such as photos\trips, and that path is
                    // reloaded.
                    StartLoadingContainerItems(lstCloud.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                
                  ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        /// <summary>
        /// This method is used when user click on "New" for creating 
        /// new container
        /// </summary>
        /// <param name="containername">Container name</param>
        /// <returns>true, if container is created succesfully</returns>
        private bool CreateContainer(string containername)
        {
            // Names are lowercased before creation, so MyFiles is sent as myfiles; the provider's
            // result is returned as is.
            if (cloudProvider.CreateContainer(containername.ToLower()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// While deleting selected container, we are also deleting indecies from local machine
        /// And indecies from cloud(blob) - the code implemented for same is
        /// </summary>
        private void Delete()
        {
            try
            {
                // With nothing selected a prompt is shown and the method returns before the
                // confirmation dialog.
                if (lstCloud.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select item to Delete");
                    return;
                }
                if (MessageBox.Show("Do you really want to delete selected container(s) and Blobs inside it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Selected rows are handled in turn; an exception on one row jumps to the
                    // catch, and the remaining rows are not deleted.
                    for (int i = 0; i <= lstCloud.SelectedItems.Count - 1; i++)
                    {
                        // The row text is the item's name within the open location.
                        string selectedItem = lstCloud.SelectedItems[i].Text;
                        //exclude ".." from being included in delete
                        if (lstCloud.SelectedItems[i].ImageKey != ":Up-icon:")
                        {
                            // A null Tag counts as the container list, where the row name alone is
                            // the container to delete.
                            string myuri = lstCloud.Tag == null ? "" : lstCloud.Tag.ToString();
                            string itemType = lstCloud.SelectedItems[i].Tag == null ? "" : lstCloud.SelectedItems[i].Tag.ToString();
                            if (myuri != "")
                            {
                                // Inside a container the storage path joins the current Tag and
                                // the row name with a backslash: Tag photos\trips and row a.jpg
                                // give photos\trips\a.jpg.
                                myuri = myuri + @"\" + selectedItem;
                            }
                            else
                            {
                                myuri = selectedItem;
                            }
                            // Deleting a row named indexes that has no Tag clears ExistIndexes;
                            // btnUploadIndex_Click sets it back after uploading to the indexes
                            // container.
                            if (itemType == "" && selectedItem == "indexes")
                                ExistIndexes = false;

                            // The item is removed from storage first; DeleteItem reports its own
                            // failures, so the index step below still runs.
                            DeleteItem(myuri, itemType);

                            // AccountName is assigned just before Delete so the index entry is
                            // removed under the account chosen in cmbAccounts.
                            CloudIndexer.AccountName = cmbAccounts.SelectedItem.ToString();
                            CloudIndexer.Delete(myuri);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);  
                
            }
        }

        private void DeleteItem(string uri, string itemType)
        {
            try
            {
                string containerName = lstCloud.Tag.ToString();
                // The path, backslash-separated from container to item, and the type string go to
                // the provider unchanged.
                cloudProvider.DeleteItem(uri, itemType, true);
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name); 
            }
        }

        /// <summary>
        /// This method uploads seleted file from explorer to blob
        /// storage. It also deals with compression and encryption
        /// <param name="uploadItem">Specific file/folder uri to be uploaded</param>
        /// <param name="ParentDir">this is used internally for recursive calls</param>
        /// </summary>
        private void Upload(string uploadItem,string ParentDir)        
        {
            try
            {
                // The current Tag names the target, so uploads land in whatever container or
                // folder is open in lstCloud.
                string containerName = lstCloud.Tag.ToString();
                FileAttributes attr = File.GetAttributes(uploadItem);

                //detect whether its a directory or file
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    DirectoryInfo directory = new DirectoryInfo(uploadItem);
                    foreach (FileInfo file in directory.EnumerateFiles())
                    {
                        // Files go under a folder path built from ParentDir and the directory
                        // name: uploading C:\docs with ParentDir empty puts its files under docs,
                        // and the recursive call for C:\docs\sub puts those under docs\sub.
                        // Encryption, compression and indexing follow the toolbar and menu toggles
                        // on every call.
                        cloudProvider.UploadBlob(file.FullName, containerName, ParentDir == ""? directory.Name : ParentDir + "\\" + directory.Name, btnEncrypt.Checked, btnCompress.Checked, tsMenuIndexing.Checked);
                    }
                    foreach (DirectoryInfo dir in directory.EnumerateDirectories())
                    {
                        // Subdirectories recurse with the accumulated path as their ParentDir, so
                        // the whole local tree is walked.
                        Upload(dir.FullName, ParentDir == "" ? directory.Name : ParentDir + "\\" + directory.Name);
                    }
                }
                else
                {
                    cloudProvider.UploadBlob(uploadItem, containerName,"", btnEncrypt.Checked, btnCompress.Checked, tsMenuIndexing.Checked);
                }
            }
            catch (FileNotFoundException ex)
            {
                // A missing local file shows its message in a box instead of going to
                // ErrorHandler.
                MessageBox.Show(ex.Message, Application.ProductName);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);                 
            }
        }

        /// <summary>
        /// Method to test if a blob of specific name already exist or not
        /// </summary>
        /// <param name="uploadItem">O/p: returns true if file exist</param>
        /// <returns></returns>
        private bool IsBlobExist(string uploadItem)
        {
            bool exist = false;
            // Compares the row text exactly, case included, against every row now shown, including
            // folders and the up entry; rows outside the open location are not checked.
            foreach (ListViewItem lstitem in lstCloud.Items)
            {
                if (lstitem.Text == uploadItem)
                {
                    exist = true;
                    break;
                }
            }
            return exist;
        }

        /// <summary>
        /// This adds a dummy '..' folder, to be used internally in code.
        /// when user clicks on folder then it enters the folder and 
        /// '..' folder is used to go one level up in folder hierearchy
        /// </summary>
        private void CreateGoUpFolder()
        {
            try
            {
                // The up entry is recognised by its ImageKey :Up-icon:, not by its three-dot text,
                // so Delete skips it and lstCloud_ItemActivate treats it as going up; it touches
                // lstCloud directly and gets two empty sub-items.
                ListViewItem item = new ListViewItem("...");
                item.Font = new Font(System.Drawing.FontFamily.GenericMonospace, 12, System.Drawing.FontStyle.Bold);
                item.ImageKey = ":Up-icon:";
                item.SubItems.Add("");
                item.SubItems.Add("");
                lstCloud.Items.Add(item);
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        /// <summary>
        /// This method is to load the settings containing the drive options to be shown
        /// in the combobox
        /// </summary>
        private void LoadBlobOptions()
        {
            // Drives are loaded first so the selection below has items; when any drives are
            // present the third entry is selected.
            LoadDrives();
            if (cbDrive.Items.Count > 0)
            {
                cbDrive.SelectedIndex = 2;
            }
            // Last-used options are restored after the drive choice, then the context menu is
            // attached and Clear is disabled.
            LoadLastOptions();
            lstCloud.ContextMenuStrip = mnuStrip;
            btnClear.Enabled = false;
        }

        /// <summary>
        /// This method handles download for Blobs from CloudServer
        /// </summary>
        /// <param name="itemType">Type of Item to be downloaded</param>
        /// <param name="downloadItem">The uri corresponding to downloading item</param>
        /// <param name="toLocation">Physical location where it has to be downloaded</param>
        private void Download(string itemType, string downloadItem, string toLocation)
        {
            try
            {
                // The itemType string picks the path: a folder recurses over its listing,
                // CloudBlob uses DownloadBlob, and any other type, such as the CloudBlockBlob
                // passed by DownloadContainerItems, uses DownloadBlockBlob.
                if (itemType == "CloudBlobDirectory")
                {
                    foreach (IListBlobItem blobitem in cloudProvider.GetBlobContainerItems(downloadItem))
                    {
                        if (File.Exists(toLocation))
                        {
                            // msgResult is a field shared across the batch: once it holds YesToAll
                            // or NoToAll no more prompts appear, and that answer decides every
                            // later clash.
                            if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                            {
                                msgResult = extended_Message_Box("File " + (new FileInfo(toLocation)).Name + " already exist.", msgResult);
                            }
                        }

                        if (blobitem.GetType().Name == "CloudBlobDirectory")
                        {
                            // Folder names are URL-decoded and lose their slash: a last segment
                            // my%20folder/ becomes my folder, which extends both the storage path
                            // and the local path for the recursive call.
                            string folderName = System.Web.HttpUtility.UrlDecode(blobitem.Uri.Segments[blobitem.Uri.Segments.Length - 1]).Replace("/", "");
                            string folderPath = downloadItem + "\\" + folderName;
                            Download("CloudBlobDirectory", folderPath, Path.Combine(toLocation, folderName));

                        }
                        else
                        {
                            // The local folder is created only when a file is about to be written
                            // into it; deeper calls create their own folders.
                            if (!Directory.Exists(toLocation))
                            {
                                Directory.CreateDirectory(toLocation);
                            }

                            // The local file name is the decoded last segment, so a%20b.txt is
                            // saved as a b.txt; an existing file is overwritten only after a Yes
                            // or YesToAll answer.
                            if (File.Exists(Path.Combine(toLocation, System.Web.HttpUtility.UrlDecode(blobitem.Uri.Segments[blobitem.Uri.Segments.Length - 1]).ToString())))
                            {
                                if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                                {
                                    msgResult = extended_Message_Box("File " + (new FileInfo(System.Web.HttpUtility.UrlDecode(blobitem.Uri.Segments[blobitem.Uri.Segments.Length - 1]).ToString())).Name + " already exist.", msgResult);
                                }
                                if (msgResult == MsgResult.Yes || msgResult == MsgResult.YesToAll)
                                {
                                    // The whole blob URL is URL-decoded before it is handed to
                                    // DownloadBlob.
                                    cloudProvider.DownloadBlob(System.Web.HttpUtility.UrlDecode(blobitem.Uri.AbsoluteUri), Path.Combine(toLocation, System.Web.HttpUtility.UrlDecode(blobitem.Uri.Segments[blobitem.Uri.Segments.Length - 1]).ToString()));
                                }
                            }
                            else
                            {
                                // No clash, so the blob is fetched without asking.
                                cloudProvider.DownloadBlob(System.Web.HttpUtility.UrlDecode(blobitem.Uri.AbsoluteUri), Path.Combine(toLocation, System.Web.HttpUtility.UrlDecode(blobitem.Uri.Segments[blobitem.Uri.Segments.Length - 1]).ToString()));
                            }
                        }
                    }
                }
                else if (itemType == "CloudBlob")
                {
                    // For a single blob toLocation is the full local file path; with No or NoToAll
                    // the existing file is kept and nothing is fetched.
                    if (File.Exists(toLocation))
                    {
                        if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                        {
                            msgResult = extended_Message_Box("Folder " + (new FileInfo(toLocation)).Name + " already exist.", msgResult);
                        }
                        if (msgResult == MsgResult.Yes || msgResult == MsgResult.YesToAll)
                        {
                            cloudProvider.DownloadBlob(downloadItem, toLocation);
                        }
                    }
                    else
                    {
                        cloudProvider.DownloadBlob(downloadItem, toLocation);
                    }
                }
                else
                {
                    // Any other type goes through DownloadBlockBlob under the same overwrite rule.
                    if (File.Exists(toLocation))
                    {
                        if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                        {
                            msgResult = extended_Message_Box("Folder " + (new FileInfo(toLocation)).Name + " already exist.", msgResult);
                        }
                        if (msgResult == MsgResult.Yes || msgResult == MsgResult.YesToAll)
                        {
                            cloudProvider.DownloadBlockBlob(downloadItem, toLocation);
                        }
                    }
                    else
                    {
                        cloudProvider.DownloadBlockBlob(downloadItem, toLocation);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void lstCloud_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // The selected rows are copied into an array sized to the selection, then wrapped
                // under the format name that lstCloud_DragEnter and lstCloud_DragDrop look for.
                ListViewItem[] dragItems = new ListViewItem[lstCloud.SelectedItems.Count];

                for (int i = 0; i <= lstCloud.SelectedItems.Count - 1; i++)
                {
                    dragItems[i] = lstCloud.SelectedItems[i];
                }
                // Only the Copy effect is offered, and DoDragDrop blocks until the drop ends.
                lstCloud.DoDragDrop(new DataObject("System.Windows.Forms.ListViewItem()", dragItems), DragDropEffects.Copy);
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void lstSearch_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Delete and New are turned off while the search results list is visible and back
                // on when it hides.
                if (lstSearch.Visible)
                {
                    btnDelete.Enabled = false;
                    btnNew.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                    btnNew.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void DownloadContainerItems(string containerName, string downloadLocation)
        {
            try
            {
                // Each item directly under containerName is either downloaded into
                // downloadLocation or, when empty, deleted; folders are handed to Download for
                // recursion.
                foreach (IListBlobItem blobitem in cloudProvider.GetBlobContainerItems(containerName))
                {
                    if (blobitem.GetType().Name == "CloudBlockBlob")
                    {
                        CloudBlockBlob blob = (CloudBlockBlob)blobitem;
                        string itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        // The path passed on is the parent segment plus the name: for
                        // .../photos/a.jpg the segments end in photos/ and a.jpg, giving
                        // photos/a.jpg.
                        string blobPath = blob.Uri.Segments[blob.Uri.Segments.Length - 2].ToString() + blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        // Blobs of length 0 or less are deleted from storage here instead of being
                        // downloaded. DeleteItem takes the blob's path in its container; its URL
                        // would name the whole container for deletion.
                        if (blob.Attributes.Properties.Length <= 0)
                        {
                            // The name is URL-decoded to match the stored path, so a%20b.txt is
                            // deleted as a b.txt.
                            DeleteItem(containerName + "\\" + System.Web.HttpUtility.UrlDecode(itemName), blob.GetType().Name);
                        }
                        else
                        {
                            // Non-empty blobs are saved under their still-encoded last segment
                            // inside downloadLocation.
                            Download("CloudBlockBlob", blobPath, Path.Combine(downloadLocation, itemName));
                        }
                    }
                    else if (blobitem.GetType().Name == "CloudBlobDirectory")
                    {
                        CloudBlobDirectory blob = (CloudBlobDirectory)blobitem;
                        string itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        // As Download's own folders: the folder's path in the container, mirrored
                        // under the download location.
                        string folderName = System.Web.HttpUtility.UrlDecode(itemName).Replace("/", "");
                        Download("CloudBlobDirectory", containerName + "\\" + folderName, Path.Combine(downloadLocation, folderName));
                    }
                    else if (blobitem.GetType().Name == "CloudBlob")
                    {
                        CloudBlob blob = (CloudBlob)blobitem;
                        string itemName = blob.Uri.Segments[blob.Uri.Segments.Length - 1].ToString();
                        // Same rule as block blobs: a length of 0 or less deletes the blob,
                        // anything longer downloads it through the CloudBlob path.
                        if (blob.Attributes.Properties.Length <= 0)
                        {
                            DeleteItem(containerName + "\\" + System.Web.HttpUtility.UrlDecode(itemName), blob.GetType().Name);
                        }
                        else
                        {
                            Download("CloudBlob", blob.Uri.Segments[blob.Uri.Segments.Length - 2].ToString() + itemName, Path.Combine(downloadLocation, itemName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void lstCloud_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Without a selected account nothing is uploaded; this check runs before the Tag
                // is read.
                if (cloudProvider == null)
                {
                    MessageBox.Show("Please select valid cloud Account");
                    return;
                }
                //if root element - dont perform upload
                if (lstCloud.Tag.ToString() != "")
                {
                    // Each dropped row's Tag is later read as a local path by Upload; if any row
                    // already belongs to lstCloud, the drag came from this list onto itself and
                    // the whole drop is ignored.
                    ListViewItem[] dragDropItems = (ListViewItem[])e.Data.GetData("System.Windows.Forms.ListViewItem()");
                    foreach (ListViewItem item in dragDropItems)
                    {
                        if (lstCloud.Items.Contains(item))
                        {
                            return;
                        }
                    }
                    // Indexing starts on a background task before any upload and is not awaited,
                    // so indexing and uploads overlap.
                    PerformIndexing(dragDropItems);

                    // The overwrite answer is reset for each drop so a YesToAll from an earlier
                    // batch does not carry over.
                    msgResult = MsgResult.None;
                    foreach (ListViewItem item in dragDropItems)
                    {
                        // A name already shown in the open location is uploaded only after Yes or
                        // YesToAll, while new names upload straight away.
                        if (IsBlobExist(item.Text))
                        {
                            if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                            {
                                msgResult = extended_Message_Box("File " + item.Text + " already exist.", msgResult);
                            }
                            if (msgResult == MsgResult.Yes || msgResult == MsgResult.YesToAll)
                                Upload(item.Tag.ToString(), "");
                        }
                        else
                        {
                            Upload(item.Tag.ToString(), "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void lstCloud_DragEnter(object sender, DragEventArgs e)
        {
            try
            {  
                //performing validation for folder and items in it
                if (lstCloud.Tag == null || lstCloud.Tag.ToString() == "")
                {
                    e.Effect = DragDropEffects.None;
                }
                else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()"))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
            
        }

        private void lstCloud_ItemActivate(object sender, EventArgs e)
        {
            try
            {
                // Activation acts on the first selected row only.
                if (lstCloud.SelectedItems.Count <= 0)
                {
                    return;
                }

                if (lstCloud.SelectedItems[0].ImageKey == ":Up-icon:")
                {
                    // Going up drops the last backslash part of the Tag, so photos\trips becomes
                    // photos and is reloaded; a Tag with no backslash is a container root, so the
                    // container list is reloaded on a task instead.
                    if (lstCloud.Tag.ToString().Contains("\\"))
                    {
                        String uri = lstCloud.Tag.ToString();
                        uri = uri.Substring(0, uri.LastIndexOf(@"\"));
                        lstCloud.Tag = uri;
                        StartLoadingContainerItems(lstCloud.Tag.ToString());
                    }
                    else
                    {
                        Task containerload = Task.Factory.StartNew(() => LoadContainers());
                        containerload.ContinueWith(c => EnableControls());
                    }
                }
                else if (lstCloud.Tag.ToString() == "")
                {
                    // On the container list the row text is the container name and becomes the
                    // whole Tag.
                    string ContainerName = lstCloud.SelectedItems[0].SubItems[0].Text;
                    lstCloud.Tag = ContainerName;
                    StartLoadingContainerItems(ContainerName);
                }
                else
                {
                    // Inside a container only rows whose fourth column reads CloudBlobDirectory
                    // open, and the folder name is appended after a backslash: photos plus trips
                    // gives photos\trips. Other rows do nothing here.
                    if (lstCloud.SelectedItems[0].SubItems[3].Text == "CloudBlobDirectory")
                    {
                        lstCloud.Tag = lstCloud.Tag + @"\" + lstCloud.SelectedItems[0].SubItems[0].Text;
                        StartLoadingContainerItems(lstCloud.Tag.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
               
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);
            }
        }

        private void tmrLoading_Tick(object sender, EventArgs e)
        {
            // Each tick advances a spinner: empty starts at --, then \, |, / and back to --; any
            // other text has no case and stays unchanged.
            switch (lblStatus.Text)
            {
                case "":
                    lblStatus.Text = "--";
                    break;
                case "--":
                    lblStatus.Text = @"\";
                    break;
                case @"\":
                    lblStatus.Text = "|";
                    break;
                case "|":
                    lblStatus.Text = "/";
                    break;
                case "/":
                    lblStatus.Text = "--";
                    break;    
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // A placeholder row named newcontainer is appended, kept in the item field and put
                // into edit mode; lstCloud_AfterLabelEdit decides whether it becomes a real
                // container.
                lstCloud.LabelEdit = true;
                item = new ListViewItem("newcontainer", 0);
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("Container");
                item.SubItems.Add("Non Public");
                lstCloud.Items.Add(item);
                lstCloud.Items[lstCloud.Items.Count - 1].BeginEdit();
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void btnNewAccount_Click(object sender, EventArgs e)
        {
            CreateNewAccount();
        }
        
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void lstCloud_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // A null label means the edit was cancelled or left unchanged, and the placeholder
                // is removed; a label that is empty or holds a space or underscore reopens the
                // edit for another try.
                if (e.Label == null || e.Label.Contains(" ") || e.Label == "" || e.Label.Contains(@"_"))
                {
                    if (e.Label == null)
                    {
                        e.CancelEdit = true;
                        lstCloud.LabelEdit = false;
                        // The last row is removed because btnNew_Click appended the placeholder
                        // there.
                        lstCloud.Items[lstCloud.Items.Count - 1].Remove();
                        lblCurrentTask.Text = "Operation cancelled...";
                    }
                    else
                    {
                        e.CancelEdit = true;
                        lstCloud.Items[e.Item].BeginEdit();
                        lblCurrentTask.Text = "Invalid container Name ....";
                    }
                }
                else
                {
                    // A valid label goes lowercased through CreateContainer; if creation fails the
                    // edit is cancelled and the placeholder removed, and label editing is switched
                    // off either way.
                    if (!(CreateContainer(e.Label)))
                    {
                        e.CancelEdit = true;
                        lstCloud.Items[lstCloud.Items.Count - 1].Remove();
                    }
                    lstCloud.LabelEdit = false;
                }
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void PerformIndexing(ListViewItem[] lstItems)
        {
            try
            {
                // Indexing is skipped entirely when the menu toggle is off.
                if (!tsMenuIndexing.Checked)
                    return;
                // The Tag and account name are read here on the calling thread and passed to the
                // task as values.
                string containerlocation = lstCloud.Tag.ToString();
                string AccountName = cmbAccounts.SelectedItem.ToString();
                btnIndexProgress.Visible = true;
                // btnIndexProgress is shown before the task starts, and IndexingComplete hides it
                // in the continuation, which runs whether indexing succeeded or failed.
                Task IndexUpdate = Task.Factory.StartNew(() => StartFileIndexing(lstItems, containerlocation, AccountName));
                IndexUpdate.ContinueWith((c) => IndexingComplete());
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void StartFileIndexing(ListViewItem[] lstItems, string container, string AccountName)
        {
            try
            {
                for (int i = 0; i <= lstItems.Length - 1; i++)
                {
                    // Each row's Tag is a local path; GetAttributes throws for a missing path, and
                    // a FileNotFoundException ends the loop with a message, leaving later rows
                    // unindexed.
                    string uploadItem = lstItems[i].Tag.ToString();
                    FileAttributes attr = File.GetAttributes(uploadItem);
                    // AccountName is assigned before each IndexFile call, which gets the local
                    // path, the explorer's current folder and the target container.
                    CloudIndexer.AccountName = AccountName;
                    CloudIndexer.IndexFile(uploadItem, explorer.currentPath, container);
                }

            }
            catch (FileNotFoundException ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName);
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);                 
            }
        }

        private void btnUploadIndex_Click(object sender, EventArgs e)
        {
            try
            {
                if (cloudProvider == null)
                    return;
                // The indexes container is created first, then every file directly inside the
                // account's _Index folder under APP_DATA_PATH is uploaded to its root with
                // encryption, compression and indexing all off.
                cloudProvider.CreateContainer("indexes");
                string AccountName = cmbAccounts.SelectedItem.ToString();
                string indexDir = CloudIndexer.APP_DATA_PATH + "\\" + AccountName + "_Index";
                DirectoryInfo directory = new DirectoryInfo(indexDir);
                if (directory.Exists)
                {
                    foreach (FileInfo file in directory.EnumerateFiles())
                    {
                        cloudProvider.UploadBlob(file.FullName, "indexes", "", false, false, false);
                    }
                }
                // ExistIndexes is set even when the local index folder does not exist and nothing
                // was uploaded.
                ExistIndexes = true;
            }
            catch (NullReferenceException)
            {
                // No account is selected in cmbAccounts.
                MessageBox.Show("Please select a cloud Account");
            }
            catch (Exception ex)
            {
                ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);  
            }
        }

        private void IndexingComplete()
        {
            try
            {
                // Hides the progress marker shown by PerformIndexing.
                btnIndexProgress.Visible = false;
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // Uploads come from the file explorer's selection, not a drop, but follow the same
                // order as lstCloud_DragDrop: account check, open container check, indexing, then
                // per-item overwrite prompts.
                if (explorer.fileExplorerList.SelectedItems.Count <= 0)
                {
                    MessageBox.Show("Please select file or folder to upload");
                }
                else
                {
                    if (cloudProvider == null)
                    {
                        MessageBox.Show("Please select a cloud Account");
                        return;
                    }
                    if (lstCloud.Tag.ToString() == "")
                    {
                        MessageBox.Show("Please select container");
                        return;
                    }

                    // The selection is copied into an array so PerformIndexing gets a fixed set of
                    // rows before the upload loop starts.
                    ListViewItem[] dragItems = new ListViewItem[explorer.fileExplorerList.SelectedItems.Count];
                    for (int i = 0; i < dragItems.Length; i++)
                        dragItems[i] = explorer.fileExplorerList.SelectedItems[i];
                    PerformIndexing(dragItems);
                    msgResult = MsgResult.None;
                    for (int i = 0; i <= explorer.fileExplorerList.SelectedItems.Count - 1; i++)
                    {
                        dragItems[i] = explorer.fileExplorerList.SelectedItems[i];

                        if (IsBlobExist(dragItems[i].Text))
                        {
                            if (msgResult != MsgResult.NoToAll && msgResult != MsgResult.YesToAll)
                            {
                                msgResult = extended_Message_Box("File " + dragItems[i].Text + " already exist.", msgResult);
                            }
                            if (msgResult == MsgResult.Yes || msgResult == MsgResult.YesToAll)
                                Upload(dragItems[i].Tag.ToString(), "");
                        }
                        else
                        {
                            Upload(dragItems[i].Tag.ToString(), "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);  
            }
            
        }

        private void indexingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The toggle is mirrored onto the second menu item and saved to user settings so
                // it persists across runs.
                tsMenuIndexing.Checked = !tsMenuIndexing.Checked;
                indexContainsToolStripMenuItem.Checked = tsMenuIndexing.Checked;
                AzureExplorer.Properties.Settings.Default.Indexing = tsMenuIndexing.Checked;
                AzureExplorer.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                
                 ErrorHandler.HandleException (ex,new StackTrace().GetFrame(0).GetMethod().Name);   
            }
        }
    }
}
