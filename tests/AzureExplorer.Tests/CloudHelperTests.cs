/*
 * Runs the cloud helper library against the local development storage and the current user's
 * registry. It covers the trial registration stores, the account file with its encrypted keys,
 * encrypted and compressed blob round trips, table and entity editing, and how column values
 * convert to and from text. The table tests share one randomly named table per run and build their
 * entities through Edit, which drives the same view model the entity dialog uses. The blob and
 * table tests need the storage emulator running, and the trial tests clear their registry values
 * first so each one starts as a first run.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using CloudHelper;
using CloudHelper.Azure;
using Microsoft.Win32;
using Microsoft.WindowsAzure.StorageClient;
using Xunit;

namespace AzureExplorer.Tests
{
    public class CloudHelperTests
    {
        /// <summary>
        /// Each test run gets a fresh name: "ch" plus twelve hex digits of a GUID. Leftovers from
        /// an earlier run cannot clash, and the name stays lowercase letters and digits.
        /// </summary>
        static readonly string Table = "ch" + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Opens or creates the key under the current user and deletes every value in it, leaving
        /// subkeys in place, so the code under test sees no earlier trial.
        /// </summary>
        static void ClearKey(string path)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(path);
            foreach (string name in key.GetValueNames()) key.DeleteValue(name);
        }

        static AzureTable DevTable()
        {
            AzureTable table = new AzureTable();
            // An empty key with the last flag set, the same arguments the encrypted blob test
            // connects with.
            table.InitializeProvider(new CloudAccount("devstoreaccount1", "", false, true));
            return table;
        }

        /// <summary>
        /// The rows argument comes in triples of name, type and value. For example, ("RowKey",
        /// null, "r2") on an entity whose RowKey is r1 changes it to r2.
        /// </summary>
        static GenericEntity Edit(GenericEntity entity, params string[] rows)
        {
            // A throwaway AzureTable supplies the column names. The City check in
            // TableAndEntitiesNewQueryUpdateDelete reads a column type from another new instance,
            // so these names are seen across instances.
            EntityViewModel vm = new EntityViewModel(entity, new AzureTable().TableColumnNames);
            for (int i = 0; i < rows.Length; i += 3)
            {
                Property row = vm.Properties.FirstOrDefault(p => p.PropertyName == rows[i]);
                // A name the entity lacks becomes a new Property with the given type. A name it
                // already has only gets its value replaced, and the type in that triple is
                // ignored.
                if (row == null) vm.Properties.Add(new Property(rows[i], rows[i + 1], rows[i + 2]));
                else row.PropertyValue = rows[i + 2];
            }
            // UpdatedEntity is read only after every triple has been applied to the rows.
            return vm.UpdatedEntity;
        }

        [Fact]
        public void FirstRunStartsTrialOf60Days()
        {
            const string path = @"Software\Garnenix\CloudCrawler";
            // The values are cleared rather than the key removed, so the count below sees only
            // what this first run writes.
            ClearKey(path);
            // Resetting the saved install date and the registered flag makes the settings look
            // like a fresh install as well.
            AzureExplorer.Properties.Settings.Default.installedDate = new DateTime(1989, 1, 24);
            AzureExplorer.Properties.Settings.Default.isregistered = false;
            Assert.False(Registration.IsRegistered());
            // On a first run, validation passes by starting the trial, which then reports 60 days
            // left.
            Assert.True(Registration.validateRegistration());
            Assert.Equal(60, Registration.GetLeftDays());
            string[] names = Registry.CurrentUser.OpenSubKey(path).GetValueNames();
            // The first run writes exactly three values, and none of them is the registered flag.
            Assert.Equal(3, names.Length);
            Assert.DoesNotContain("isregistered", names);
        }

        [Fact]
        public void LibraryTrialStoreStartsTrialOf60Days()
        {
            // The library's own registration class keeps its trial under a different key, cleared
            // the same way.
            ClearKey(@"Software\GarneNix IT Services Private Limited\AzureExplorer");
            Assert.False(Registration1.IsRegistered());
            Assert.True(Registration1.validateRegistration());
            Assert.Equal(60, Registration1.GetLeftDays());
        }

        [Fact]
        public void PlainTrialStoresStartTheirTrialToo()
        {
            // The unencrypted stores are not cleared first. RegisterNowWithoutEncry(false) still
            // has to succeed, and the left-days count afterwards reads 0.
            Assert.True(Registration.RegisterNowWithoutEncry(false));
            Assert.True(Registration.validateRegistrationWithoutEncry());
            Assert.Equal(0, Registration.GetLeftDaysWithoutEncry());
            Assert.True(Registration1.RegisterNowWithoutEncry(false));
            Assert.True(Registration1.validateRegistrationWithoutEncry());
            Assert.Equal(0, Registration1.GetLeftDaysWithoutEncry());
        }

        [Fact]
        public void AccountKeyIsStoredEncryptedAndReadBack()
        {
            const string key = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==";
            CloudXMLOperations ops = new CloudXMLOperations();
            // Deleting first keeps a chtest entry left from an earlier run out of the way of the
            // insert.
            ops.DeleteAccount("chtest");
            ops.InsertAccountInfo(new CloudXMLEntity { DisplayName = "chtest", ProviderName = "Azure", AccountName = "devstoreaccount1", AccountKey = key, SSL = "False", Dev = "True" });
            Assert.Equal(key, ops.getAccountInfoFromXML("chtest").AccountKey);
            // FULL_FILE_PATH is private, so reflection finds where the account file lives and the
            // raw text is read for inspection.
            string file = File.ReadAllText((string)typeof(CloudXMLOperations).GetField("FULL_FILE_PATH", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ops));
            Assert.DoesNotContain(key, file);
            // The key must encrypt to the same text every time; otherwise a fresh Encrypt call
            // could not be matched against the file.
            Assert.Contains(CloudEncryption.Encrypt(key), file);
            // A file whose only account was deleted lists no names, and a lookup gives the empty entity.
            CloudXMLOperations own = new CloudXMLOperations();
            // A second instance is pointed at a file in a new GUID-named folder under temp, giving
            // it an account list of its own that is separate from the user's file.
            typeof(CloudXMLOperations).GetField("FULL_FILE_PATH", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(own, Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "accounts.xml"));
            own.InsertAccountInfo(new CloudXMLEntity { DisplayName = "only", ProviderName = "Azure", AccountName = "devstoreaccount1", AccountKey = key, SSL = "False", Dev = "True" });
            own.DeleteAccount("only");
            Assert.Empty(own.GetAccountNames());
            Assert.Null(own.getAccountInfoFromXML("only").AccountName);
        }

        [Fact]
        public void EncryptedUploadDownloadsSameBytes()
        {
            // The data is 300001 bytes, one past a multiple of 16. The fixed seed makes the
            // content repeatable.
            byte[] data = new byte[300001];
            new Random(4).NextBytes(data);
            string src = Path.Combine(Path.GetTempPath(), "chtest.bin"), dest = src + ".out";
            File.WriteAllBytes(src, data);
            CloudHelper.Azure.Azure azure = new CloudHelper.Azure.Azure();
            ManualResetEventSlim uploaded = new ManualResetEventSlim();
            // The upload runs in the background and reports an "Upload" with status "Complete"
            // when done; the wait below blocks on that signal.
            azure.UploadStatus += (id, op, from, to, done, size, status) => { if (op == "Upload" && status == "Complete") uploaded.Set(); };
            azure.GenericBlobEvent += delegate { };
            azure.InitializeProvider(new CloudAccount("devstoreaccount1", "", false, true));
            azure.CreateContainer("chtest-enc");
            // Of the three flags, only the first (encryption) is on here. The second pass below
            // turns the second flag, compression, on as well.
            azure.UploadBlob(src, "chtest-enc", "", true, false, false);
            Assert.True(uploaded.Wait(30000));
            CloudBlob stored = (CloudBlob)azure.GetBlobContainerItems("chtest-enc").Single(b => b.Uri.AbsolutePath.EndsWith("/chtest.bin"));
            // Encryption grows the blob: 300001 rounded up to the next multiple of 16 is 18751
            // times 16, which is 300016 bytes.
            Assert.Equal(300016, stored.Properties.Length);
            // The source is given as container, backslash, blob name. Downloads also run as
            // background tasks and are polled through AllTasksCompleted.
            azure.DownloadBlob(@"chtest-enc\chtest.bin", dest);
            Assert.True(SpinWait.SpinUntil(azure.AllTasksCompleted, 30000));
            // The download decrypts, so the local file must match the original bytes exactly.
            Assert.Equal(data, File.ReadAllBytes(dest));
            // With compression on too, the compressed bytes are encrypted, and the blob says both.
            uploaded.Reset();
            azure.UploadBlob(src, "chtest-enc", "", true, true, false);
            Assert.True(uploaded.Wait(30000));
            // With compression on, the blob name gains a .gz suffix. GetExtendedProperties reads
            // both flags back as "yes" text.
            CloudEntity both = azure.GetExtendedProperties(new CloudEntity(@"chtest-enc\chtest.bin.gz", "CloudBlockBlob"));
            Assert.Equal(new[] { "yes", "yes" }, new[] { both.Encrypted, both.Compress });
            azure.DownloadBlob(@"chtest-enc\chtest.bin.gz", dest);
            Assert.True(SpinWait.SpinUntil(azure.AllTasksCompleted, 30000));
            // The download only decrypts and leaves the file gzip-compressed, so it is unzipped
            // here before the comparison.
            using (GZipStream unzip = new GZipStream(File.OpenRead(dest), CompressionMode.Decompress))
            using (MemoryStream plain = new MemoryStream())
            {
                unzip.CopyTo(plain);
                Assert.Equal(data, plain.ToArray());
            }
        }

        [Fact]
        public void TableAndEntitiesNewQueryUpdateDelete()
        {
            AzureTable table = DevTable();
            // Deleting first clears a table left by a failed run, and it must not fail when the
            // table is absent.
            table.DeleteTable(Table);
            table.NewTable(Table);
            Assert.Contains(Table, table.LoadTables());
            // PartitionKey and RowKey carry no type, while Age is stored as an Int32.
            table.NewEntity(Table, Edit(new GenericEntity(), "PartitionKey", null, "p1", "RowKey", null, "r1", "Age", "Edm.Int32", "42"));
            table.NewEntity(Table, Edit(new GenericEntity(), "PartitionKey", null, "p2", "RowKey", null, "r1", "City", "Edm.String", "Oslo"));
            // The last argument caps the rows returned: 1 gives one of the two entities, and 0
            // gives them all.
            Assert.Single(table.ViewEntities(Table, null, 1));
            GenericEntity p1 = table.ViewEntities(Table, null, 0).Single(e => e.PartitionKey == "p1");
            // City was only ever on the p2 entity, yet a brand-new AzureTable knows its type.
            Assert.Equal("Edm.String", new AzureTable().TableColumnNames["City"].Type);

            // Changing RowKey moves the entity to p1/r2. Age comes along, and City is not picked
            // up from the column list.
            table.UpdateEntity(Table, p1, Edit(p1, "RowKey", null, "r2"));
            GenericEntity moved = table.ViewEntities(Table, "PartitionKey eq 'p1'", 0).Single();
            Assert.Equal("r2", moved.RowKey);
            Assert.Equal(42, moved["Age"]);
            Assert.False(moved.Properties.ContainsKey("City"));

            table.DeleteEntity(Table, moved);
            // A filter that matches nothing gives an empty list rather than null.
            Assert.Empty(table.ViewEntities(Table, "PartitionKey eq 'p1'", 0));
            table.DeleteTable(Table);
            Assert.DoesNotContain(Table, table.LoadTables());
        }

        [Fact]
        public void UpdateReplacesInPlaceAndKeepsOldWhenNewKeysAreTaken()
        {
            AzureTable table = DevTable();
            table.DeleteTable(Table + "2");
            table.NewTable(Table + "2");
            GenericEntity a = Edit(new GenericEntity(), "PartitionKey", null, "p", "RowKey", null, "a", "X", "Edm.Int64", "7");
            GenericEntity b = Edit(new GenericEntity(), "PartitionKey", null, "p", "RowKey", null, "b");
            table.NewEntity(Table + "2", a);
            table.NewEntity(Table + "2", b);
            // Moving a onto the keys b already holds is refused with an exception, and a stays
            // where it was.
            Assert.ThrowsAny<Exception>(() => table.UpdateEntity(Table + "2", a, b));
            // A value of "null" removes X, and Y is added as a Boolean parsed from its text.
            table.UpdateEntity(Table + "2", a, Edit(a, "X", "Edm.Int64", "null", "Y", "Edm.Boolean", "True"));
            GenericEntity kept = table.ViewEntities(Table + "2", "RowKey eq 'a'", 0).Single();
            // Only Y is left, so the update replaced a's properties rather than merging them into
            // the old ones.
            Assert.Equal(new[] { "Y" }, kept.Properties.Keys.ToArray());
            Assert.Equal(true, kept["Y"]);
            table.DeleteTable(Table + "2");
        }

        [Fact]
        public void ColumnTypesRoundTripThroughShownText()
        {
            object[] values = { "text", 42, 1L << 40, 2.5, true, new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc), Guid.NewGuid() };
            foreach (object value in values)
            {
                // Each value goes out as its shown text and back: StandardType names the column
                // type for the value, and ConvertToStandardType parses the text into that type.
                // Both value and runtime type must survive, so 42 stays an Int32 and 1L << 40
                // stays an Int64.
                object back = Column.ConvertToStandardType(value.ToString(), Column.StandardType(value));
                Assert.Equal(value, back);
                Assert.IsType(value.GetType(), back);
            }
        }
    }
}
