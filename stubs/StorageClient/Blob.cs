// Stand-in for the old Microsoft.WindowsAzure.StorageClient library (not served by any registry here): blobs, handed on to WindowsAzure.Storage 9.3.3.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using Blob = Microsoft.WindowsAzure.Storage.Blob;

namespace Microsoft.WindowsAzure.StorageClient
{
    public enum BlobContainerPublicAccessType { Off, Container, Blob }

    public enum DeleteSnapshotsOption { None, IncludeSnapshots }

    public class BlobRequestOptions
    {
        public DeleteSnapshotsOption DeleteSnapshotsOption { get; set; }
    }

    public class BlobContainerPermissions
    {
        public BlobContainerPublicAccessType PublicAccess { get; set; }
    }

    public class BlobContainerProperties
    {
        public DateTime LastModifiedUtc { get; internal set; }
    }

    public class BlobProperties
    {
        public long Length { get; internal set; }
        public DateTime LastModifiedUtc { get; internal set; }
        public string ContentType { get; internal set; }
    }

    public class BlobAttributes
    {
        public BlobAttributes()
        {
            Properties = new BlobProperties();
            Metadata = new NameValueCollection();
        }

        public BlobProperties Properties { get; private set; }
        /// <summary>A missing key reads null.</summary>
        public NameValueCollection Metadata { get; private set; }
    }

    public interface IListBlobItem
    {
        Uri Uri { get; }
    }

    /// <summary>
    /// Addresses are "container", "container\folder\name" (backslashes or slashes) or absolute URLs
    /// under the account's blob endpoint; folder levels become "/"-separated blob name prefixes.
    /// </summary>
    public class CloudBlobClient
    {
        private readonly Blob.CloudBlobClient inner;

        internal CloudBlobClient(Blob.CloudBlobClient inner)
        {
            this.inner = inner;
        }

        public TimeSpan Timeout
        {
            get { return inner.DefaultRequestOptions.MaximumExecutionTime ?? TimeSpan.Zero; }
            set { inner.DefaultRequestOptions.MaximumExecutionTime = value; }
        }

        public IEnumerable<CloudBlobContainer> ListContainers()
        {
            return StorageClientException.Call(() => inner.ListContainers(null, Blob.ContainerListingDetails.None)
                .Select(c => new CloudBlobContainer(this, c, "")).ToList());
        }

        public CloudBlobContainer GetContainerReference(string address)
        {
            string[] parts = Split(address);
            string prefix = parts.Length > 1 && parts[1] != "" ? parts[1].TrimEnd('/') + "/" : "";
            return new CloudBlobContainer(this, inner.GetContainerReference(parts[0]), prefix);
        }

        public CloudBlob GetBlobReference(string address)
        {
            string[] parts = Split(address);
            return GetContainerReference(parts[0]).GetBlobReference(parts[1]);
        }

        public CloudBlockBlob GetBlockBlobReference(string address)
        {
            string[] parts = Split(address);
            return GetContainerReference(parts[0]).GetBlockBlobReference(parts[1]);
        }

        /// <summary>
        /// Splits an address into the container name and the rest, a "/"-separated blob name.
        /// </summary>
        private string[] Split(string address)
        {
            string path = address;
            if (IsAbsolute(address))
            {
                path = Uri.UnescapeDataString(new Uri(address).AbsolutePath);
                string root = Uri.UnescapeDataString(inner.BaseUri.AbsolutePath).TrimEnd('/') + "/";
                if (path.StartsWith(root, StringComparison.Ordinal))
                    path = path.Substring(root.Length);
            }
            string[] parts = path.Replace('\\', '/').TrimStart('/').Split(new[] { '/' }, 2);
            return parts.Length > 1 ? parts : new[] { parts[0], "" };
        }

        internal static bool IsAbsolute(string address)
        {
            return address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        internal IListBlobItem Wrap(Blob.IListBlobItem item)
        {
            if (item is Blob.CloudBlobDirectory)
                return new CloudBlobDirectory(this, (Blob.CloudBlobDirectory)item);
            if (item is Blob.CloudBlockBlob)
                return new CloudBlockBlob((Blob.CloudBlob)item);
            return new CloudBlob((Blob.CloudBlob)item);
        }
    }

    /// <summary>
    /// A container, or a folder inside one when its reference was taken as "container\folder":
    /// blobs and folders named through it then lie under that folder.
    /// </summary>
    public class CloudBlobContainer
    {
        private readonly CloudBlobClient client;
        private readonly Blob.CloudBlobContainer inner;
        private readonly string prefix;

