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
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly string queue = "qv" + Guid.NewGuid().ToString("N").Substring(0, 12);

        static void Pump(Func<bool> done, int seconds = 15)
        {
            for (int i = 0; i < seconds * 20 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        static ListViewItem Row(ListView list, string text)
        {
            return list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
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
            queues.NewMessage(queue, "first one");
            queues.NewMessage(queue, "first two");
            queues.NewMessage(other, "second one");
            string account = "acct" + queue;
            new CloudXMLOperations().InsertAccountInfo(new CloudXMLEntity { DisplayName = account, ProviderName = "Azure", AccountName = "devstoreaccount1", AccountKey = "key", SSL = "False", Dev = "True" });
            Settings.Default.SelectedAccount = account;
            Settings.Default.CloudType = "Queue";
            Settings.Default.Save();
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
                    queueList.SelectedItems.Clear();
                    Row(queueList, other).Selected = true;
                    Pump(() => messages.Items.Count > 0 && Row(messages, "Retrieving data...") == null);
                    DateTime settled = DateTime.Now.AddSeconds(3);
                    Pump(() => DateTime.Now > settled);
                    Assert.Equal(new object[] { "second one" }, messages.Items.Cast<ListViewItem>().Select(i => i.Tag).ToArray());
                }
            }
            finally
            {
                Settings.Default.SelectedAccount = "";
                Settings.Default.CloudType = "Blob";
                Settings.Default.Save();
                queues.DeleteQueue(queue);
                queues.DeleteQueue(other);
            }
        }
    }
}
