// Stand-in for the old Microsoft.WindowsAzure.StorageClient library (not served by any registry here): the account, handed on to WindowsAzure.Storage 9.3.3.
using System;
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
