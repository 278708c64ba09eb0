/*
 * Opens the main window on a queue account saved in settings and checks two things: a hit test
 * never throws while the queue and message lists fill in, and choosing a queue shows only that
 * queue's messages. Pump runs the message loop in 50 ms steps so loaders can post their results
 * back, and it fails the test if its condition is still false at the end. SaveAccount stores an
 * emulator account and makes it the selected one with the given view, so a Main created afterwards
 * opens there. ForgetAccount runs in finally blocks and restores the Blob view with no account, so
 * later tests start from that state.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AzureExplorer.Properties;
using CloudHelper;
using CloudHelper.Azure;
using Xunit;

namespace AzureExplorer.Tests
{
    /// <summary>The main window's queue view, opened on a saved account as the program restores it.</summary>
    public class QueueViewTests
    {
        /// <summary>
        /// Public and non-public are both included, so the private list fields are found whatever
        /// their access.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The Guid's "N" form is lowercase hex, so the 14-character name is a valid queue name and
        /// unique to this test instance.
        /// </summary>
        readonly string queue = "qv" + Guid.NewGuid().ToString("N").Substring(0, 12);

        internal static void Pump(Func<bool> done, int seconds = 15)
        {
            // seconds × 20 steps of 50 ms makes up the time limit, for example 300 steps for 15
            // seconds.
            for (int i = 0; i < seconds * 20 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // This assert is what turns a timeout into a failure.
            Assert.True(done());
        }

        internal static ListViewItem Row(ListView list, string text)
        {
            // Returns null when no row has that text. The tests use this to check that the
            // "Retrieving data..." placeholder is gone.
            return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
        }

        /// <summary>
        /// Hit-tests the lists, as a pointer moving over them does, after every delegate a loader
        /// hands to Invoke (the probe posts itself again each time, so one always waits behind the
        /// next), until done; returns what a hit test threw.
        /// </summary>
        internal static Exception HitTestWhileLoading(Func<bool> done, params ListView[] lists)
        {
            Exception thrown = null;
            bool stopped = false;
            DateTime end = DateTime.Now.AddSeconds(30);
            Action probe = null;
            probe = () =>
            {
                try
                {
                    // GetItemAt runs every 8 pixels down each list at x = 10.
                    foreach (ListView list in lists)
                        for (int y = 0; y < list.Height; y += 8)
                            list.GetItemAt(10, y);
                }
                catch (Exception e) { thrown = e; }
                // The probe stops on the first exception, once done holds, or after 30 seconds.
                stopped = thrown != null || done() || DateTime.Now > end;
                // Posting again puts the probe behind any delegates a loader has already queued.
                if (!stopped) lists[0].BeginInvoke(probe);
            };
            lists[0].BeginInvoke(probe);
            // Pump allows 40 seconds, longer than the probe's own 30-second cutoff, so the probe
            // ends first.
            Pump(() => stopped, 40);
            return thrown;
        }

        internal static void SaveAccount(string cloudType, string name)
        {
            string account = "acct" + name;
            // This is the emulator account: Dev "True", SSL "False", provider Azure.
            new CloudXMLOperations().InsertAccountInfo(new CloudXMLEntity { DisplayName = account, ProviderName = "Azure", AccountName = "devstoreaccount1", AccountKey = "key", SSL = "False", Dev = "True" });
            Settings.Default.SelectedAccount = account;
            Settings.Default.CloudType = cloudType;
            // Saving before Main is constructed lets Main read these values at startup.
            Settings.Default.Save();
        }

        internal static void ForgetAccount()
        {
            Settings.Default.SelectedAccount = "";
            Settings.Default.CloudType = "Blob";
            Settings.Default.Save();
        }

        [Fact]
        public void QueueAndMessageListsOfManyRowsStayUpUnderThePointerWhileTheyLoad()
        {
            new CloudAccount("devstoreaccount1", "", false, true);
            AzureQueue queues = new AzureQueue();
            queues.InitializeProvider(null);
            // More rows than the 16 places Mono's list lays out before its first growth.
            for (int i = 0; i < 17; i++)
                queues.CreateQueue(queue + i);
            for (int i = 0; i < 20; i++)
                queues.NewMessage(queue + "0", "message " + i);
            SaveAccount("Queue", queue);
            try
            {
                using (var m = new Main())
                {
                    m.Show();
                    var queueList = (ListView)typeof(Main).GetField("lstQueue", Any).GetValue(m);
                    var messages = (ListView)typeof(Main).GetField("lstQMsg", Any).GetValue(m);
                    // The load is done when the seventeenth queue's row is present and the
                    // placeholder row has gone.
                    Assert.Null(HitTestWhileLoading(() => Row(queueList, queue + "16") != null && Row(queueList, "Retrieving data...") == null, queueList, messages));
                    // Selecting queue 0 starts its message load, which the second probe watches.
                    Row(queueList, queue + "0").Selected = true;
                    Assert.Null(HitTestWhileLoading(() => messages.Items.Count == 20 && Row(messages, "Retrieving data...") == null, queueList, messages));
                }
            }
            finally
            {
                ForgetAccount();
                // All 17 queues are deleted even when an assert failed.
                for (int i = 0; i < 17; i++)
                    queues.DeleteQueue(queue + i);
            }
        }

        [Fact]
        public void AQueueChosenAfterAnotherShowsOnlyItsOwnMessages()
        {
            new CloudAccount("devstoreaccount1", "", false, true);
            AzureQueue queues = new AzureQueue();
            queues.InitializeProvider(null);
            string other = queue + "b";
            queues.CreateQueue(queue);
            queues.CreateQueue(other);
            // The first queue gets two messages and the other gets one, so messages left over from
            // the first queue would show up in the count.
            queues.NewMessage(queue, "first one");
            queues.NewMessage(queue, "first two");
            queues.NewMessage(other, "second one");
            SaveAccount("Queue", queue);
            try
            {
                using (var m = new Main())
                {
                    m.Show();
                    var queueList = (ListView)typeof(Main).GetField("lstQueue", Any).GetValue(m);
                    var messages = (ListView)typeof(Main).GetField("lstQMsg", Any).GetValue(m);
                    Pump(() => Row(queueList, other) != null && Row(queueList, "Retrieving data...") == null);
                    // The second queue is chosen while the first one's messages are still loading.
                    Row(queueList, queue).Selected = true;
                    // Clearing between the two selections leaves only the second queue selected.
                    queueList.SelectedItems.Clear();
                    Row(queueList, other).Selected = true;
                    Pump(() => messages.Items.Count > 0 && Row(messages, "Retrieving data...") == null);
                    DateTime settled = DateTime.Now.AddSeconds(3);
                    // Three more seconds give a late result from the first queue's load time to
                    // arrive and be caught.
                    Pump(() => DateTime.Now > settled);
                    // Each message row's Tag holds the message text.
                    Assert.Equal(new object[] { "second one" }, messages.Items.Cast<ListViewItem>().Select(i => i.Tag).ToArray());
                }
            }
            finally
            {
                ForgetAccount();
                queues.DeleteQueue(queue);
                queues.DeleteQueue(other);
            }
        }
    }
}
