using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;

namespace CloudHelper.Azure
{
    /// <summary>
    /// Performs cloud operations like upload and listing of containers and their items
    /// </summary>
    public class AzureOperations1
    {
        internal delegate void UploadBlobStreamDelegate(CloudBlob blob, string sourceFile);

        public delegate void UploadStatusDelegate(int TaskId, string Operation, string From,
            string To,long FileSize,long UploadSize,string status);
        
        /// <summary>
        /// BlobClient Object
        /// </summary>
        CloudBlobClient blobClient;

        public event UploadStatusDelegate UploadStatus;
        
        /// <summary>
        /// Up to 50 uploads can be tracked at once; an upload's slot index is the Id that
        /// CancelUpload takes, and each slot pairs a task with its cancellation source.
        /// </summary>
        private Task[] uploadTasks = new Task[50];
        private CancellationTokenSource[] uploadTokenSource = new CancellationTokenSource[50];

        public AzureOperations1()
        {
            if (CloudAccount.DevStorage)
                blobClient = AzureAccount.GetDevelopmentStorageAccount().CreateCloudBlobClient();
            else
                blobClient = AzureAccount.GetStorageAccount().CreateCloudBlobClient();            
        }

        /// <summary>
        /// Upload files and folder to cloud
        /// </summary>
        /// <param name="from">Local file path from which the file will be uploaded</param>
        /// <param name="to">Container name or relative path to upload the file</param>
        public void Upload(string from, string to)
        {
            //Container reference
            CloudBlobContainer container = blobClient.GetContainerReference(to);
            //Blob Reference
            CloudBlob blob = container.GetBlobReference(Path.GetFileName(from));

            // The slot is picked and filled with no locking, so two Upload calls made at the same
            // moment could both be given the same free slot.
            int FreeThread = GetFreeUploadThread();
            uploadTokenSource[FreeThread] = new CancellationTokenSource();
            // The task is stored in its slot before it starts, so the slot is taken before the
            // upload can end and free it again. The token is passed to the task, so an upload
            // cancelled before it starts never runs; once it is running, the read loop checks the
            // token before each chunk.
            uploadTasks[FreeThread] = new Task(() => UploadBlobStream(FreeThread, blob, from), uploadTokenSource[FreeThread].Token);
            uploadTasks[FreeThread].ContinueWith((tsk) => uploadTasks[FreeThread] = null);
            uploadTasks[FreeThread].Start();
        }
        /// <summary>
        /// Cancels the upload for the specified upload thread
        /// </summary>
        /// <param name="Id">Id of the upload operation, as UploadStatus reports it</param>
        public void CancelUpload(int Id)
        {
            // Id must be a slot that Upload has filled; any other value throws when the array is
            // indexed.
            uploadTokenSource[Id].Cancel();
        }

        /// <summary>
        /// Provides the Id of a thread that is not being currently used for upload
        /// </summary>
        /// <returns>Thread Id of the non-busy thread</returns>
        private int GetFreeUploadThread()
        {
            // A slot is free only while it is null; Upload sets it back to null when its upload ends.
            for (int i = 0; i <= uploadTasks.Length - 1; i++)
            {
                if (uploadTasks[i] == null)
                    return i;
            }
            // When all 50 slots are taken this returns -1, and indexing the arrays with it in
            // Upload throws.
            return -1;
        }
        /// <summary>
        /// Upload the Selected File from Local Storage to Azure Cloud Storage
        /// </summary>
        /// <param name="SeqId">Internal thread id</param>
        /// <param name="blob">Cloud blob path</param>
        /// <param name="sourceFile">Local file path</param>
        private void UploadBlobStream(int SeqId,CloudBlob blob, string sourceFile)
        {
            int UploadedBytes = 0;
            using (System.IO.FileStream sourceStream = System.IO.File.OpenRead(sourceFile))
            {
                // The read buffer and the block size are both 128 KB, so each read is written as
                // at most one block.
                byte[] buffer = new byte[1024 * 128];

                using (BlobStream blobStream = blob.OpenWrite())
                {
                    blobStream.BlockSize = 1024 * 128;
                    //Let the calling UI know of the upload starting event
                    UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, sourceStream.Length, UploadedBytes, "In Progress");
                    // Progress is raised after each chunk. For example, a 300 KB file gives 128,
                    // 256 and then 300 KB uploaded before the final zero-byte read.
                    while (true)
                    {
                        //cancellation process
                        if (uploadTokenSource[SeqId].IsCancellationRequested)
                        {
                            uploadTokenSource[SeqId].Cancel();
                            // Aborting the blob stream drops the blocks written so far, so a
                            // cancelled upload does not commit a partial blob.
                            blobStream.Abort();                            
                            UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, sourceStream.Length, UploadedBytes, "Cancelled");
                            return;
                        }

                        int bytesRead = sourceStream.Read(buffer, 0, buffer.Length);
                        
                        // A zero-byte read means the end of the file; Complete is reported once the
                        // blob is committed, below.
                        if (bytesRead <= 0)
                        {
                            break;
                        }
                        else
                        {
                            UploadedBytes = UploadedBytes + bytesRead;
                            blobStream.Write(buffer, 0, bytesRead);
                            UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, sourceStream.Length, UploadedBytes, "In Progress");
                        }
                    }
                }
                //Send a last confirmation of upload complete
                UploadStatus(SeqId, "Upload", sourceFile, blob.Uri.AbsoluteUri, sourceStream.Length, UploadedBytes, "Complete");
            }
        }
        /// <summary>
        /// Download the Selected File from Azure Cloud Storage to Local Storage
        /// </summary>
        /// <param name="ThreadId">Internal thread id</param>
        /// <param name="blob">Cloud blob path</param>
        /// <param name="sourceFile">Local file path</param>
        private void DownloadBlobStream(int ThreadId,CloudBlob blob, string sourceFile)
        {
        }

        /// <summary>
        /// Provides a list of containers from the cloud storage
        /// </summary>
        /// <returns>CloudBlobContainer list</returns>
        public IEnumerable<CloudBlobContainer> GetContainers()
        {
            return blobClient.ListContainers();
        }
        /// <summary>
        /// Provides the list of items inside the specified container
        /// </summary>
        /// <param name="containerName">container name</param>
        /// <returns>IListBlobItem list</returns>
        public IEnumerable<IListBlobItem> GetContainerItems(string containerName)
        {
            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            return container.ListBlobs();
        }
    }
}