        internal CloudBlobContainer(CloudBlobClient client, Blob.CloudBlobContainer inner, string prefix)
        {
            this.client = client;
            this.inner = inner;
            this.prefix = prefix;
            Properties = new BlobContainerProperties();
            if (inner.Properties.LastModified.HasValue)
                Properties.LastModifiedUtc = inner.Properties.LastModified.Value.UtcDateTime;
        }

        public string Name { get { return inner.Name; } }
        public Uri Uri { get { return inner.Uri; } }
        public BlobContainerProperties Properties { get; private set; }

        public BlobContainerPermissions GetPermissions()
        {
            Blob.BlobContainerPublicAccessType access = StorageClientException.Call(() => inner.GetPermissions()).PublicAccess;
            return new BlobContainerPermissions
            {
                PublicAccess = access == Blob.BlobContainerPublicAccessType.Container ? BlobContainerPublicAccessType.Container
                    : access == Blob.BlobContainerPublicAccessType.Blob ? BlobContainerPublicAccessType.Blob
                    : BlobContainerPublicAccessType.Off
            };
        }

        public void SetPermissions(BlobContainerPermissions permissions)
        {
            // This stub's permissions carry only the public access level, unlike the library's
            // BlobContainerPermissions, which also holds SharedAccessPolicies. Setting a
            // container's permissions replaces its whole access list, so this call sends no stored
            // access policies and removes any that the container had.
            Blob.BlobContainerPermissions set = new Blob.BlobContainerPermissions();
            set.PublicAccess = permissions.PublicAccess == BlobContainerPublicAccessType.Container ? Blob.BlobContainerPublicAccessType.Container
                : permissions.PublicAccess == BlobContainerPublicAccessType.Blob ? Blob.BlobContainerPublicAccessType.Blob
                : Blob.BlobContainerPublicAccessType.Off;
            StorageClientException.Call(() => inner.SetPermissions(set));
        }

        /// <summary>True when the container was created, false when it was there already.</summary>
        public bool CreateIfNotExist()
        {
            return StorageClientException.Call(() => inner.CreateIfNotExists());
        }

        public void Delete()
        {
            StorageClientException.Call(() => inner.Delete());
        }

        /// <summary>One level: the blobs at this level and its folders as CloudBlobDirectory.</summary>
        public IEnumerable<IListBlobItem> ListBlobs()
        {
            return StorageClientException.Call(() => inner.ListBlobs(prefix == "" ? null : prefix, false)
                .Select(client.Wrap).ToList());
        }

        public CloudBlobDirectory GetDirectoryReference(string name)
        {
            return new CloudBlobDirectory(client, inner.GetDirectoryReference(prefix + name.Replace('\\', '/')));
        }

        public CloudBlob GetBlobReference(string name)
        {
            if (CloudBlobClient.IsAbsolute(name))
                return client.GetBlobReference(name);
            return new CloudBlob(inner.GetBlobReference(prefix + name.Replace('\\', '/')));
        }

        public CloudBlockBlob GetBlockBlobReference(string name)
        {
            if (CloudBlobClient.IsAbsolute(name))
                return client.GetBlockBlobReference(name);
            return new CloudBlockBlob(inner.GetBlockBlobReference(prefix + name.Replace('\\', '/')));
        }
    }

    public class CloudBlobDirectory : IListBlobItem
    {
        private readonly CloudBlobClient client;
        private readonly Blob.CloudBlobDirectory inner;

        internal CloudBlobDirectory(CloudBlobClient client, Blob.CloudBlobDirectory inner)
        {
            this.client = client;
            this.inner = inner;
        }

        public Uri Uri { get { return inner.Uri; } }

        /// <summary>One level below this folder.</summary>
        public IEnumerable<IListBlobItem> ListBlobs()
        {
            return StorageClientException.Call(() => inner.ListBlobs(false).Select(client.Wrap).ToList());
        }
    }

    public class CloudBlob : IListBlobItem
    {
        internal readonly Blob.CloudBlob inner;

        internal CloudBlob(Blob.CloudBlob inner)
        {
            this.inner = inner;
            Attributes = new BlobAttributes();
            ReadProperties();
        }

