// Stand-in for the old Microsoft.WindowsAzure.StorageClient library (not served by any registry here): the account, handed on to WindowsAzure.Storage 9.3.3.
using System;
using System.Threading;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.StorageClient;
using NewAccount = Microsoft.WindowsAzure.Storage.CloudStorageAccount;

namespace Microsoft.WindowsAzure
{
    /// <summary>
    /// A parsed connection string: "DefaultEndpointsProtocol=...;AccountName=...;AccountKey=..." or
    /// "UseDevelopmentStorage=true;DevelopmentStorageProxyUri=http://host:port", the latter reaching
    /// the local storage server on ports 10000 (blob), 10001 (queue) and 10002 (table).
    /// </summary>
    public class CloudStorageAccount
    {
        private readonly NewAccount account;

        /// <summary>
        /// Mono's synchronous HttpWebRequest waits on work it queues to the thread pool, behind the
        /// program's own pool tasks, one per transfer (up to 200 at once), which each make such
        /// calls. Mono's pool stops at 200 threads and adds them one at a time, so a folder of many
        /// blobs left every thread waiting. With .NET Framework's upper limits, and a thread at once
        /// for each transfer and some of its requests, the pool serves them all.
        /// Mono also sends a DELETE with no length set in a way that can fail after the service has
        /// carried it out; the served package then retries it and reports 404. A DELETE has no body.
        /// </summary>
        static CloudStorageAccount()
        {
            ThreadPool.SetMaxThreads(32767, 1000);
            ThreadPool.SetMinThreads(250, 250);
            OperationContext.GlobalSendingRequest += (sender, e) => { if (e.Request.Method == "DELETE") e.Request.ContentLength = 0; };
        }

        private CloudStorageAccount(NewAccount account)
        {
            this.account = account;
        }

        public static CloudStorageAccount Parse(string connectionString)
        {
            return new CloudStorageAccount(NewAccount.Parse(connectionString));
        }

        public CloudBlobClient CreateCloudBlobClient()
        {
            return new CloudBlobClient(account.CreateCloudBlobClient());
        }

        public CloudQueueClient CreateCloudQueueClient()
        {
            return new CloudQueueClient(account.CreateCloudQueueClient());
        }

        /// <summary>
        /// The old library had no table API of this kind, so the served table client is handed back
        /// as it is.
        /// </summary>
        public Microsoft.WindowsAzure.Storage.Table.CloudTableClient CreateCloudTableClient()
        {
            return account.CreateCloudTableClient();
        }
    }
}

namespace Microsoft.WindowsAzure.StorageClient
{
    public enum StorageErrorCode
    {
        None,
        ResourceNotFound,
    }

    /// <summary>
    /// Every failure the service reports comes out as this exception; a 404 reads as
    /// ResourceNotFound.
    /// </summary>
    public class StorageClientException : Exception
    {
        public StorageClientException(StorageException inner)
            : base(inner.Message, inner)
        {
            if (inner.RequestInformation != null && inner.RequestInformation.HttpStatusCode == 404)
                ErrorCode = StorageErrorCode.ResourceNotFound;
        }

        public StorageErrorCode ErrorCode { get; private set; }

        internal static T Call<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (StorageException se)
            {
                throw new StorageClientException(se);
            }
        }

        internal static void Call(Action call)
        {
            Call(() => { call(); return true; });
        }
    }
}
