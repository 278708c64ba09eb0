/*
 * Declares the operations a cloud storage backend must supply: setup from a CloudAccount, blob
 * upload and download, deletion, existence checks, container creation and access changes, listing,
 * and property lookups. Uploads, downloads and their cancellation return nothing, so the two
 * events are the channel through which implementations report progress and outcomes.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAzure.StorageClient;
namespace CloudHelper
{
    public abstract class CloudProvider
    {
        /// <summary>
        /// Carries a task id, the operation, the source and target, the bytes sent so far against
        /// the total file size, and a status text.
        /// </summary>
        public delegate void UploadStatusDelegate(int TaskId, string Operation, string From, string To, long UploadSize, 
            long FileSize, string status);

        /// <summary>
        /// Reports the outcome of a general blob operation: whether it completed, a message, and a
        /// refresh flag.
        /// </summary>
        public delegate void GeneralBlobDelegate(bool complete, string message, bool refresh);
        public abstract event UploadStatusDelegate UploadStatus;
        public abstract event GeneralBlobDelegate GenericBlobEvent;
        public abstract void InitializeProvider(CloudAccount cloudAccount);
        public abstract bool BlobExists(string from,string to,string targetdir);
        public abstract bool BlobDirectoryExists(string from, string to, string targetdir);
        public abstract void UploadBlob(string from,string to,string targetdir,bool Encrypt,bool Compress,bool index);
        public abstract void CancelBlobUpload(int Id);
        public abstract void DownloadBlob(string from, string to);
        public abstract void DownloadBlockBlob(string from, string to);
        public abstract void CancelBlobDownload();
        public abstract bool DeleteBlob(string blob);
        public abstract bool CreateContainer(string containername);
        /// <summary>
        /// Sets who may read the container without credentials, using the storage client's public
        /// access levels.
        /// </summary>
        public abstract bool ChangeContainerProp(string containername, BlobContainerPublicAccessType changedPermission);
        public abstract void DeleteItem(string itemURI, string itemType, bool showStatus);
        public abstract IEnumerable<CloudBlobContainer> GetBlobContainers();
        public abstract IEnumerable<IListBlobItem> GetBlobContainerItems(string containerName);
        public abstract bool AllTasksCompleted();
        public abstract bool DeleteBlockBlob(CloudBlockBlob blockBlob);
        /// <summary>
        /// Takes a BlobPropertiesEntity and returns one, so an implementation may fill in the given
        /// instance or build a new one.
        /// </summary>
        public abstract BlobPropertiesEntity GetBlobProperty(BlobPropertiesEntity blob);
        public abstract CloudEntity GetExtendedProperties(CloudEntity cloudEntity);

    }

}
