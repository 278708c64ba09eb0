/*
 * Drives two of the program's own controls, Explorer and Statusmonitor, on a shown form and checks
 * what they display. Member reaches private state by reflection: it returns a field's value when a
 * field has the name and otherwise invokes the method of that name, so a test can call an event
 * handler directly instead of going through input. Activate selects a list row by its text and
 * then calls the item-activate handler. The Explorer test builds its own temporary folder and
 * removes it at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AzureExplorer.Tests
{
    public class OwnControlsTests
    {
        static object Member(object owner, string name, params object[] args)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            // Fields are tried first. A name that matches neither a field nor a method makes
            // GetMethod return null, so Invoke throws and the test fails.
            FieldInfo field = owner.GetType().GetField(name, flags);
            return field != null ? field.GetValue(owner) : owner.GetType().GetMethod(name, flags).Invoke(owner, args);
        }

        static void Activate(Explorer explorer, string text)
        {
            // First throws when no row has that text, which fails the test.
            explorer.fileExplorerList.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
            // Handlers take (sender, e), so null and EventArgs.Empty fill those two arguments.
            Member(explorer, "fileExplorerList_ItemActivate", null, EventArgs.Empty);
        }

        [Fact]
        public void ExplorerListsFolderWithTypesAndTotalsGoesUpAndSwitchesView()
        {
            // A random name under the temp folder keeps runs apart. The folder gets one subfolder
            // and one file of 1536 zero bytes.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllBytes(Path.Combine(dir, "report.txt"), new byte[1536]);
            using (Form form = new Form())
            {
                Explorer explorer = new Explorer { Dock = DockStyle.Fill };
                form.Controls.Add(explorer);
                form.Show();
                ListView list = explorer.fileExplorerList;
                // Before any path is shown, the list already holds a "/" row with a non-empty type
                // column and an icon.
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "/" && i.SubItems[2].Text != "" && i.ImageIndex >= 0);

                explorer.ShowPathContents(dir);
                // The "..." row comes first, then folders, then files.
                Assert.Equal(new[] { "...", "sub", "report.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "File Folder", "TXT File" }, new[] { list.Items[1].SubItems[2].Text, list.Items[2].SubItems[2].Text });
                // 1536 bytes is 1.5 KB, and the size column shows it as a whole 2 KB, while the
                // total label below keeps the fraction.
                Assert.Equal("2 KB", list.Items[2].SubItems[1].Text);
                Assert.NotEqual(list.Items[1].ImageIndex, list.Items[2].ImageIndex);
                // The expected text is built with the same ##.## format, so it holds under any
                // decimal separator.
                Assert.Equal(string.Format("Total: 1 Folder(s) & {0:##.##} KB in 1 File(s)", 1.5),
                             ((ToolStripStatusLabel)Member(explorer, "tsLabelTotal")).Text);

                Activate(explorer, "...");
                // Activating "..." moves currentPath to the parent of dir, and the new listing
                // includes dir itself.
                Assert.Equal(Path.GetDirectoryName(dir), explorer.currentPath);
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == Path.GetFileName(dir));

                // Combo index 6 is "Jumbo", which Utils offers here.
                ((ToolStripComboBox)Member(explorer, "tsDropDownListViewStyle")).SelectedIndex = 6;
                // The handler is called directly after the index is set, so the check does not
                // rest on the combo raising its event.
                Member(explorer, "tsDropDownListViewStyle_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.Equal(View.LargeIcon, list.View);
                // Jumbo is drawn as LargeIcon with 256-pixel-wide images.
                Assert.Equal(256, list.LargeImageList.ImageSize.Width);
            }
            // The recursive delete removes sub and report.txt with the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// UpdateStatus takes id, operation, source, target, total size, bytes done and status
        /// text. A running transfer's row hosts a ProgressBar over column 6, and StatusCount is
        /// raised once per transfer that reaches a final status.
        /// </summary>
        [Fact]
        public void StatusmonitorBarFollowsItsRowAndGivesWayToFinalStatus()
        {
            using (Form form = new Form())
            {
                Statusmonitor monitor = new Statusmonitor { Dock = DockStyle.Fill };
                form.Controls.Add(monitor);
                form.Show();
                List<Operation> counted = new List<Operation>();
                monitor.StatusCount += (operation, by) => counted.Add(operation);
                // ListViewEx is read from the private field, and GetEmbeddedControl maps a row to
                // the control it hosts.
                ListViewEx list = (ListViewEx)Member(monitor, "lstStatistics");

                monitor.UpdateStatus(1, "Upload", "a.txt", "c/a.txt", 1000, 0, "Uploading");
                monitor.UpdateStatus(1, "Upload", "a.txt", "c/a.txt", 1000, 400, "Uploading");
                ListViewItem row = list.Items[0];
                ProgressBar bar = (ProgressBar)list.GetEmbeddedControl(row);
                Assert.Equal(400, bar.Value);
                // With 400 of 1000 bytes done, the bar shows 400 and covers exactly the bounds of
                // sub-item 6.
                Assert.Equal(row.SubItems[6].Bounds, bar.Bounds);

                monitor.UpdateStatus(2, "Download", "c/b.txt", "b.txt", 500, 0, "Downloading");
                // The new transfer's row goes on top and pushes the first row to index 1. The next
                // line checks that the bar moved with it.
                Assert.Same(row, list.Items[1]);
                Assert.Equal(row.SubItems[6].Bounds, bar.Bounds);

                monitor.UpdateStatus(1, "Upload", "a.txt", "c/a.txt", 1000, 1000, "Complete");
                Assert.Equal("Complete", row.SubItems[6].Text);
                // A final status replaces the bar with text and takes the bar out of the list's
                // controls.
                Assert.DoesNotContain(bar, list.Controls.Cast<Control>());
                Assert.Equal(Operation.Upload, Assert.Single(counted));

                // A transfer past the Int32 range gets its bar too, and ends like any other.
                monitor.UpdateStatus(3, "Download", "c/big.iso", "big.iso", 3000000000, 0, "Downloading");
                monitor.UpdateStatus(3, "Download", "c/big.iso", "big.iso", 3000000000, 1500000000, "Downloading");
                ProgressBar big = (ProgressBar)list.GetEmbeddedControl(list.Items[0]);
                // 3000000000 exceeds Int32.MaxValue (2147483647), so the bar cannot hold raw
                // bytes. Half the bytes must still come out as half of Maximum, whatever scale is
                // used.
                Assert.Equal(big.Maximum / 2, big.Value);
                monitor.UpdateStatus(3, "Download", "c/big.iso", "big.iso", 3000000000, 3000000000, "Complete");
                Assert.Equal("Complete", list.Items[0].SubItems[6].Text);
                Assert.Equal(new[] { Operation.Upload, Operation.Download }, counted.ToArray());

                // An empty file's upload reports Complete first and last; its row ends, and a later transfer with the
                // same Id gets a row of its own.
                monitor.UpdateStatus(4, "Upload", "empty.txt", "c/empty.txt", 0, 0, "Complete");
                ListViewItem empty = list.Items[0];
                Assert.Equal("Complete", empty.SubItems[6].Text);
                monitor.UpdateStatus(4, "Upload", "next.txt", "c/next.txt", 10, 10, "In Progress");
                Assert.Equal(new[] { "Complete", "next.txt" }, new[] { empty.SubItems[6].Text, list.Items[0].SubItems[2].Text });
                // The third count is the empty upload. The next.txt update is only In Progress, so
                // it adds none.
                Assert.Equal(3, counted.Count);
            }
        }
    }
}