        public Uri Uri { get { return inner.Uri; } }
        public BlobAttributes Attributes { get; private set; }
        public BlobProperties Properties { get { return Attributes.Properties; } }
        public NameValueCollection Metadata { get { return Attributes.Metadata; } }

        /// <summary>
        /// Reads the blob's properties and metadata; a missing blob throws StorageClientException
        /// with ErrorCode ResourceNotFound.
        /// </summary>
        public void FetchAttributes()
        {
            StorageClientException.Call(() => inner.FetchAttributes());
            ReadProperties();
            Metadata.Clear();
            foreach (KeyValuePair<string, string> pair in inner.Metadata)
                Metadata.Add(pair.Key, pair.Value);
        }

        private void ReadProperties()
        {
            Properties.Length = inner.Properties.Length;
            Properties.ContentType = inner.Properties.ContentType;
            if (inner.Properties.LastModified.HasValue)
                Properties.LastModifiedUtc = inner.Properties.LastModified.Value.UtcDateTime;
        }

        public BlobStream OpenRead()
        {
            return new BlobStream(StorageClientException.Call(() => inner.OpenRead()));
        }

        /// <summary>
        /// Writes a block blob carrying this reference's Metadata; it is committed when the stream
        /// is closed, unless the stream was aborted first.
        /// </summary>
        public BlobStream OpenWrite()
        {
            Blob.CloudBlockBlob target = inner as Blob.CloudBlockBlob ?? inner.Container.GetBlockBlobReference(inner.Name);
            return new BlobStream(target, Metadata);
        }

        public bool DeleteIfExists(BlobRequestOptions options)
        {
            Blob.DeleteSnapshotsOption snapshots = options.DeleteSnapshotsOption == DeleteSnapshotsOption.IncludeSnapshots
                ? Blob.DeleteSnapshotsOption.IncludeSnapshots : Blob.DeleteSnapshotsOption.None;
            return StorageClientException.Call(() => inner.DeleteIfExists(snapshots));
        }

        public void Delete()
        {
            StorageClientException.Call(() => inner.Delete());
        }
    }

    public class CloudBlockBlob : CloudBlob
    {
        internal CloudBlockBlob(Blob.CloudBlob inner)
            : base(inner)
        {
        }
    }

    /// <summary>
    /// Reads a blob, or writes one block by block (BlockSize bytes each); a written blob is
    /// committed on Close, and Abort leaves it uncommitted.
    /// </summary>
    public class BlobStream : Stream
    {
        private readonly Stream reader;
        private readonly Blob.CloudBlockBlob target;
        private readonly NameValueCollection metadata;
        private readonly List<string> blocks = new List<string>();
        private MemoryStream pending = new MemoryStream();
        private long written;
        private bool aborted;
        private bool closed;

        internal BlobStream(Stream reader)
        {
            this.reader = reader;
        }

        internal BlobStream(Blob.CloudBlockBlob target, NameValueCollection metadata)
        {
            this.target = target;
            this.metadata = metadata;
            BlockSize = 4 * 1024 * 1024;
        }

        public long BlockSize { get; set; }

        public override bool CanRead { get { return reader != null && !closed; } }
        public override bool CanWrite { get { return target != null && !closed; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { return reader != null ? reader.Length : written; } }

        public override long Position
        {
            get { return reader != null ? reader.Position : written; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return StorageClientException.Call(() => reader.Read(buffer, offset, count));
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (closed)
                throw new ObjectDisposedException(GetType().Name);
            pending.Write(buffer, offset, count);
            written += count;
            while (pending.Length >= BlockSize)
                PutBlock((int)BlockSize);
        }

        private void PutBlock(int length)
        {
            byte[] data = pending.ToArray();
            string id = Convert.ToBase64String(Encoding.ASCII.GetBytes(blocks.Count.ToString("d6")));
            StorageClientException.Call(() => target.PutBlock(id, new MemoryStream(data, 0, length), null));
            blocks.Add(id);
            pending = new MemoryStream();
            pending.Write(data, length, data.Length - length);
        }

        public void Abort()
        {
            aborted = true;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !closed)
            {
                closed = true;
                if (reader != null)
                {
                    reader.Dispose();
                }
                else if (!aborted)
                {
                    if (pending.Length > 0)
                        PutBlock((int)pending.Length);
                    foreach (string key in metadata.AllKeys)
                        target.Metadata[key] = metadata[key];
                    StorageClientException.Call(() => target.PutBlockList(blocks));
                }
            }
            base.Dispose(disposing);
        }
    }
}
