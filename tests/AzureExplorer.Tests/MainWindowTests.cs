/*
 * Opens the real main window with chosen settings and checks what the user would see. The tests
 * cover which lists and toolbars each storage type shows, themes, the encryption and compression
 * toggles, the panels, the status totals, the tray menu, and whether every event handler is
 * subscribed. Settings are saved and reloaded before each window so it starts from disk. A fresh
 * Settings instance reads back what the window saved. Controls are private fields reached by
 * reflection, and Pump lets queued messages run after each click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AzureExplorer.Properties;
using Xunit;

namespace AzureExplorer.Tests
{
    /// <summary>The main window as Program builds it (new Main(), shown); settings read back from disk.</summary>
    public class MainWindowTests
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        static Main Open(string cloudType)
        {
            Settings.Default.CloudType = cloudType;
            // No account: a list still loading in the background when the window closes would
            // end in a message box that holds up the test run.
            Settings.Default.SelectedAccount = "";
            // Save then Reload makes the window read these values from disk, as it would at
            // startup.
            Settings.Default.Save();
            Settings.Default.Reload();
            var m = new Main();
            m.Show();
            Pump();
            return m;
        }

        static void Pump()
        {
            // Ten rounds of DoEvents about 20 ms apart, some 200 ms in all, give posted and timer
            // work a chance to run.
            for (int i = 0; i < 10; i++, Thread.Sleep(20)) Application.DoEvents();
        }

        static T F<T>(Main m, string name) { return (T)typeof(Main).GetField(name, Any).GetValue(m); }

        /// <summary>
        /// True only when every named control is visible.
        /// </summary>
        static bool V(Main m, params string[] controls) { return controls.All(c => F<Control>(m, c).Visible); }

        static void Click(Main m, string item) { F<ToolStripItem>(m, item).PerformClick(); Pump(); }

        [Fact]
        public void StorageTypeShowsItsViewAndIsRestored()
        {
            using (var m = Open("Blob"))
            {
                Assert.True(V(m, "explorer", "lstCloud"));
                Click(m, "mnuQueue");
                Assert.True(V(m, "toolStripQueue", "toolStripCloudQueue", "lstQueue", "lstQMsg"));
                Assert.False(V(m, "toolStripCloudBlob") || V(m, "explorer"));
                // A new Settings instance loads from disk, so this proves the menu click saved the
                // type.
                Assert.Equal("Queue", new Settings().CloudType);
            }
            // Reload drops values held in memory, so the next window starts from the saved Queue.
            Settings.Default.Reload();
            using (var m = new Main())
            {
                m.Show(); Pump();
                // The second window restores Queue from settings and checks its own Queue menu
                // item.
                Assert.True(F<ToolStripMenuItem>(m, "mnuQueue2").Checked && V(m, "lstQMsg"));
                Click(m, "mnuTable2");
                Assert.True(V(m, "pnlQuery", "lstEntity", "lstTable", "toolStripCloudTable"));
                Assert.False(V(m, "lstQMsg"));
                Click(m, "mnuBlob3");
                Assert.True(V(m, "toolStripBlob", "lstCloud"));
                Assert.False(V(m, "pnlQuery") || V(m, "lstTable"));
                Assert.Equal("Blob", new Settings().CloudType);
            }
        }

        [Fact]
        public void ThemeIsSavedAndRestored()
        {
            using (var m = Open("Blob"))
            {
                Click(m, "maroonToolStripMenuItem");
                // Choosing maroon puts an image behind the menu strip and saves the theme name.
                Assert.NotNull(F<MenuStrip>(m, "menuStrip1").BackgroundImage);
                Assert.Equal("maroon", new Settings().Theme);
            }
            Settings.Default.Reload();
            using (var m = Open("Blob"))
            {
                Assert.Equal("maroon", new Settings().Theme);
                Click(m, "orangeToolStripMenuItem");
                Assert.Equal("orange", new Settings().Theme);
            }
        }

        [Fact]
        public void EncryptionAndCompressionAreExclusiveAndSaved()
        {
            // These are set only in memory, and Open then saves them, so the first window starts
            // with both off.
            Settings.Default.Encryption = Settings.Default.Compression = false;
            using (var m = Open("Blob"))
            {
                Click(m, "btnEncrypt");
                Assert.True(F<ToolStripMenuItem>(m, "toolStripMenuEncryption").Checked && new Settings().Encryption);
            }
            using (var m = Open("Blob"))
            {
                // The second window restores encryption from settings on both the button and the
                // status label.
                Assert.True(F<ToolStripButton>(m, "btnEncrypt").Checked);
                Assert.Equal("On", F<ToolStripStatusLabel>(m, "lblEncryptionStatus").Text);
                Click(m, "toolStripMenuCompression");
                // Turning compression on turns encryption off and saves both, so the two are not
                // left on together.
                Assert.True(F<ToolStripButton>(m, "btnCompress").Checked && new Settings().Compression && !new Settings().Encryption);
                Assert.False(F<ToolStripButton>(m, "btnEncrypt").Checked || F<ToolStripMenuItem>(m, "toolStripMenuEncryption").Checked);
                Assert.Equal("Off", F<ToolStripStatusLabel>(m, "lblEncryptionStatus").Text);
                Assert.Equal("On", F<ToolStripStatusLabel>(m, "lblCompressionStatus").Text);
            }
        }

        [Fact]
        public void SettingsSavedByTheWindowKeepTheTrialDates()
        {
            Settings.Default.Reload();
            // Main is built but not shown. Afterwards the trial must still validate with days
            // left, so settings the window writes do not disturb it.
            using (new Main())
                Assert.True(Registration.validateRegistration() && Registration.GetLeftDays() > 0);
        }

        [Fact]
        public void StatusBarAndProgressPanelToggle()
        {
            using (var m = Open("Blob"))
            {
                Click(m, "mnuStatusBar");
                // Hiding the status bar also unchecks its menu item.
                Assert.False(V(m, "statusStrip") || F<ToolStripMenuItem>(m, "mnuStatusBar").Checked);
                Click(m, "mnuProgressBar");
                // The progress panel starts shown, so the first click collapses it and the second
                // brings it back.
                Assert.True(F<SplitContainer>(m, "splitContainer2").Panel2Collapsed);
                Click(m, "mnuProgressBar");
                Assert.True(V(m, "pnlProgress") && F<ToolStripMenuItem>(m, "mnuProgressBar").Checked);
                // The panel's own close button hides it, unchecks the menu item and collapses the
                // split panel again.
                Click(m, "btnCloseProgress");
                Assert.False(V(m, "pnlProgress") || F<ToolStripMenuItem>(m, "mnuProgressBar").Checked);
                Assert.True(F<SplitContainer>(m, "splitContainer2").Panel2Collapsed);
            }
        }

        [Fact]
        public void FinishedOperationsAddToTheTotals()
        {
            using (var m = Open("Blob"))
            {
                var monitor = F<Statusmonitor>(m, "statusMonitor");
                // statusCount is a private delegate the monitor holds for finished operations.
                // Invoking it directly adds to the totals without running any transfer.
                var count = (Delegate)typeof(Statusmonitor).GetField("statusCount", Any).GetValue(monitor);
                count.DynamicInvoke(Operation.Upload, 2);
                count.DynamicInvoke(Operation.Deleted, 1);
                Assert.Equal("2", F<ToolStripStatusLabel>(m, "lblTotUploads").Text);
                Assert.Equal("1", F<ToolStripStatusLabel>(m, "lblTotDeletes").Text);
                // Downloads stay at 0 because only uploads and deletes were reported.
                Assert.Equal("0", F<ToolStripStatusLabel>(m, "lblTotDownloads").Text);
            }
        }

        [Fact]
        public void TrayMenuOpenShowsTheHiddenWindow()
        {
            using (var m = Open("Blob"))
            {
                m.Visible = false;
                var menu = F<ContextMenuStrip>(m, "cmsNotification");
                // OnItemClicked is protected on ToolStrip, so reflection raises the menu's
                // ItemClicked for the Open item without opening the tray menu.
                typeof(ToolStrip).GetMethod("OnItemClicked", Any).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(F<ToolStripItem>(m, "tsMenuOpen")) });
                Assert.True(m.Visible);
            }
        }

        /// <summary>Each handler of Main*.cs is subscribed on the control its name points at.</summary>
        [Fact]
        public void EveryHandlerIsWiredToItsControl()
        {
            // Maps a method-name prefix to the field it belongs to where the two differ, or to
            // "this" for the form. For example, btnQNew_Click must be wired on btnNewQ, and
            // Main_Load on the window itself.
            var named = new Dictionary<string, string>
            {
                { "Form2", "this" }, { "Main", "this" }, { "cbContainer", "cmbAccounts" }, { "explorer1", "explorer" },
                { "toolStripMenuItem11", "ProductRegistrationToolStrip" }, { "indexingToolStripMenuItem", "tsMenuIndexing" },
                { "btnQNew", "btnNewQ" }, { "btnQDelete", "btnDeleteQ" }, { "btnQRefresh", "btnRefreshQ" },
            };
            // These handlers are expected to be subscribed nowhere, and the last assert checks
            // that.
            var unwired = new[] { "tmrLoading_Tick", "textureToolStripMenuItem_Click" };
            using (var m = Open("Blob"))
            {
                var wiredOn = new Dictionary<string, HashSet<string>>();
                // Every component field of the window, plus the window itself named "this", is
                // searched for delegates.
                var parts = typeof(Main).GetFields(Any).Where(f => typeof(Component).IsAssignableFrom(f.FieldType))
                    .Select(f => new { Name = f.Name, Value = (object)f.GetValue(m) })
                    .Concat(new[] { new { Name = "this", Value = (object)m } });
                foreach (var part in parts)
                    foreach (var d in Handlers(part.Value))
                        foreach (var h in d.GetInvocationList().Where(h => h.Target == m))
                        {
                            if (!wiredOn.ContainsKey(h.Method.Name)) wiredOn[h.Method.Name] = new HashSet<string>();
                            wiredOn[h.Method.Name].Add(part.Name);
                        }

                var missing = new List<string>();
                foreach (var method in typeof(Main).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    var p = method.GetParameters();
                    // Status monitor handlers are picked by prefix because their signatures
                    // differ. All others are picked by a first parameter of type object and a
                    // second derived from EventArgs.
                    bool handler = method.Name.StartsWith("statusMonitor_")
                        || (p.Length >= 2 && p[0].ParameterType == typeof(object) && typeof(EventArgs).IsAssignableFrom(p[1].ParameterType));
                    if (!handler || unwired.Contains(method.Name)) continue;
                    // The text before the first underscore names the control, so mnuQueue_Click
                    // must be found on mnuQueue.
                    string prefix = method.Name.Split('_')[0];
                    string control = named.ContainsKey(prefix) ? named[prefix] : prefix;
                    if (!wiredOn.ContainsKey(method.Name) || !wiredOn[method.Name].Contains(control))
                        missing.Add(method.Name + " on " + control);
                }
                Assert.Empty(missing);
                // A handler in the unwired list must not appear in any invocation list.
                Assert.False(unwired.Any(wiredOn.ContainsKey));
            }
        }

        /// <summary>Delegates in a component's EventHandlerList and in delegate fields of its type.</summary>
        static IEnumerable<Delegate> Handlers(object component)
        {
            // Component.Events is protected, so the EventHandlerList is read by reflection.
            var list = typeof(Component).GetProperty("Events", Any).GetValue(component);
            // The list keeps a chain of ListEntry nodes, and its head is the list's one field of
            // that type.
            object entry = list.GetType().GetFields(Any).Where(f => f.FieldType.Name == "ListEntry").Select(f => f.GetValue(list)).FirstOrDefault();
            while (entry != null)
            {
                var fields = entry.GetType().GetFields(Any);
                var d = fields.Select(f => f.GetValue(entry)).OfType<Delegate>().FirstOrDefault();
                if (d != null) yield return d;
                // The next node is the entry's field of its own type, and the walk ends at null.
                entry = fields.Where(f => f.FieldType == entry.GetType()).Select(f => f.GetValue(entry)).FirstOrDefault();
            }
            // Events kept in plain delegate fields, such as statusCount on Statusmonitor, are not
            // in the list above and are picked up here.
            foreach (var f in component.GetType().GetFields(Any).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                var d = f.GetValue(component) as Delegate;
                if (d != null) yield return d;
            }
        }
    }
}
