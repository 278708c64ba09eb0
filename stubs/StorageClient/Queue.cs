// Stand-in for the old Microsoft.WindowsAzure.StorageClient library (not served by any registry here): queues, handed on to WindowsAzure.Storage 9.3.3.
using System;
using System.Collections.Generic;
using System.Linq;
using Queue = Microsoft.WindowsAzure.Storage.Queue;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudQueueClient
    {
        private readonly Queue.CloudQueueClient inner;

        internal CloudQueueClient(Queue.CloudQueueClient inner)
        {
            this.inner = inner;
        }

        public IEnumerable<CloudQueue> ListQueues()
        {
            // Every call here wraps service failures in StorageClientException, whose ErrorCode
            // this stub sets only to ResourceNotFound on a 404 and to None for anything else,
            // unlike the old library, which reports more specific codes; ListQueues also reads
            // every queue into a list at once.
            return StorageClientException.Call(() => inner.ListQueues().Select(q => new CloudQueue(q)).ToList());
        }

        public CloudQueue GetQueueReference(string queueName)
        {
            return new CloudQueue(inner.GetQueueReference(queueName));
        }
    }

    public class QueueAttributes
    {
        public Uri Uri { get; internal set; }
    }

    public class CloudQueue
    {
        private readonly Queue.CloudQueue inner;

        internal CloudQueue(Queue.CloudQueue inner)
        {
            this.inner = inner;
            Attributes = new QueueAttributes { Uri = inner.Uri };
        }

        public string Name { get { return inner.Name; } }
        public QueueAttributes Attributes { get; private set; }

        public bool CreateIfNotExist()
        {
            return StorageClientException.Call(() => inner.CreateIfNotExists());
        }

        public bool Exists()
        {
            return StorageClientException.Call(() => inner.Exists());
        }

        public void Delete()
        {
            StorageClientException.Call(() => inner.Delete());
        }

        public void AddMessage(CloudQueueMessage message)
        {
            StorageClientException.Call(() => inner.AddMessage(message.inner));
        }

        /// <summary>Dequeues the next visible message, or gives null when there is none.</summary>
        public CloudQueueMessage GetMessage()
        {
            Queue.CloudQueueMessage message = StorageClientException.Call(() => inner.GetMessage());
            return message == null ? null : new CloudQueueMessage(message);
        }

        public void DeleteMessage(CloudQueueMessage message)
        {
            StorageClientException.Call(() => inner.DeleteMessage(message.inner));
        }

        /// <summary>Up to messageCount messages from the front, left visible.</summary>
        public IEnumerable<CloudQueueMessage> PeekMessages(int messageCount)
        {
            return StorageClientException.Call(() => inner.PeekMessages(messageCount).Select(m => new CloudQueueMessage(m)).ToList());
        }
    }

    public class CloudQueueMessage
    {
        internal readonly Queue.CloudQueueMessage inner;

        public CloudQueueMessage(string content)
        {
            inner = new Queue.CloudQueueMessage(content);
        }

        internal CloudQueueMessage(Queue.CloudQueueMessage inner)
        {
            this.inner = inner;
        }

        public string Id { get { return inner.Id; } }
        public string AsString { get { return inner.AsString; } }
        public int DequeueCount { get { return inner.DequeueCount; } }

        public DateTime? InsertionTime
        {
            get { return inner.InsertionTime.HasValue ? inner.InsertionTime.Value.UtcDateTime : (DateTime?)null; }
        }

        public DateTime? ExpirationTime
        {
            get { return inner.ExpirationTime.HasValue ? inner.ExpirationTime.Value.UtcDateTime : (DateTime?)null; }
        }
    }
}
