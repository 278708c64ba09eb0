/*
 * Checks, against the development storage account, that the main window's table and entity lists
 * keep answering under the pointer while they fill with many rows. The test creates seventeen
 * tables and twenty entities through AzureTable and saves the account so Main restores it. It then
 * reaches Main's private controls by reflection and waits first for the table list, then for the
 * entity query it starts. The finally block forgets the account and deletes the tables even when
 * an assertion fails.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CloudHelper;
using CloudHelper.Azure;
using Xunit;
using static AzureExplorer.Tests.QueueViewTests;

namespace AzureExplorer.Tests
{
    /// <summary>The main window's table view, opened on a saved account as the program restores it.</summary>
    public class TableViewTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// The "N" format has no hyphens, so the names stay letters and digits, and the random
        /// suffix keeps them apart from other runs.
        /// </summary>
        readonly string table = "tv" + Guid.NewGuid().ToString("N").Substring(0, 12);

        [Fact]
        public void TableAndEntityListsOfManyRowsStayUpUnderThePointerWhileTheyLoad()
        {
            AzureTable tables = new AzureTable();
            tables.InitializeProvider(new CloudAccount("devstoreaccount1", "", false, true));
            // More rows than the 16 places Mono's list lays out before its first growth.
            for (int i = 0; i < 17; i++)
                tables.NewTable(table + i);
            // Key columns only: the columns of the last query are shared with every AzureTable.
            for (int i = 0; i < 20; i++)
                tables.NewEntity(table + "0", new GenericEntity { PartitionKey = "p", RowKey = "r" + i });
            SaveAccount("Table", table);
            try
            {
                using (var m = new Main())
                {
                    m.Show();
                    var tableList = (ListView)typeof(Main).GetField("lstTable", Any).GetValue(m);
                    var entities = (ListView)typeof(Main).GetField("lstEntity", Any).GetValue(m);
                    // The table list counts as loaded once the last table appears and the
                    // placeholder row is gone.
                    Assert.Null(HitTestWhileLoading(() => Row(tableList, table + "16") != null && Row(tableList, "Retrieving data...") == null, tableList, entities));
                    Row(tableList, table + "0").Selected = true;
                    ((NumericUpDown)typeof(Main).GetField("nudMaxRow", Any).GetValue(m)).Value = 100;
                    ((Button)typeof(Main).GetField("btnQuery", Any).GetValue(m)).PerformClick();
                    // Twenty rows means every entity came back, since the 100-row limit lies above
                    // that.
                    Assert.Null(HitTestWhileLoading(() => entities.Items.Count == 20 && Row(entities, "Retrieving data...") == null, tableList, entities));
                }
            }
            finally
            {
                ForgetAccount();
                for (int i = 0; i < 17; i++)
                    tables.DeleteTable(table + i);
            }
        }
    }
}
