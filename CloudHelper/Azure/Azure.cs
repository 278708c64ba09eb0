/*
 * Implements CloudProvider over the Azure storage client: it lists containers and blobs, moves
 * files up and down on background tasks, deletes blobs, folders and containers, and reads or sets
 * access levels and metadata flags. Transfers share two 200-slot arrays. A slot index is both the
 * task's place and its progress id; its token source lets the cancel methods stop the copy loop,
 * and a continuation empties the slot. Deletions are tracked apart, in DeleteTasks under a lock,
 * so a container goes only after its last blob. InitializeProvider must run first, since every
 * call uses blobClient.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.StorageClient;
using System.Data.Services.Client;
using System.Xml.Linq;

namespace CloudHelper.Azure
{
    public class Azure : CloudProvider
    {
        /// <summary>
        /// Assigned only by InitializeProvider; every storage call goes through this one client.
        /// </summary>
        private CloudBlobClient blobClient;
        /// <summary>
        /// A null slot is free. The slot index is the SeqId that transfers report through
        /// UploadStatus, and the id CancelBlobUpload takes.
        /// </summary>
        private Task[] uploadTasks = new Task[200];
        /// <summary>
        /// Parallel to uploadTasks: entry i is the cancellation source that the task in slot i
        /// polls.
        /// </summary>
        private CancellationTokenSource[] uploadTokenSource = new CancellationTokenSource[200];
        internal delegate void UploadBlobStreamDelegate(CloudBlob blob, string sourceFile);
        /// <summary>
        /// Ids of deletion tasks still running; locking its SyncRoot also guards DeleteContainers.
        /// </summary>
        private ArrayList DeleteTasks = new ArrayList();
        /// <summary>
        /// Names of containers to delete once DeleteTasks becomes empty; a name is held at most
        /// once.
        /// </summary>
        private ArrayList DeleteContainers = new ArrayList();
        /// <summary>
        /// Raised from task threads, so handlers run off the UI thread.
        /// </summary>
        public override event UploadStatusDelegate UploadStatus;
        public override event GeneralBlobDelegate GenericBlobEvent;
        /// <summary>
        /// The choice between development storage and the real account comes from the static
        /// CloudAccount.DevStorage flag.
        /// </summary>
        public override void InitializeProvider(CloudAccount cloudAccount)
        {
            if (CloudAccount.DevStorage)
            {
                blobClient = AzureAccount.GetDevelopmentStorageAccount().CreateCloudBlobClient();
            }
            else
            {
                blobClient = AzureAccount.GetStorageAccount().CreateCloudBlobClient();
            }
        }
        /// <summary>
        /// Downloads a CloudBlob Object to local file.
        /// Replaces existing file.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public override void DownloadBlob(string from, string to)
        {
            // Returns at once; the copy runs on a task in a free slot.
            CloudBlob blob = blobClient.GetBlobReference(from);
            int FreeThread = GetFreeUploadThread();
            // The source is stored before the task starts, because the copy loop reads
            // uploadTokenSource[FreeThread] on its first pass.
            uploadTokenSource[FreeThread] = new CancellationTokenSource();
            // FreeThread is a local per call, so each lambda keeps its own slot. If the token is
            // cancelled before the task starts, the body never runs.
            uploadTasks[FreeThread] = Task.Factory.StartNew(() => DownloadBlobStream(FreeThread, blob, to), uploadTokenSource[FreeThread].Token);
            // The continuation runs whether the task finished, faulted or was cancelled, so the
            // slot is always freed.
            uploadTasks[FreeThread].ContinueWith((tsk) => FreeCompletedTasks(FreeThread));

        }
        /// <summary>
        /// Downloads a CloudBlob Object to local file.
        /// Replaces existing file.
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        public override void DownloadBlockBlob(string from, string to)
        {
            // Same slot handling as DownloadBlob, with a block blob reference.
            CloudBlockBlob blob = blobClient.GetBlockBlobReference(from);
            int FreeThread = GetFreeUploadThread();
            uploadTokenSource[FreeThread] = new CancellationTokenSource();
            uploadTasks[FreeThread] = Task.Factory.StartNew(() => DownloadBlockBlobStream(FreeThread, blob, to), uploadTokenSource[FreeThread].Token);
            uploadTasks[FreeThread].ContinueWith((tsk) => FreeCompletedTasks(FreeThread));

        }

        /// <summary>
        /// Returns Blob Properties
        /// </summary>
        /// <param name="blob"></param>
        /// <returns></returns>
        public override BlobPropertiesEntity GetBlobProperty(BlobPropertiesEntity blob)
        {
            return null;
        }
        /// <summary>
        /// Checks if a virtual directory exists in a given container in the blob.
        /// </summary>
        /// <param name="from">File to be Uploaded</param>
        /// <param name="to">Container Name</param>
        /// <param name="targetdir">Virtual Directory Name</param>
        /// <returns></returns>
        public override bool BlobDirectoryExists(string from, string to, string targetdir)
        {
            // For example, from "C:\data\a.txt" with targetdir "docs" gives "docs\a.txt"; an empty
            // targetdir gives just "a.txt".
            string filename = "";
            if (targetdir == "")
                filename = Path.GetFileName(from);
            else
                filename = targetdir + "\\" + Path.GetFileName(from);

            CloudBlobContainer blobContainer = blobClient.GetContainerReference(to);
            // True when listing under that name as a directory prefix returns at least one item.
            return blobContainer.GetDirectoryReference(filename).ListBlobs().Count() > 0;
        }
        /// <summary>
        /// Checks if the Blob Exists
        /// </summary>
        /// <param name="from">File to be Uploaded</param>
        /// <param name="to">Container Name</param>
        /// <param name="targetdir">Virtual Directory Name</param>
        /// <returns></returns>
        public override bool BlobExists(string from, string to, string targetdir)
        {
            string filename = "";
            if (targetdir == "")
                filename = Path.GetFileName(from);
            else
                filename = targetdir + "\\" + Path.GetFileName(from);

            CloudBlobContainer blobContainer = blobClient.GetContainerReference(to);
            CloudBlob blob = blobContainer.GetBlobReference(filename);
            try
            {
                // FetchAttributes makes a request to storage. Success means the blob exists,
                // ResourceNotFound means false, and any other storage error is rethrown.
                blob.FetchAttributes();
                return true;
            }
            catch (StorageClientException ce)
            {
                if (ce.ErrorCode == StorageErrorCode.ResourceNotFound)
                    return false;
                else
                    throw;
            }
        }
        /// <summary>
        /// Uploads a file to the given container in the blob
        /// </summary>
        /// <param name="from">Full qualified path to the file</param>
        /// <param name="to">Container Name to which file is to be uploaded</param>
        /// <param name="targetdir">Virtual Directory Name</param>
        /// <param name="Encrypt">Should File be Encrypted</param>
        /// <param name="Compress">Should File be Compressed</param>
        /// <param name="Index">Should File be indexed</param>
        public override void UploadBlob(string from, string to, string targetdir, bool Encrypt, bool Compress, bool Index)
        {
            // Compression adds ".gz" to the blob name, e.g. "docs\a.txt.gz"; the local file keeps
            // its name.
            string filename = "";
            if (Compress)
                filename = targetdir == "" ? Path.GetFileName(from) + ".gz" : targetdir + "\\" + Path.GetFileName(from) + ".gz";
            else
                filename = targetdir == "" ? Path.GetFileName(from) : targetdir + "\\" + Path.GetFileName(from);

            CloudBlobContainer blobContainer;
            blobContainer = blobClient.GetContainerReference(to);
            CloudBlob blob = blobContainer.GetBlobReference(filename);
            // The flags are set on the blob object before the task starts. GetExtendedProperties
            // and the download methods later read these same keys.
            if (Encrypt)
                blob.Metadata.Add("encrypted", "yes");
            if (Compress)
                blob.Metadata.Add("compress", "yes");
            if (Index)
                blob.Metadata.Add("indexed", "yes");
            int FreeThread = GetFreeUploadThread();
            uploadTokenSource[FreeThread] = new CancellationTokenSource();
            uploadTasks[FreeThread] = Task.Factory.StartNew(() => UploadBlobStream(FreeThread, blob, from, Encrypt, Compress), uploadTokenSource[FreeThread].Token);
            uploadTasks[FreeThread].ContinueWith((tsk) => FreeCompletedTasks(FreeThread));

        }
        /// <summary>
        /// Runs as a continuation on a pool thread. The slot is emptied before AllTasksCompleted
        /// runs, so the task just ended no longer counts.
        /// </summary>
        private void FreeCompletedTasks(int taskId)
        {
            uploadTasks[taskId].Dispose();
            uploadTasks[taskId] = null;
            GenericBlobEvent(true, "Done", AllTasksCompleted());
            return;
        }
        /// <summary>
        /// Returns if the Cloud Upload is Complete
        /// </summary>
        /// <returns>if all files are uploaded</returns>
        public override bool AllTasksCompleted()
        {
            // Empty slots count as done. A task still in its slot counts only when
            // RanToCompletion, so a running, faulted or cancelled one gives false.
            bool allTasksCompleted = true;
            for (int i = 0; i <= uploadTasks.Length - 1; i++)
            {
                if (uploadTasks[i] != null)
                {
                    if (uploadTasks[i].Status != TaskStatus.RanToCompletion)
                        allTasksCompleted = false;
                }
            }
            return allTasksCompleted;
        }
        /// <summary>
        /// Cancels an upload task when a CancelUpload Event is fired
        /// </summary>
        public override void CancelBlobUpload(int Id)
        {

            // Sets the flag that the copy loop checks before each 128 KB chunk, so the transfer
            // stops at the next chunk boundary.
            uploadTokenSource[Id].Cancel();
            uploadTokenSource[Id].Dispose();
        }
        /// <summary>
        /// Downloads share the upload task and token arrays, so one download is cancelled by its id
        /// through CancelBlobUpload; this cancels every transfer still running.
        /// </summary>
        public override void CancelBlobDownload()
        {
            // Cancels every slot that holds both a task and a token source; the loops stop at
            // their next chunk.
            for (int i = 0; i <= uploadTasks.Length - 1; i++)
            {
                if (uploadTasks[i] != null && uploadTokenSource[i] != null)
                    uploadTokenSource[i].Cancel();
            }
        }
        /// <summary>
        /// Deletes the Blob
        /// </summary>
        /// <param name="uri">URI of the Blob</param>
        /// <returns>Returns the object deleted containers are not deleted</returns>
        public override bool DeleteBlob(string uri)
        {
            return true;
        }
        /// <summary>
        /// Used only for Deleting the Container or the Block Blob
        /// Do not use for deleting Cloud Block or Cloud Item
        /// </summary>
        /// <param name="itemURI"></param>
        /// <param name="itemType"></param>
        public override void DeleteItem(string itemURI, string itemType, bool showStatus)
        {

            // For example, "photos\trips\a.jpg" gives container "photos" and item "trips\a.jpg",
            // and the container is kept. A bare "photos" names the container itself and marks it
            // for deletion.
            string container = "";
            List<CloudEntity> lstCloudItems = new List<CloudEntity>();
            string sendContainerForDelete = "";

            if (itemURI.Contains("\\"))
            {
                container = itemURI.Substring(0, itemURI.IndexOf("\\"));
                itemURI = itemURI.Substring(itemURI.IndexOf("\\") + 1, itemURI.Length - itemURI.IndexOf("\\") - 1);
                sendContainerForDelete = "";

            }
            else
            {
                container = itemURI;
                sendContainerForDelete = container;
            }

            CloudBlobContainer blobContainer = blobClient.GetContainerReference(container);

            // itemType picks what is collected: a single blob, everything under a directory, or,
            // for "", everything in the container. Any other type collects nothing.
            if (itemType == "CloudBlob")
                lstCloudItems.Add(new CloudEntity(itemURI, "CloudBlob"));
            else if (itemType == "CloudBlockBlob")
                lstCloudItems.Add(new CloudEntity(itemURI, "CloudBlockBlob"));
            else if (itemType == "CloudBlobDirectory")
            {
                CloudBlobDirectory cloudDir = blobContainer.GetDirectoryReference(itemURI);
                GetAllCloudItems(lstCloudItems, cloudDir);
            }
            else if (itemType == "")
            {
                GetAllCloudItems(lstCloudItems, blobContainer);
            }

            if (lstCloudItems.Count <= 0)
            {
                // Only a container handed in by name goes; an empty folder leaves its container.
                if (sendContainerForDelete != "")
                    blobContainer.Delete();
                // With nothing to delete, "Done" is reported at once, after deleting the container
                // when one was named.
                GenericBlobEvent(true, "Done", true);
            }
            else
            {
                // Every task is counted before any of them can end, so the count reaches zero only
                // once all of them have.
                lock (DeleteTasks.SyncRoot)
                {
                    foreach (CloudEntity cloudEnt in lstCloudItems)
                    {
                        // Copied into loop locals so each task's lambda captures its own URI and
                        // type.
                        string URI = cloudEnt.CloudURI;
                        string type = cloudEnt.URIType;
                        // Each item gets its own task; blobs are deleted in parallel.
                        Task delTask = Task.Factory.StartNew(() => BeginDelete(blobContainer, URI, type, -1, showStatus));
                        DeleteTasks.Add(delTask.Id);
                        // delTask is declared inside the loop, so each continuation passes its own
                        // id. All of them carry the same container name.
                        delTask.ContinueWith((tsk) => DeletionComplete(sendContainerForDelete, delTask.Id,showStatus));
                    }
                }
            }
        }
        /// <summary>
        /// Gets Extended Properties of a Cloud Entity
        /// </summary>
        /// <param name="cloudEntity"></param>
        /// <returns>CloudEntity of the entity passed with extended Properties</returns>
        public override CloudEntity GetExtendedProperties(CloudEntity cloudEntity)
        {
            // Reads the three metadata flags for either blob kind, storing each value or "no" when
            // the key is absent. A blob uploaded with only Compress gives "no", "yes", "no". Other
            // URI types are returned unchanged.
            if (cloudEntity.URIType == "CloudBlob")
            {
                CloudBlob blob = blobClient.GetBlobReference(cloudEntity.CloudURI);
                blob.FetchAttributes();
                if (blob.Metadata["encrypted"] != null)
                    cloudEntity.Encrypted = blob.Metadata["encrypted"].ToString();
                else
                    cloudEntity.Encrypted = "no";

                if (blob.Metadata["compress"] != null)
                    cloudEntity.Compress = blob.Metadata["compress"].ToString();
                else
                    cloudEntity.Compress = "no";

                if (blob.Metadata["indexed"] != null)
                    cloudEntity.Indexed = blob.Metadata["indexed"].ToString();
                else
                    cloudEntity.Indexed = "no";

            }
            // Same reads through a block blob reference.
            if (cloudEntity.URIType == "CloudBlockBlob")
            {
                CloudBlockBlob blob = blobClient.GetBlockBlobReference(cloudEntity.CloudURI);
                blob.FetchAttributes();
                if (blob.Metadata["encrypted"] != null)
                    cloudEntity.Encrypted = blob.Metadata["encrypted"].ToString();
                else
                    cloudEntity.Encrypted = "no";

                if (blob.Metadata["compress"] != null)
                    cloudEntity.Compress = blob.Metadata["compress"].ToString();
                else
                    cloudEntity.Compress = "no";

                if (blob.Metadata["indexed"] != null)
                    cloudEntity.Indexed = blob.Metadata["indexed"].ToString();
                else
                    cloudEntity.Indexed = "no";

            }
            return cloudEntity;
        }
        /// <summary>
        /// Runs as a task, so Task.CurrentId.Value is the id used for progress. The one-hour
        /// timeout is set on the shared blobClient, so any request made meanwhile sees it too,
        /// until it is put back to 90 seconds at the end.
        /// </summary>
        private void BeginDelete(CloudBlobContainer container, string URI, string type, int FreeThread,bool showStatus)
        {
            BlobRequestOptions reqOptions = new BlobRequestOptions();
            reqOptions.DeleteSnapshotsOption = DeleteSnapshotsOption.IncludeSnapshots;
            blobClient.Timeout = new TimeSpan(1, 0, 0);
            if (type == "CloudBlob")
            {
                CloudBlob blob = container.GetBlobReference(URI);
                blob.FetchAttributes();
                // A delete has no partial progress, so the length is passed as both done and
                // total.
                long length = blob.Properties.Length;
                if(showStatus)
                    UploadStatus(Task.CurrentId.Value, "Delete", blob.Uri.AbsoluteUri, "", length, length, "Deleting");
                // DeleteIfExists does not fail on a blob already gone, and IncludeSnapshots
                // removes its snapshots with it.
                blob.DeleteIfExists(reqOptions);
                if(showStatus)
                    UploadStatus(Task.CurrentId.Value, "Delete", blob.Uri.AbsoluteUri, "", length, length, "Deleted");
            }
            else if (type == "CloudBlockBlob")
            {
                CloudBlockBlob blob = container.GetBlockBlobReference(URI);
                blob.FetchAttributes();
                long length = blob.Properties.Length;
                if(showStatus)
                    UploadStatus(Task.CurrentId.Value, "Delete", blob.Uri.AbsoluteUri, "", length, length, "Deleting");
                blob.DeleteIfExists(reqOptions);
                if(showStatus)
                    UploadStatus(Task.CurrentId.Value, "Delete", blob.Uri.AbsoluteUri, "", length, length, "Deleted");
            }
            blobClient.Timeout = new TimeSpan(0, 1, 30);
        }
        /// <summary>
        /// Walks one listing level and recurses into each directory, adding every blob's full URI
        /// with its kind. The kind is matched by runtime class name, and the list passed in is
        /// filled and returned.
        /// </summary>
        private List<CloudEntity> GetAllCloudItems(List<CloudEntity> lstCloudItems, CloudBlobContainer blobContainer)
        {

            foreach (IListBlobItem item in blobContainer.ListBlobs())
            {

                if (item.GetType().Name == "CloudBlockBlob")
                {
                    CloudBlockBlob blob = (CloudBlockBlob)item;
                    lstCloudItems.Add(new CloudEntity(blob.Uri.ToString(), "CloudBlockBlob"));
                }
                else if (item.GetType().Name == "CloudBlobDirectory")
                {
                    CloudBlobDirectory folder = (CloudBlobDirectory)item;
                    GetAllCloudItems(lstCloudItems, folder);

                }
                else if (item.GetType().Name == "CloudBlob")
                {
                    CloudBlob blob = (CloudBlob)item;
                    lstCloudItems.Add(new CloudEntity(blob.Uri.ToString(), "CloudBlob"));
                }
            }
            return lstCloudItems;
        }
        /// <summary>
        /// Same walk, starting from a directory.
        /// </summary>
        private List<CloudEntity> GetAllCloudItems(List<CloudEntity> lstCloudItems, CloudBlobDirectory blobDirectory)
        {

            foreach (IListBlobItem item in blobDirectory.ListBlobs())
            {
                if (item.GetType().Name == "CloudBlockBlob")
                {
                    CloudBlockBlob blob = (CloudBlockBlob)item;
                    lstCloudItems.Add(new CloudEntity(blob.Uri.ToString(), "CloudBlockBlob"));
                }
                else if (item.GetType().Name == "CloudBlobDirectory")
                {
                    CloudBlobDirectory folder = (CloudBlobDirectory)item;
                    GetAllCloudItems(lstCloudItems, folder);

                }
                else if (item.GetType().Name == "CloudBlob")
                {
                    CloudBlob blob = (CloudBlob)item;
                    lstCloudItems.Add(new CloudEntity(blob.Uri.ToString(), "CloudBlob"));
                }
            }
            return lstCloudItems;
        }
        /// <summary>
        /// Runs once per deletion task. Under the lock it drops the task's id and records the
        /// container. When the count reaches zero, it takes and clears the pending names, then
        /// deletes those containers outside the lock. For example, a container with three blobs
        /// gets three ids: the first two completions leave 2, then 1, and the third deletes the
        /// container and reports "Done".
        /// </summary>
        private void DeletionComplete(string deleteContainer, int taskId,bool showStatus)
        {
            // Every container handed in goes once the last deletion task has ended.
            string[] deleteContainers = null;
            lock (DeleteTasks.SyncRoot)
            {
                DeleteTasks.Remove(taskId);
                if (deleteContainer != "" && !DeleteContainers.Contains(deleteContainer))
                    DeleteContainers.Add(deleteContainer);
                if (DeleteTasks.Count == 0)
                {
                    deleteContainers = (string[])DeleteContainers.ToArray(typeof(string));
                    DeleteContainers.Clear();
                }
            }
            if (deleteContainers != null)
            {
                foreach (string container in deleteContainers)
                {
                    CloudBlobContainer blobContainer = blobClient.GetContainerReference(container);
                    blobContainer.Delete();
                }
                GenericBlobEvent(true, "Done",true);
            }
            return;
        }
        /// <summary>
        /// Deletes a CloudBlockBlob Item 
        /// </summary>
        /// <param name="blockBlob">Object of Cloud Block Blob</param>
        /// <returns></returns>
        public override bool DeleteBlockBlob(CloudBlockBlob blockBlob)
        {
            // Any exception from the delete is turned into false.
            try
            {
                blockBlob.Delete();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Creates a container if one does not exist
        /// </summary>
        /// <param name="containername">Container Name</param>
        /// <returns></returns>
        public override bool CreateContainer(string containername)
        {
            // CreateIfNotExist returns false for a container that already exists, which is
            // reported as a failure and returned as false. A new container is set to private
            // access.
            try
            {
                GenericBlobEvent(false, "Creating container " + containername,false);
                CloudBlobContainer blobContainer = blobClient.GetContainerReference(containername);
                BlobContainerPermissions contPermissions = new BlobContainerPermissions();
                if (blobContainer.CreateIfNotExist())
                {
                    contPermissions.PublicAccess = BlobContainerPublicAccessType.Off;
                    blobContainer.SetPermissions(contPermissions);
                    GenericBlobEvent(true, "Container " + containername + "created successfully",true);
                    return true;
                }

                GenericBlobEvent(true, "Container " + containername + " creation failed",false);
                return false;
            }
            catch(Exception)
            {
                GenericBlobEvent(true, "Container " + containername + " creation failed",false);
                return false;
            }
        }
        public override bool ChangeContainerProp(string containername, BlobContainerPublicAccessType changedPermission)
        {
            try
            {
                // A fresh permissions object is sent, holding only the chosen public access level.
                // Any exception gives false.
                CloudBlobContainer blobContainer = blobClient.GetContainerReference(containername);
                BlobContainerPermissions contPermissions = new BlobContainerPermissions();
                contPermissions.PublicAccess = changedPermission;
                blobContainer.SetPermissions(contPermissions);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Gets the Blob Containers for the current user.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<CloudBlobContainer> GetBlobContainers()
        {
            // Containers of the account blobClient was made for.
            return blobClient.ListContainers();
        }
        /// <summary>
        /// Gets the containers in the Blob for the selected container
        /// </summary>
        /// <param name="containerName">Blob Container Name</param>
        /// <returns></returns>
        public override IEnumerable<IListBlobItem> GetBlobContainerItems(string containerName)
        {
            // Splits as DeleteItem does: "photos\trips" lists directory "trips" in container
            // "photos"; a name without a backslash lists the container's top level.
            if (containerName.Contains("\\"))
            {
                string container = containerName.Substring(0, containerName.IndexOf("\\"));
                string dirName = containerName.Substring(containerName.IndexOf("\\") + 1, containerName.Length - containerName.IndexOf("\\") - 1);
                return blobClient.GetContainerReference(container).GetDirectoryReference(dirName).ListBlobs();
            }
            else
                return blobClient.GetContainerReference(containerName).ListBlobs();
        }
        /// <summary>
        /// Returns the first empty slot, or -1 when all 200 hold a task.
        /// </summary>
        private int GetFreeUploadThread()
        {
            for (int count = 0; count <= uploadTasks.Length - 1; count++)
            {
                if (uploadTasks[count] == null)
                    return count;
            }
            return -1;
        }
        /// <summary>
        /// An encrypted blob (metadata "encrypted" = "yes") is downloaded to a temporary file
        /// beside destFile, then decrypted into destFile, and the temporary file is deleted.
        /// Otherwise the bytes go straight into destFile.
        /// </summary>
        private void DownloadBlobStream(int SeqId, CloudBlob blob, string destFile)
        {
            bool blobEncryption = false;
            blob.FetchAttributes();
            if (blob.Metadata["encrypted"] != null)
            {
                if (blob.Metadata["encrypted"].ToString() == "yes")
                    blobEncryption = true;
            }
            string tmpFileName = "";
            if (blobEncryption)
                tmpFileName = destFile + "_asdasdsadas";
            else
                tmpFileName = destFile;

            // File.Create replaces any existing file.
            using (FileStream writer = System.IO.File.Create(tmpFileName))
            {
                long length = blob.Properties.Length;
                // The first report shows 0 of length, before any data is read.
                UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "In Progress");
                byte[] blobByte = new byte[128 * 1024];

                using (BlobStream reader = blob.OpenRead())
                {
                    while (true)
                    {
                        // On cancel the loop returns, leaving the partly written file and skipping
                        // decryption.
                        if (uploadTokenSource[SeqId].IsCancellationRequested)
                        {
                            reader.Abort();
                            UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "Cancelled");
                            return;
                        }
                        int count = reader.Read(blobByte, 0, blobByte.Length);
                        if (count > 0)
                        {
                            // Progress is reported before the write, so it lags one chunk: after
                            // the first 131072-byte read it still shows 0.
                            UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "In Progress");
                            writer.Write(blobByte, 0, count);
                        }
                        else
                        {
                            break;
                        }
                    }
                    reader.Close();
                    UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "Complete");

                }
                writer.Close();

            }
            // Reached only when the loop finished without cancel.
            if (blobEncryption)
            {
                CloudEncryption.DecryptFile(tmpFileName, destFile);
                System.IO.File.Delete(tmpFileName);
            }
        }
        /// <summary>
        /// Same as DownloadBlobStream, except "Complete" is reported inside the loop when a read
        /// returns 0.
        /// </summary>
        private void DownloadBlockBlobStream(int SeqId, CloudBlockBlob blob, string destFile)
        {
            bool blobEncryption = false;
            blob.FetchAttributes();
            if (blob.Metadata["encrypted"] != null)
            {
                if (blob.Metadata["encrypted"].ToString() == "yes")
                    blobEncryption = true;
            }
            string tmpFileName = "";
            if (blobEncryption)
                tmpFileName = destFile + "_asdasdsadas";
            else
                tmpFileName = destFile;

            using (FileStream writer = System.IO.File.Create(tmpFileName))
            {

                long length = blob.Properties.Length;
                UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "In Progress");
                byte[] blobByte = new byte[128 * 1024];

                using (BlobStream reader = blob.OpenRead())
                {
                    while (true)
                    {
                        if (uploadTokenSource[SeqId].IsCancellationRequested)
                        {
                            reader.Abort();
                            UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "Cancelled");
                            return;
                        }
                        int count = reader.Read(blobByte, 0, blobByte.Length);
                        if (count > 0)
                        {
                            UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "In Progress");
                            writer.Write(blobByte, 0, count);
                        }
                        else
                        {
                            UploadStatus(SeqId, "Download", blob.Uri.AbsoluteUri, destFile, writer.Length, length, "Complete");
                            break;
                        }
                    }

                    reader.Close();
                }
                writer.Close();
            }
            if (blobEncryption)
            {
                CloudEncryption.DecryptFile(tmpFileName, destFile);
                System.IO.File.Delete(tmpFileName);
            }
        }
        /// <summary>
        /// Routes the file through the streams its flags call for. Compress only: gzip into the
        /// blob. Encrypt only: the cipher stream into the blob. Both: gzip into the cipher stream
        /// into the blob. Neither: straight to the blob.
        /// </summary>
        private void UploadBlobStream(int SeqId, CloudBlob blob, string sourceFile, bool Encrypt, bool Compress)
        {
            // Counts source bytes read, not bytes sent after compression, so progress is measured
            // against reader.Length.
            int uploadedBytes = 0; 
            using (FileStream reader = System.IO.File.OpenRead(sourceFile))
            {
                byte[] blobByte = new byte[128 * 1024];
                using (BlobStream writer = blob.OpenWrite())
                {
                    string key = CloudEncryption.Key;
                    System.Text.UnicodeEncoding ByteConverter = new System.Text.UnicodeEncoding();
                    // The key's UTF-16 bytes serve as both key and IV. With the default 16-byte
                    // block, only an 8-character key gives an IV of the right length.
                    byte[] byteKey = ByteConverter.GetBytes(key);
                    System.Security.Cryptography.RijndaelManaged RM = new System.Security.Cryptography.RijndaelManaged();
                    System.Security.Cryptography.CryptoStream csStream = new System.Security.Cryptography.CryptoStream(writer, RM.CreateEncryptor(byteKey, byteKey), System.Security.Cryptography.CryptoStreamMode.Write);
                    // With both on, the compressed bytes are encrypted on their way to the blob.
                    System.IO.Compression.GZipStream gzStream = new System.IO.Compression.GZipStream(Encrypt ? (Stream)csStream : writer, System.IO.Compression.CompressionMode.Compress,true);

                    // Sets the stream's block size to 128 KB, matching the read buffer.
                    writer.BlockSize = 128 * 1024;
                    while (true)
                    {
                        // On cancel the write is aborted and any blob already stored under this
                        // name is deleted, snapshots included.
                        if (uploadTokenSource[SeqId].IsCancellationRequested)
                        {
                            writer.Abort();
                            UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, uploadedBytes, reader.Length, "Cancelled");
                            var opts = new BlobRequestOptions();
                            opts.DeleteSnapshotsOption = DeleteSnapshotsOption.IncludeSnapshots;
                            blob.DeleteIfExists(opts);
                            return;
                        }
                        int count = reader.Read(blobByte, 0, blobByte.Length);
                        if (count <= 0)
                        {
                            break;
                        }
                        uploadedBytes = uploadedBytes + count;
                        if (Compress)
                        {
                            gzStream.Write(blobByte, 0, count);
                            
                        }
                        else if (Encrypt)
                        {
                            csStream.Write(blobByte, 0, count);
                        }
                        else
                        {
                            writer.Write(blobByte, 0, count);
                        }
                        UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, uploadedBytes, reader.Length, "In Progress");
                    }
                    // Order matters: gzip is closed first so its trailer reaches the cipher
                    // stream, then FlushFinalBlock pads and writes the last encrypted block.
                    if (Compress)
                    {
                        gzStream.Close();
                    }

                    if (Encrypt)
                    {
                        csStream.FlushFinalBlock();
                        csStream.Close();
                    }

                }
                // Sent after the using block has closed the blob stream.
                UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, uploadedBytes, reader.Length, "Complete");
            }
        }
    }
}
