/*
 * Exercises the library's blob and queue calls against a local storage emulator on the development
 * account, with no window. Each test instance gets a fresh Azure provider, a unique container name
 * and a temp folder holding tree/a.txt ("alpha", 5 bytes) and tree/sub/b.bin (300000 bytes).
 * UploadStatus and GenericBlobEvent both feed one concurrent queue of strings, and the tests count
 * those strings to learn when background transfers have ended. WaitFor polls every 100 ms up to a
 * limit and then asserts. Paths into a container join the container, folders and blob with
 * backslashes.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using CloudHelper;
using CloudHelper.Azure;
using Microsoft.WindowsAzure.StorageClient;
using Xunit;

namespace AzureExplorer.Tests
{
    /// <summary>The library calls behind the blob and queue views, through Azure, AzureQueue and AzureOperations1 against Azurite.</summary>
    public class StorageTests
    {
        /// <summary>
        /// The class is named in full because Azure alone would resolve to the CloudHelper.Azure
        /// namespace.
        /// </summary>
        readonly CloudHelper.Azure.Azure azure = new CloudHelper.Azure.Azure();
        /// <summary>
        /// Status events can arrive from transfer tasks on other threads, so the queue must be
        /// thread-safe.
        /// </summary>
        readonly ConcurrentQueue<string> statuses = new ConcurrentQueue<string>();
        readonly string container = "st" + Guid.NewGuid().ToString("N").Substring(0, 12);
        readonly string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public StorageTests()
        {
            new CloudAccount("devstoreaccount1", "", false, true);
            azure.InitializeProvider(null);
            // The entries read "<op> <status> <from> <to>", so a check such as StartsWith("Upload
            // Complete") matches on operation and status.
            azure.UploadStatus += (id, op, from, to, size, done, status) => statuses.Enqueue(op + " " + status + " " + from + " " + to);
            // Events become "event <message>", for example "event Done".
            azure.GenericBlobEvent += (complete, message, refresh) => statuses.Enqueue("event " + message);
            Directory.CreateDirectory(Path.Combine(local, "tree", "sub"));
            File.WriteAllText(Path.Combine(local, "tree", "a.txt"), "alpha");
            // The cast wraps each index to a byte, so the content repeats 0 to 255 and a wrong
            // offset would change the bytes.
            File.WriteAllBytes(Path.Combine(local, "tree", "sub", "b.bin"), Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray());
        }

        static void WaitFor(Func<bool> done, int seconds = 30)
        {
            // seconds × 10 polls of 100 ms; for example, 30 seconds is 300 polls.
            for (int i = 0; i < seconds * 10 && !done(); i++)
                Thread.Sleep(100);
            Assert.True(done());
        }

        void UploadTree()
        {
            Assert.True(azure.CreateContainer(container));
            azure.UploadBlob(Path.Combine(local, "tree", "a.txt"), container, "tree", false, false, false);
            azure.UploadBlob(Path.Combine(local, "tree", "sub", "b.bin"), container, "tree\\sub", false, false, false);
            // Both uploads must report Complete and the provider must have no tasks left before
            // the listing starts.
            WaitFor(() => statuses.Count(s => s.StartsWith("Upload Complete")) >= 2 && azure.AllTasksCompleted());
        }

        static string[] Names(System.Collections.Generic.IEnumerable<IListBlobItem> items)
        {
            // Each name is the item's type plus its last URI segment. Directories keep their
            // trailing slash, for example "CloudBlobDirectory:tree/". The names are sorted so
            // listing order does not matter.
            return items.Select(i => i.GetType().Name + ":" + i.Uri.Segments.Last()).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ContainerIsCreatedListedWithItsAccessLevelChangedAndDeleted()
        {
            Assert.True(azure.CreateContainer(container));
            // A second create of an existing container returns false.
            Assert.False(azure.CreateContainer(container));
            // A new container starts with public access Off.
            Assert.Equal(BlobContainerPublicAccessType.Off, azure.GetBlobContainers().Single(c => c.Name == container).GetPermissions().PublicAccess);
            Assert.True(azure.ChangeContainerProp(container, BlobContainerPublicAccessType.Blob));
            Assert.Equal(BlobContainerPublicAccessType.Blob, azure.GetBlobContainers().Single(c => c.Name == container).GetPermissions().PublicAccess);
            // With an empty blob name, DeleteItem removes the container itself.
            azure.DeleteItem(container, "", false);
            Assert.DoesNotContain(azure.GetBlobContainers(), c => c.Name == container);
        }

        [Fact]
        public void FolderTreeUploadsAndListsBackLevelByLevel()
        {
            UploadTree();
            Assert.Equal(new[] { "CloudBlobDirectory:tree/" }, Names(azure.GetBlobContainerItems(container)));
            // A backslash path lists one level down: the folder sub and the blob a.txt, but not
            // sub's contents.
            Assert.Equal(new[] { "CloudBlobDirectory:sub/", "CloudBlockBlob:a.txt" }, Names(azure.GetBlobContainerItems(container + "\\tree")));
            CloudBlockBlob big = (CloudBlockBlob)azure.GetBlobContainerItems(container + "\\tree\\sub").Single();
            Assert.Equal(300000, big.Attributes.Properties.Length);
            // The search checks a hit by its parent path and name.
            Assert.True(azure.BlobExists("a.txt", container + "\\tree", ""));
            // The parent path may be given whole in the second argument or split between the
            // container and the third.
            Assert.True(azure.BlobExists("b.bin", container, "tree\\sub"));
            Assert.False(azure.BlobExists("c.txt", container, "tree"));
            Assert.True(azure.BlobDirectoryExists("sub", container + "\\tree", ""));
            Assert.False(azure.BlobDirectoryExists("none", container, ""));
        }

        [Fact]
        public void BlobsDownloadByPathAndByAddress()
        {
            UploadTree();
            string to = Path.Combine(local, "down");
            Directory.CreateDirectory(to);
            // A download replaces a longer file of the same name.
            File.WriteAllText(Path.Combine(to, "a.txt"), new string('z', 200));
            azure.DownloadBlockBlob(container + "\\tree\\sub\\b.bin", Path.Combine(to, "b.bin"));
            // The address form uses the emulator's path-style URL, with the account name before
            // the container.
            azure.DownloadBlob("http://127.0.0.1:10000/devstoreaccount1/" + container + "/tree/a.txt", Path.Combine(to, "a.txt"));
            WaitFor(() => statuses.Count(s => s.StartsWith("Download Complete")) >= 2);
            Thread.Sleep(300);
            Assert.Equal(File.ReadAllBytes(Path.Combine(local, "tree", "sub", "b.bin")), File.ReadAllBytes(Path.Combine(to, "b.bin")));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(to, "a.txt")));
        }

        [Fact]
        public void FolderOfManyBlobsDownloadsAndFreesItsTransferSlots()
        {
            // 190 downloads at once, each a pool task making blocking calls, then uploads past the provider's 200 slots.
            Assert.True(azure.CreateContainer(container));
            // These blobs are written with the client library directly, so they add no entries to
            // statuses.
            CloudBlobContainer blobs = AzureAccount.GetDevelopmentStorageAccount().CreateCloudBlobClient().GetContainerReference(container);
            for (int i = 0; i < 190; i++)
                using (BlobStream writer = blobs.GetBlobReference("many\\f" + i + ".txt").OpenWrite())
                {
                    byte[] text = System.Text.Encoding.UTF8.GetBytes("file " + i);
                    writer.Write(text, 0, text.Length);
                }
            string to = Path.Combine(local, "many");
            Directory.CreateDirectory(to);
            foreach (IListBlobItem item in azure.GetBlobContainerItems(container + "\\many"))
                azure.DownloadBlob(Uri.UnescapeDataString(item.Uri.AbsoluteUri), Path.Combine(to, item.Uri.Segments.Last()));
            // One "event Done" per blob, 190 in all, with up to 120 seconds allowed.
            WaitFor(() => statuses.Count(s => s == "event Done") == 190, 120);
            Assert.All(Enumerable.Range(0, 190), i => Assert.Equal("file " + i, File.ReadAllText(Path.Combine(to, "f" + i + ".txt"))));
            for (int i = 0; i < 20; i++)
                azure.UploadBlob(Path.Combine(to, "f" + i + ".txt"), container, "again", false, false, false);
            // 210 is 190 downloads plus 20 uploads, each adding one "event Done".
            WaitFor(() => statuses.Count(s => s == "event Done") == 210);
            Assert.Equal(20, azure.GetBlobContainerItems(container + "\\again").Count());
        }

        [Fact]
        public void SeveralNonEmptyContainersDeletedTogetherAllGo()
        {
            string[] containers = Enumerable.Range(0, 4).Select(i => container + i).ToArray();
            foreach (string name in containers)
            {
                Assert.True(azure.CreateContainer(name));
                azure.UploadBlob(Path.Combine(local, "tree", "a.txt"), name, "", false, false, false);
                azure.UploadBlob(Path.Combine(local, "tree", "a.txt"), name, "tree", false, false, false);
            }
            // 8 completions come from 4 containers with two uploads each.
            WaitFor(() => statuses.Count(s => s.StartsWith("Upload Complete")) == 8 && azure.AllTasksCompleted());
            foreach (string name in containers)
                azure.DeleteItem(name, "", true);
            WaitFor(() => !azure.GetBlobContainers().Any(c => containers.Contains(c.Name)));
            Assert.Equal(8, statuses.Count(s => s.StartsWith("Delete Deleted")));
        }

        [Fact]
        public void DeletingOneBlobOrFolderLeavesTheRest()
        {
            UploadTree();
            // The type name tells DeleteItem whether to remove one blob or every blob under a
            // folder.
            azure.DeleteItem(container + "\\tree\\a.txt", "CloudBlockBlob", true);
            WaitFor(() => statuses.Contains("event Done") && !azure.BlobExists("a.txt", container, "tree"));
            Assert.True(azure.BlobExists("b.bin", container, "tree\\sub"));
            azure.DeleteItem(container + "\\tree\\sub", "CloudBlobDirectory", true);
            // Once sub's only blob is gone and a.txt is already deleted, nothing is left under
            // tree, so tree no longer exists as a folder.
            WaitFor(() => !azure.BlobDirectoryExists("tree", container, ""));
            // A folder with nothing left in it deletes nothing, least of all its container.
            azure.DeleteItem(container + "\\tree", "CloudBlobDirectory", true);
            Assert.Contains(azure.GetBlobContainers(), c => c.Name == container);
        }

        [Fact]
        public void CancelledUploadLeavesNoBlob()
        {
            Assert.True(azure.CreateContainer(container));
            // This second handler cancels the upload by its Id at the first In Progress status.
            azure.UploadStatus += (id, op, from, to, size, done, status) => { if (status == "In Progress") azure.CancelBlobUpload(id); };
            azure.UploadBlob(Path.Combine(local, "tree", "sub", "b.bin"), container, "", false, false, false);
            WaitFor(() => statuses.Any(s => s.StartsWith("Upload Cancelled")));
            Thread.Sleep(500);
            // After a short pause the cancelled upload has committed no blob.
            Assert.False(azure.BlobExists("b.bin", container, ""));
        }

        [Fact]
        public void OperationsUploadAndListContainersAndItems()
        {
            Assert.True(azure.CreateContainer(container));
            AzureOperations1 operations = new AzureOperations1();
            ConcurrentQueue<string> done = new ConcurrentQueue<string>();
            // Entries read "<status> <bytes sent>", so a.txt finishing gives "Complete 5".
            operations.UploadStatus += (id, op, from, to, size, sent, status) => done.Enqueue(status + " " + sent);
            // An upload frees its slot when it ends, so one instance takes more than its 50 slots one after another;
            // each reports Complete once, when its blob is committed.
            for (int i = 1; i <= 51; i++)
            {
                operations.Upload(Path.Combine(local, "tree", "a.txt"), container);
                // Each upload is awaited before the next starts, so at most one slot is busy, and
                // 51 uploads pass the 50 slots only because each freed its own.
                WaitFor(() => done.Count(s => s == "Complete 5") >= i);
            }
            Assert.Contains(operations.GetContainers(), c => c.Name == container);
            // All 51 uploads wrote the same name, so the container holds one blob.
            Assert.Equal(new[] { "CloudBlockBlob:a.txt" }, Names(operations.GetContainerItems(container)));
            // An upload cancelled by the Id its status gave reports Cancelled, not Complete, and commits no blob.
            operations.UploadStatus += (id, op, from, to, size, sent, status) => { if (from.EndsWith("b.bin") && status == "In Progress") operations.CancelUpload(id); };
            operations.Upload(Path.Combine(local, "tree", "sub", "b.bin"), container);
            // The cancel happens before any bytes are counted, giving "Cancelled 0".
            WaitFor(() => done.Contains("Cancelled 0"));
            Thread.Sleep(300);
            // Still 51: the cancelled upload added no Complete.
            Assert.Equal(51, done.Count(s => s.StartsWith("Complete")));
            Assert.Equal(new[] { "CloudBlockBlob:a.txt" }, Names(operations.GetContainerItems(container)));
        }

        [Fact]
        public void QueueMessagesAreAddedListedAndDeleted()
        {
            AzureQueue queue = new AzureQueue();
            queue.InitializeProvider(null);
            Assert.True(queue.CreateQueue(container));
            Assert.Contains(queue.LoadQueues(), q => q.Name == container && q.Attributes.Uri.ToString().EndsWith("/" + container));
            queue.NewMessage(container, "first");
            queue.NewMessage(container, "second");
            CloudQueueMessage message = queue.LoadMessages(container).First();
            Assert.Equal("first", message.AsString);
            // A DequeueCount of 0 shows that listing read the message without dequeuing it.
            Assert.Equal(0, message.DequeueCount);
            Assert.True(message.ExpirationTime.Value > message.InsertionTime.Value);
            // Given only the queue name, DeleteMessage removes the front message, "first".
            queue.DeleteMessage(container);
            Assert.Equal(new[] { "second" }, queue.LoadMessages(container).Select(m => m.AsString).ToArray());
            queue.DeleteAllMessages(container);
            Assert.Empty(queue.LoadMessages(container));
            // Deleting the queue also removes it from LoadQueues.
            queue.DeleteQueue(container);
            Assert.DoesNotContain(queue.LoadQueues(), q => q.Name == container);
        }
    }
}
