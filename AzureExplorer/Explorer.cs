/*
 * A Windows Forms user control that lists either the machine's logical drives or one folder's
 * visible subfolders and files in a ListView. Icons and shell type names come from an IconManager
 * that is built in OnLoad. Each list item's Tag holds the path it stands for: an empty string
 * means the drive list, a directory path opens that folder through ShowPathContents, and a file
 * path is started as a process. A toolbar combo box switches view style and icon size. Dragging
 * selected items out packs them under a custom format, and a drop on the list raises
 * Download_Event with a target location taken from an item's Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AzureExplorer
{
    public class Explorer : UserControl
    {

        /// <summary>
        /// Created in OnLoad rather than the constructor, so every method that reads icons or image
        /// lists depends on the control having loaded first.
        /// </summary>
        private IconManager iconManager;
        private IContainer components;

        private ToolStripStatusLabel tsLabelSelected;

        /// <summary>
        /// Folder currently listed; set to empty while the drive list is shown.
        /// </summary>
        public string currentPath;
        public ListView fileExplorerList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ToolStripStatusLabel tsLabelTotal;
        private ToolStripTextBox tsTextBoxAddress;
        private ToolStrip toolBar;
        private ToolStripComboBox tsDropDownListViewStyle;

        /// <summary>
        /// Raised from fileExplorerList_DragDrop; the string is the Tag of the drop target, which
        /// can be a directory, a file path or an empty string.
        /// </summary>
        public event Download_Event_Delegate Download_Event;
        public delegate void Download_Event_Delegate(
                object sender, DragEventArgs e, string downloadlocation);


        public Explorer()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            iconManager = new IconManager(true, true, true, true, true);
            
            iconManager.AddFolder(iconManager.IconsSizeAllSupported);
            iconManager.AddComputerDrives(iconManager.IconsSizeAllSupported);

            fileExplorerList.SmallImageList = iconManager.ImageLists[IconReader.IconSize.Small];
            fileExplorerList.LargeImageList = iconManager.ImageLists[IconReader.IconSize.Large];

            // The ":Up-icon:" key is added to each image list the view may use, because
            // CreateGoUpFolder picks the icon by ImageKey rather than by index.
            iconManager.ImageLists[IconReader.IconSize.Small].Images.Add(":Up-icon:", AzureExplorer.Properties.Resources.Up_icon16x16);
            iconManager.ImageLists[IconReader.IconSize.Large].Images.Add(":Up-icon:", AzureExplorer.Properties.Resources.Up_icon16x16);
         
            // The two extra sizes are appended after the five designer entries, and the style
            // handler treats combo index 5 as ExtraLarge and 6 as Jumbo, which matches only when
            // both entries are present.
            if (Utils.IsXpOrAbove())
            {
                tsDropDownListViewStyle.Items.Add("ExtraLarge");
                iconManager.ImageLists[IconReader.IconSize.ExtraLarge].Images.Add(":Up-icon:", AzureExplorer.Properties.Resources.Up_icon16x16);
            }

            if (Utils.IsVistaOrAbove())
            {
                tsDropDownListViewStyle.Items.Add("Jumbo");
                iconManager.ImageLists[IconReader.IconSize.Jumbo].Images.Add(":Up-icon:", AzureExplorer.Properties.Resources.Up_icon16x16);
            }

            ShowMyComputer();
            // Setting SelectedIndex raises SelectedIndexChanged, which applies the style; the
            // combo order matches the View enum, so Details (1) selects "Details".
            tsDropDownListViewStyle.SelectedIndex = (int)fileExplorerList.View;
        }

        private void ShowMyComputer()
        {
            // An empty path and Tag mark the drive-list state, which HandleNavigate and
            // ShowPathContents both recognise.
            currentPath = "";
            fileExplorerList.Tag = "";

            fileExplorerList.BeginUpdate();
            fileExplorerList.Items.Clear();

            foreach (string drive in Directory.GetLogicalDrives())
            {
                // The drive root itself is stored as the Tag, so activating the item passes
                // Directory.Exists and opens that drive.
                IconManager.IconProperties iprop = iconManager.AddEx(drive, iconManager.IconsSizeAllSupported);

                ListViewItem item = new ListViewItem(iprop.IconsInfo[IconReader.IconSize.Small].szDisplayName);
                item.ImageIndex = iprop.IconsIndex[IconReader.IconSize.Small];
                item.SubItems.Add("");
                item.SubItems.Add(iprop.IconsInfo[IconReader.IconSize.Small].szTypeName);
                item.Tag = drive;
                fileExplorerList.Items.Add(item);
            }

            fileExplorerList.EndUpdate();
            tsTextBoxAddress.Text = "My Computer";
            tsLabelTotal.Text = string.Format("{0} Drive(s)", fileExplorerList.Items.Count);
        }

        /// <summary>
        /// Path.GetDirectoryName returns null for a root such as "C:\\", so the up item then gets
        /// "" and leads back to the drive list; for "C:\\Temp\\A" it gets "C:\\Temp".
        /// </summary>
        private void CreateGoUpFolder(string path)
        {
            string parentPath = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(parentPath))
                parentPath = "";

            ListViewItem item = new ListViewItem("...");
            item.Font = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold);
            item.ImageKey = ":Up-icon:";
            item.Tag = parentPath;
            item.SubItems.Add("");
            item.SubItems.Add("");
            fileExplorerList.Items.Add(item);
        }

        /// <summary>
        /// The Tag alone decides the action: null does nothing, "" shows drives, an existing
        /// directory is listed and an existing file is started with its default program; any other
        /// Tag is ignored.
        /// </summary>
        private void HandleNavigate(ListViewItem item)
        {
            if (item.Tag == null)
                return;

            else if (item.Tag.ToString() == "")
            {
                ShowMyComputer();
            }
            else if (Directory.Exists(item.Tag.ToString()))
            {
                ShowPathContents(item.Tag.ToString());
            }
            else if (File.Exists(item.Tag.ToString()))
            {
                try
                {
                    using (Process p = new Process())
                    {
                        p.StartInfo.FileName = (string)(item.Tag);
                        p.Start();
                        // Close releases the Process object's resources only; the started program
                        // keeps running.
                        p.Close();
                    }
                }
                catch (Exception) // file not found or we don't have rights to start it)
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the list as the up item, then folders, then files, skipping entries rejected by
        /// fileToShow. Null is ignored and "" shows the drive list. Any exception, such as a folder
        /// that cannot be enumerated, is shown in a message box, and the finally block pairs
        /// EndUpdate with BeginUpdate and restores the cursor.
        /// </summary>
        public void ShowPathContents(string path)
        {
            if (path == null)
                return;
            if (path == "")
            {
                ShowMyComputer();
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                currentPath = path;

                fileExplorerList.BeginUpdate();
                fileExplorerList.Items.Clear();
                CreateGoUpFolder(path);

                long totalSize = 0;
                string[] directories = Directory.GetDirectories(path);
                string[] files = Directory.GetFiles(path);

                foreach (string directory in directories)
                {
                    if (fileToShow(directory) == false)
                        continue;

                    var directoryInfo = new DirectoryInfo(directory);

                    ListViewItem item = new ListViewItem(Path.GetFileName(directory));
                    item.Tag = directory;

                    // Folders all share the entry that AddFolder registered in OnLoad under
                    // ":FOLDERCLOSED:", so no per-folder icon lookup happens.
                    IconManager.IconProperties iprop = iconManager.IconList[":FOLDERCLOSED:"];

                    item.ImageIndex = iprop.IconsIndex[IconReader.IconSize.Small];
                    item.SubItems.Add("");
                    item.SubItems.Add(iprop.IconsInfo[IconReader.IconSize.Small].szTypeName);
                    item.SubItems.Add(directoryInfo.LastWriteTime.ToString());
                    fileExplorerList.Items.Add(item);
                }

                foreach (string file in files)
                {
                    if (fileToShow(file) == false)
                    {
                        continue;
                    }
                    var fileInfo = new FileInfo(file);

                    // Icons are looked up by extension, so files of the same type share one entry.
                    IconManager.IconProperties iprop = iconManager.AddEx(fileInfo.Extension, iconManager.IconsSizeAllSupported);

                    ListViewItem item = new ListViewItem(fileInfo.Name);
                    item.Tag = fileInfo.FullName;

                    item.ImageIndex = iprop.IconsIndex[IconReader.IconSize.Small];

                    // Sizes above 1024 bytes are shown in KB with thousands separators: 5000 gives
                    // 4.88 and "5 KB". Exactly 1024 divides to 1, which is not greater than 1, so
                    // it shows "1024 Byte", and 0 shows "0 Byte".
                    string itemSize = fileInfo.Length.ToString();
                    if (itemSize != null && itemSize != "")
                    {
                        if (Convert.ToDecimal(itemSize) / 1024 > 1)
                            itemSize = (Convert.ToDecimal(itemSize) / 1024).ToString("#,### KB");
                        else
                        {
                            itemSize += " Byte";
                        }
                    }

                    item.SubItems.Add(itemSize);
                    item.SubItems.Add(iprop.IconsInfo[IconReader.IconSize.Small].szTypeName);
                    item.SubItems.Add(fileInfo.LastWriteTime.ToString());
                    fileExplorerList.Items.Add(item);

                    totalSize += fileInfo.Length;
                }

                // Counts come from the unfiltered arrays, so hidden entries are counted, while
                // totalSize sums only the files that were listed. The result reads like "Total: 3
                // Folder(s) & ... in 2 File(s)", or "Total: Empty" when there are neither.
                string resultado = "Total:";

                if (directories.LongLength > 0)
                {
                    resultado += string.Format(" {0} Folder(s)", directories.LongLength);
                }
                if (files.LongLength > 0)
                {
                    if (resultado != "Total:")
                        resultado += " &";
                    resultado += string.Format(" {0:##.##} {1} in {2} File(s)", Utils.FormatByteSize(totalSize), Utils.GetSizeNameFromBytes(totalSize, true), files.LongLength);
                }

                if (resultado == "Total:")
                    resultado = "Total: Empty";

                tsTextBoxAddress.Text = currentPath;
                tsLabelTotal.Text = resultado;

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error on trying acess: {0}\n\n{1}", path, ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                fileExplorerList.EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        private void fileExplorerList_ItemActivate(object sender, EventArgs e)
        {
            if (fileExplorerList.SelectedItems.Count > 0)
            {
                HandleNavigate(fileExplorerList.SelectedItems[0]);
            }
        }


        private void tsDropDownListViewStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes 0 to 4 map directly onto View values (Tile is 4) and restore the Large image
            // list. Indexes 5 and 6 have no View of their own, so they use LargeIcon with the
            // ExtraLarge or Jumbo list swapped in.
            if (tsDropDownListViewStyle.SelectedIndex > (int)View.Tile)
            {
                switch (tsDropDownListViewStyle.SelectedIndex)
                {
                    case 5:
                        #pragma warning disable 618,612
                        fileExplorerList.LargeImageList = iconManager.ImageLists[IconReader.IconSize.ExtraLarge];
                        break;
                    case 6:
                        fileExplorerList.LargeImageList = iconManager.ImageLists[IconReader.IconSize.Jumbo];
                        break;
                }
                fileExplorerList.View = View.LargeIcon;
            }
            else
            {
                fileExplorerList.LargeImageList = iconManager.ImageLists[IconReader.IconSize.Large];
                fileExplorerList.View = (View)tsDropDownListViewStyle.SelectedIndex;
            }
        }

         private void fileExplorerList_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The selected items are copied into an array stored under a custom format name, and
            // fileExplorerList_DragEnter accepts only that name.
            ListViewItem[] dragItems = new ListViewItem[fileExplorerList.SelectedItems.Count];

            for (int i = 0; i <= (fileExplorerList.SelectedItems.Count - 1); i++)
            {
                dragItems[i] = fileExplorerList.SelectedItems[i];
            }

            fileExplorerList.DoDragDrop(new DataObject("System.Windows.Forms.ListViewItem()", dragItems), DragDropEffects.Copy);
        }

        /// <summary>
        /// Returns false for hidden entries and for any entry whose attributes cannot be read. In
        /// that case the exception's stack trace appears in a message box, one box per failing
        /// entry. The first GetAttributes call serves only as a read check.
        /// </summary>
        private bool fileToShow(string filePath)
        {
            try
            {
                //Valida as permissões de leitura:
                File.GetAttributes(filePath);

                bool hidden = ((File.GetAttributes(filePath) & FileAttributes.Hidden) ==
                         FileAttributes.Hidden);

                if (hidden)
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.StackTrace);
                return false;
            }
        }

        private void fileExplorerList_DragDrop(object sender, DragEventArgs e)
        {           
            Point cp = fileExplorerList.PointToClient(new Point(e.X, e.Y));
            // The drop target is the item nearest the cursor in client coordinates. Its Tag
            // becomes the download location. The item under the cursor comes first: Mono's
            // NearestIndex measures to each item's top-left corner, so a drop on the lower half
            // of a row went to the next row.
            ListViewItem concernedItem = fileExplorerList.GetItemAt(cp.X, cp.Y) ?? fileExplorerList.Items[fileExplorerList.InsertionMark.NearestIndex(cp)];
            string downloadlocation="";
            // When a folder is listed, index 0 is always the up item, so index 1 is its first real
            // entry.
            if (concernedItem == null) downloadlocation = fileExplorerList.Items[1].Tag.ToString();
            else downloadlocation = concernedItem.Tag.ToString();

            Download_Event(sender, e, downloadlocation);
        }

        private void fileExplorerList_DragEnter(object sender, DragEventArgs e)
        {
            // Only data carrying the format set in fileExplorerList_ItemDrag gets Copy; anything
            // else, including files dragged from the shell, gets None and cannot be dropped.
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem()", true))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: components are released only during an explicit Dispose,
            // before the base class runs its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsLabelSelected = new System.Windows.Forms.ToolStripStatusLabel();
            this.fileExplorerList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tsLabelTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsTextBoxAddress = new System.Windows.Forms.ToolStripTextBox();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tsDropDownListViewStyle = new System.Windows.Forms.ToolStripComboBox();
            this.SuspendLayout();
            // 
            // tsLabelSelected
            // 
            this.tsLabelSelected.Name = "tsLabelSelected";
            this.tsLabelSelected.Size = new System.Drawing.Size(227, 17);
            this.tsLabelSelected.Spring = true;
            this.tsLabelSelected.Text = "Nothing Selected";
            // 
            // fileExplorerList
            // 
            this.fileExplorerList.AllowDrop = true;
            this.fileExplorerList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.fileExplorerList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileExplorerList.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fileExplorerList.FullRowSelect = true;
            this.fileExplorerList.Location = new System.Drawing.Point(0, 0);
            this.fileExplorerList.Name = "fileExplorerList";
            this.fileExplorerList.Size = new System.Drawing.Size(553, 387);
            this.fileExplorerList.TabIndex = 6;
            this.fileExplorerList.UseCompatibleStateImageBehavior = false;
            this.fileExplorerList.View = System.Windows.Forms.View.Details;
            this.fileExplorerList.ItemActivate += new System.EventHandler(this.fileExplorerList_ItemActivate);
            this.fileExplorerList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.fileExplorerList_ItemDrag);
            this.fileExplorerList.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileExplorerList_DragDrop);
            this.fileExplorerList.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileExplorerList_DragEnter);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 138;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Size";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 99;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 104;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Modified";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 120;
            // 
            // tsLabelTotal
            // 
            this.tsLabelTotal.Name = "tsLabelTotal";
            this.tsLabelTotal.Size = new System.Drawing.Size(227, 17);
            this.tsLabelTotal.Spring = true;
            this.tsLabelTotal.Text = "xxx";
            // 
            // tsTextBoxAddress
            // 
            this.tsTextBoxAddress.Name = "tsTextBoxAddress";
            this.tsTextBoxAddress.ReadOnly = true;
            this.tsTextBoxAddress.Size = new System.Drawing.Size(400, 25);
            // 
            // toolBar
            // 
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDropDownListViewStyle,
            this.tsTextBoxAddress,
            this.tsLabelTotal});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(553, 25);
            this.toolBar.TabIndex = 7;
            this.toolBar.Text = "toolStrip1";
            // 
            // tsDropDownListViewStyle
            // 
            this.tsDropDownListViewStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsDropDownListViewStyle.Items.AddRange(new object[] {
            "Large Icons",
            "Details",
            "Small Icons",
            "List",
            "Tiles"});
            this.tsDropDownListViewStyle.Name = "tsDropDownListViewStyle";
            this.tsDropDownListViewStyle.Size = new System.Drawing.Size(121, 23);
            this.tsDropDownListViewStyle.SelectedIndexChanged += new System.EventHandler(this.tsDropDownListViewStyle_SelectedIndexChanged);
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileExplorerList);
            this.Controls.Add(this.toolBar);
            this.Name = "Explorer";
            this.Size = new System.Drawing.Size(553, 387);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
