/*
 * Drives the account, property and entity dialogs the way a user would. Each form is shown and its
 * private controls are reached by field name. Values are typed in, and buttons are pressed through
 * Click, which closes and counts any other window the press opens. The account tests read back the
 * account file and saved settings. The container and queue tests work through the development
 * storage emulator, so it must be running.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AzureExplorer.Properties;
using CloudHelper;
using CloudHelper.Azure;
using Microsoft.WindowsAzure.StorageClient;
using Xunit;

namespace AzureExplorer.Tests
{
    public class DialogsTests
    {
        const string DevKey = "Eby8vdM02xNOcqFlqUwJPLlmEtlCDXJ1OUzFT50uSRZ6IFsuFq2UVErCz4I6tq/K1SZFPTOtr/KBHBeksoGMGw==";

        /// <summary>
        /// Designer controls are private fields, so they are read by name. A wrong name makes
        /// GetField return null, and the call then throws.
        /// </summary>
        static T Ctl<T>(Form f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Clicks the button; a message box it opens is closed by a timer and counted.
        /// </summary>
        static int Click(Form f, string button)
        {
            int boxes = 0;
            // A WinForms timer ticks on this UI thread, so it still fires while a modal window
            // opened by the click runs its own message loop.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // Every open form except the one under test counts as a message window. The list
                // is copied first because closing a form changes OpenForms.
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList())
                {
                    boxes++;
                    open.Close();
                }
            };
            timer.Start();
            Ctl<Button>(f, button).PerformClick();
            // This lets messages queued by the click run before the timer stops. A click that
            // opens nothing returns 0.
            Application.DoEvents();
            timer.Stop();
            return boxes;
        }

        static T Shown<T>(T f) where T : Form
        {
            // Show plus one round of DoEvents runs the form's load handling before the test
            // touches its controls.
            f.Show();
            Application.DoEvents();
            return f;
        }

        static CloudProvider Provider()
        {
            new CloudAccount("devstoreaccount1", DevKey, false, true);
            CloudProvider provider = new CloudProviderFactory().GetCloudProvider(EnumCloudProviders.Azure);
            provider.InitializeProvider(null);
            return provider;
        }

        /// <summary>
        /// Fills the dialog as for a development-storage account with the emulator key, then saves.
        /// The result counts the message windows: 0 when the save went through, 1 when it was
        /// refused.
        /// </summary>
        static int SaveAccount(AddBobAccount f, string displayName, string accountName)
        {
            Ctl<TextBox>(f, "txtDisplayName").Text = displayName;
            Ctl<TextBox>(f, "txtAccountName").Text = accountName;
            Ctl<TextBox>(f, "txtAccountKey").Text = DevKey;
            Ctl<CheckBox>(f, "chkDev").Checked = true;
            return Click(f, "btnSave");
        }

        [Fact]
        public void AddBobAccount_SavesSelectsAndEditRenames()
        {
            var xml = new CloudXMLOperations();
            // Deleting the account file first starts the account list empty.
            File.Delete((string)typeof(CloudXMLOperations).GetField("FULL_FILE_PATH", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xml));
            var add = Shown(new AddBobAccount());
            Assert.Equal(0, SaveAccount(add, "dlg acc", "devstoreaccount1"));
            Assert.False(add.Canceled);
            Assert.Contains("dlg acc", xml.GetAccountNames().Select(a => a.DisplayName));
            // Saving also makes the new account the selected one in settings.
            Assert.Equal("dlg acc", Settings.Default.SelectedAccount);
            Assert.True(Convert.ToBoolean(xml.getAccountInfoFromXML("dlg acc").Dev));

            // Passing a display name opens that stored account for editing, with its fields filled
            // in.
            var edit = Shown(new AddBobAccount("dlg acc"));
            Assert.Equal("devstoreaccount1", Ctl<TextBox>(edit, "txtAccountName").Text);
            Assert.True(Ctl<CheckBox>(edit, "chkDev").Checked);
            Ctl<TextBox>(edit, "txtDisplayName").Text = "dlg renamed";
            // Saving under a new display name replaces the old entry rather than adding a second
            // one. It moves the selection along and keeps the stored key.
            Assert.Equal(0, Click(edit, "btnSave"));
            var names = xml.GetAccountNames().Select(a => a.DisplayName).ToList();
            Assert.Contains("dlg renamed", names);
            Assert.DoesNotContain("dlg acc", names);
            Assert.Equal("dlg renamed", Settings.Default.SelectedAccount);
            Assert.Equal(DevKey, xml.getAccountInfoFromXML("dlg renamed").AccountKey);
        }

        [Fact]
        public void AddBobAccount_RefusesBlankNamesAndCancelSaysCanceled()
        {
            var f = Shown(new AddBobAccount());
            // A display name of one space counts as blank, and an empty account name is refused
            // too. Each refusal shows one message and leaves the dialog open.
            Assert.Equal(1, SaveAccount(f, " ", "dlgname"));
            Assert.Equal(1, SaveAccount(f, "dlg blank", ""));
            Assert.True(f.Visible);
            // A refused save does not change the selected account.
            Assert.NotEqual("dlg blank", Settings.Default.SelectedAccount);
            Click(f, "btnCancel");
            Assert.True(f.Canceled);
        }

        [Fact]
        public void ObjProperty_ChangesContainerAccessLevel()
        {
            CloudProvider provider = Provider();
            // The container is created and set private directly through the storage client, so the
            // dialog starts from a known access level.
            CloudBlobContainer created = AzureAccount.GetDevelopmentStorageAccount().CreateCloudBlobClient().GetContainerReference("dlgcontainer");
            created.CreateIfNotExist();
            created.SetPermissions(new BlobContainerPermissions { PublicAccess = BlobContainerPublicAccessType.Off });
            var bpe = new BlobPropertiesEntity { BlobName = "dlgcontainer", BlobType = "Container", SecuritySettings = "Private" };
            var f = Shown(new ObjProperty { BlobProperty = bpe, cloudProvider = provider });
            // "Full Public" is expected to end up as container-level public access.
            Ctl<ComboBox>(f, "cmbAccess").SelectedItem = "Full Public";
            Click(f, "btnOK");
            Assert.True(f._Changed);
            // The container is fetched afresh from the provider so its permissions are read from
            // storage, not from the dialog.
            CloudBlobContainer container = provider.GetBlobContainers().First(c => c.Name == "dlgcontainer");
            Assert.Equal(BlobContainerPublicAccessType.Container, container.GetPermissions().PublicAccess);
        }

        [Fact]
        public void ObjProperty_AddsNewMessageAndShowsIt()
        {
            new CloudAccount("devstoreaccount1", DevKey, false, true);
            var queue = new AzureQueue();
            queue.InitializeProvider(null);
            queue.CreateQueue("dlgqueue");
            // Emptying the queue first leaves the new message as the only one, so Single can find
            // it.
            queue.DeleteAllMessages("dlgqueue");
            var f = Shown(new ObjProperty { ObjectType = "New_Message", _QueueName = "dlgqueue", queueProvider = queue });
            // The text is longer than twenty-five characters, which checks that the whole message
            // is stored.
            Ctl<TextBox>(f, "txtMessage").Text = "dialog message text longer than twenty-five";
            Click(f, "btnOK");
            Assert.True(f._Changed);
            CloudQueueMessage m = queue.LoadMessages("dlgqueue").Single();
            Assert.Equal("dialog message text longer than twenty-five", m.AsString);

            // A list row built by hand: the ID as the item text, the full message in Tag, then a
            // preview, insertion time, expiration time and dequeue count.
            var item = new ListViewItem(m.Id) { Tag = m.AsString };
            item.SubItems.AddRange(new[] { "preview...", m.InsertionTime.Value.ToString(), m.ExpirationTime.Value.ToString(), m.DequeueCount.ToString() });
            var view = Shown(new ObjProperty { ObjectType = "Message", _lstItem = item });
            // Viewing shows the full text from Tag rather than the preview, read-only, with the ID
            // in the second column of the first property row.
            Assert.Equal(m.AsString, Ctl<TextBox>(view, "txtMessage").Text);
            Assert.True(Ctl<TextBox>(view, "txtMessage").ReadOnly);
            Assert.Equal(m.Id, Ctl<ListView>(view, "lstProps").Items[0].SubItems[1].Text);
            Click(view, "btnOK");
        }

        [Fact]
        public void EntityProperty_OkGivesEditedEntityCancelGivesNull()
        {
            var entity = new GenericEntity { PartitionKey = "p1", RowKey = "r1" };
            entity.Properties["Name"] = "old";
            // The grid's columns are name, type and value; cell 2 holds the value.
            var f = Shown(new EntityProperty("edit", new EntityViewModel(entity, null)));
            DataGridView grid = Ctl<DataGridView>(f, "dgvProperties");
            grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "Name").Cells[2].Value = "new";
            // A row typed in by hand, with the type that StandardType gives for a string.
            grid.Rows.Add("Added", Column.StandardType(""), "extra");
            Click(f, "btnOK");
            Assert.Equal("p1", f._GenericEntity.PartitionKey);
            Assert.Equal("new", f._GenericEntity["Name"]);
            Assert.Equal("extra", f._GenericEntity["Added"]);

            var cancel = Shown(new EntityProperty("New", new EntityViewModel(new GenericEntity(), null)));
            Click(cancel, "btnCancel");
            // Cancel leaves _GenericEntity null, which is what tells an OK apart from a cancel.
            Assert.Null(cancel._GenericEntity);
        }
    }
}
