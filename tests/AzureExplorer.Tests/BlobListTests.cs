/*
 * Runs the main window against development storage and checks what it shows and does for a
 * container's rows. The test first uploads two small files, one under a "tree" folder, then saves
 * settings that make the window open on that account in the blob view. Rows then drives the
 * window's private handlers by reflection, pumping messages between steps, because the window's
 * work finishes in the background and lands on the UI thread. Its steps run in order, since each
 * one starts from the list the one before left. The settings are reset at the end, even when an
 * assertion fails.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AzureExplorer.Properties;
using CloudHelper;
using Xunit;

namespace AzureExplorer.Tests
{
    /// <summary>The rows of a container in the main window's cloud list, and what is done with them.</summary>
    public class BlobListTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// "bl" plus 12 lowercase hex characters makes a new container name each run, made only of
        /// lowercase letters and digits as storage container names require, so runs never share
        /// blobs.
        /// </summary>
        readonly string container = "bl" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Polls up to 300 times, 50 ms apart, so a little over 15 seconds. Application.DoEvents
        /// lets the window handle work sent back to the UI thread while the test waits. The final
        /// Assert names the caller's line so a timeout shows which wait failed.
        /// </summary>
        static void WaitFor(Func<bool> done, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done(), "waited at line " + line);
        }

        /// <summary>
        /// Matches the whole row text exactly and gives null when no row has it, which the waits
        /// use to tell that a row is not there yet.
        /// </summary>
        static ListViewItem Row(ListView list, string text)
        {
            return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
        }

        /// <summary>
        /// Reaches private instance members of Main. Invoke wraps any exception the handler throws
        /// in a TargetInvocationException.
        /// </summary>
        static object Call(Main m, string method, params object[] args)
        {
            return typeof(Main).GetMethod(method, Any).Invoke(m, args);
        }

        /// <summary>
        /// Clears the selection first so that only the named row is selected when the activate
        /// handler reads it.
        /// </summary>
        static void Activate(Main m, ListView list, string text)
        {
            list.SelectedItems.Clear();
            Row(list, text).Selected = true;
            Call(m, "lstCloud_ItemActivate", list, EventArgs.Empty);
        }

        [Fact]
        public void BlobRowsOpenFoldersGoUpDownloadAndDeleteByTheirType()
        {
            new CloudAccount("devstoreaccount1", "", false, true);
            var azure = new CloudHelper.Azure.Azure();
            azure.InitializeProvider(null);
            var done = new ConcurrentQueue<string>();
            // Each upload reports several statuses, so the wait counts only the two "Complete"
            // ones, one for each file.
            azure.UploadStatus += (id, op, from, to, size, sent, status) => done.Enqueue(status);
            azure.GenericBlobEvent += (complete, message, refresh) => { };
            string local = Path.Combine(Path.GetTempPath(), container);
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(local, "b.txt"), "bravo");
            azure.CreateContainer(container);
            azure.UploadBlob(Path.Combine(local, "a.txt"), container, "tree", false, false, false);
            azure.UploadBlob(Path.Combine(local, "b.txt"), container, "", false, false, false);
            WaitFor(() => done.Count(s => s == "Complete") == 2);

            string account = "acct" + container;
            // Dev "True" makes the saved account point at development storage, where the blobs
            // were just written.
            new CloudXMLOperations().InsertAccountInfo(new CloudXMLEntity { DisplayName = account, ProviderName = "Azure", AccountName = "devstoreaccount1", AccountKey = "key", SSL = "False", Dev = "True" });
            Settings.Default.SelectedAccount = account;
            Settings.Default.CloudType = "Blob";
            Settings.Default.Save();
            try
            {
                Rows(account);
            }
            finally
            {
                // Later tests open the window with no account chosen.
                Settings.Default.SelectedAccount = "";
                Settings.Default.Save();
            }
        }

        void Rows(string account)
        {
            // A second Azure object changes storage outside the window, so the window only sees
            // those changes when it reloads.
            var azure = new CloudHelper.Azure.Azure();
            azure.InitializeProvider(null);
            string local = Path.Combine(Path.GetTempPath(), container);
            using (var m = new Main())
            {
                m.Show();
                var list = (ListView)typeof(Main).GetField("lstCloud", Any).GetValue(m);
                // The container list is loaded once the placeholder row is gone.
                WaitFor(() => Row(list, container) != null && Row(list, "Retrieving data...") == null);
                // The context menu's Refresh on the container list shows a container made outside the program.
                azure.GenericBlobEvent += (complete, message, reload) => { };
                azure.CreateContainer(container + "x");
                // The reload is done only when the new container's row is shown, the placeholder
                // is gone and the Refresh button is enabled again.
                Call(m, "mnuStripRefresh_Click", null, EventArgs.Empty);
                var refresh = (ToolStripButton)typeof(Main).GetField("btnRefresh", Any).GetValue(m);
                WaitFor(() => Row(list, container + "x") != null && Row(list, "Retrieving data...") == null && refresh.Enabled);
                azure.DeleteItem(container + "x", "", false);
                // The first right-click on a row that is not selected selects it and enables the menu's items;
                // one on empty space, below the container's few rows, leaves them disabled.
                var menu = (ContextMenuStrip)typeof(Main).GetField("mnuStrip", Any).GetValue(m);
                Func<Point, bool> rightClick = at =>
                {
                    // The cursor is put on the same spot as the event's point, so the two agree
                    // during the handler.
                    Cursor.Position = list.PointToScreen(at);
                    Call(m, "lstCloud_MouseDown", list, new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
                    return menu.Items[0].Enabled && menu.Items[3].Enabled;
                };
                list.SelectedItems.Clear();
                // EnsureVisible scrolls the row into view first so that its Bounds, and the point
                // 5 pixels in at half its height, lie inside the list.
                Row(list, container).EnsureVisible();
                Rectangle bounds = Row(list, container).Bounds;
                Assert.True(rightClick(new Point(bounds.X + 5, bounds.Y + bounds.Height / 2)) && Row(list, container).Selected);
                Activate(m, list, container);
                WaitFor(() => Row(list, "b.txt") != null && Row(list, "tree") != null);
                Assert.False(rightClick(new Point(5, list.ClientSize.Height - 5)));

                ListViewItem blob = Row(list, "b.txt");
                // "5 Byte" is the length of "bravo", written to b.txt earlier.
                Assert.Equal(new[] { "b.txt", "5 Byte", "CloudBlockBlob" }, new[] { blob.Text, blob.SubItems[1].Text, blob.SubItems[3].Text });
                Assert.Equal("CloudBlockBlob", blob.Tag);
                Assert.True(blob.ImageIndex >= 0);
                Assert.Equal("CloudBlobDirectory", Row(list, "tree").SubItems[3].Text);
                var property = (BlobPropertiesEntity)Call(m, "GetBlobProperty", blob);
                Assert.EndsWith("/" + container + "/b.txt", property.WebURL);

                // The status monitor's totals count finished operations; the window must outlive their events.
                Func<string, string> total = label => ((ToolStripStatusLabel)typeof(Main).GetField(label, Any).GetValue(m)).Text;
                // The list's Tag holds the current path: "container\tree" inside the folder, and
                // only the container name again after the "..." row goes up.
                Activate(m, list, "tree");
                WaitFor(() => Row(list, "a.txt") != null);
                Assert.Equal(container + "\\tree", list.Tag);
                Activate(m, list, "...");
                WaitFor(() => Row(list, "b.txt") != null);
                Assert.Equal(container, list.Tag);

                CloudIndexer.AccountName = account;
                Assert.True(CloudIndexer.IndexFile(Path.Combine(local, "b.txt"), local, container));
                var search = (ListView)typeof(Main).GetField("lstSearch", Any).GetValue(m);
                ((ToolStripTextBox)typeof(Main).GetField("txtSearch", Any).GetValue(m)).Text = "b";
                // Search runs on a worker thread while WaitFor pumps messages for the UI thread.
                System.Threading.Tasks.Task.Run(() => Call(m, "Search"));
                WaitFor(() => Row(search, "b.txt") != null);
                // The second column shows where the indexed file lives as "container\name".
                Assert.Equal(container + "\\b.txt", Row(search, "b.txt").SubItems[1].Text);
                Call(m, "btnClear_Click", null, EventArgs.Empty);

                list.SelectedItems.Clear();
                Row(list, "b.txt").Selected = true;
                // A WinForms timer still fires while a modal box runs its own message loop, so
                // every 100 ms it answers Yes to any open modal form. Delete returns only after
                // that box has closed.
                var yes = new System.Windows.Forms.Timer { Interval = 100 };
                yes.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                    if (box != null) box.DialogResult = DialogResult.Yes;
                };
                yes.Start();
                Call(m, "Delete");
                yes.Stop();
                // The total counts finished deletes, so it reads "1" only after the background
                // delete of b.txt has finished.
                WaitFor(() => total("lblTotDeletes") == "1" && !azure.BlobExists("b.txt", container, ""));
                Assert.True(azure.BlobExists("a.txt", container, "tree"));
                Assert.Contains(azure.GetBlobContainers(), c => c.Name == container);
                // Deleting the blob also removes its entry from the index, so a search for "b" now
                // finds nothing.
                Assert.Null(CloudIndexer.Search("b", ""));

                // A finished download reloads the list, so it comes last.
                string to = Path.Combine(local, "down");
                Call(m, "Download", "CloudBlobDirectory", container + "\\tree", to);
                WaitFor(() => total("lblTotDownloads") == "1");
                // Reading can throw IOException while the file is still being written, which
                // counts as not done yet.
                WaitFor(() => { try { return File.ReadAllText(Path.Combine(to, "a.txt")) == "alpha"; } catch (IOException) { return false; } });

                // A whole container, as the index download takes one: its folders land in place, and an empty blob is
                // dropped from storage alone.
                using (CloudHelper.Azure.AzureAccount.GetDevelopmentStorageAccount().CreateCloudBlobClient().GetContainerReference(container).GetBlobReference("empty.txt").OpenWrite()) { }
                string all = Path.Combine(local, "all");
                // The empty blob was made by a write stream that was closed with no bytes written:
                // with nothing pending it puts no block and commits an empty block list, so
                // empty.txt is a zero-length blob.
                Call(m, "DownloadContainerItems", container, all);
                // Both totals move to "2": one more download for the container, and one more
                // delete for empty.txt.
                WaitFor(() => total("lblTotDownloads") == "2" && total("lblTotDeletes") == "2");
                WaitFor(() => { try { return File.ReadAllText(Path.Combine(all, "tree", "a.txt")) == "alpha"; } catch (IOException) { return false; } });
                Assert.Contains(azure.GetBlobContainers(), c => c.Name == container);
                Assert.False(azure.BlobExists("empty.txt", container, ""));
                // The reloads that the finished transfers start are over before the window closes.
                DateTime settled = DateTime.Now.AddSeconds(2);
                // Waits at least two seconds so that reloads started by the finished transfers
                // have begun, and then until the list has loaded again.
                WaitFor(() => DateTime.Now > settled && Row(list, "Retrieving data...") == null && Row(list, "tree") != null);
            }
        }
    }
}
