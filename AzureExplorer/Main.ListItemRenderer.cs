/*
 * Builds one row of the cloud list view from the strings a caller sets on a ListItemRenderer.
 * Render resizes the columns, picks an icon, formats the size and adds the row to lst. The row is
 * built in the owner's shared item field.
 */
#region

using System;
using System.Timers;
using System.Windows.Forms;
using System.Web;
using System.Deployment.Application;

using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
#endregion


namespace AzureExplorer
{
	public partial class Main : Form
	{
		public enum MsgResult
		{
			Yes = 0,
			YesToAll = 1,
			No = 2,
			NoToAll = 3,
			None = 4
		}

		// Render the ListView item.
		private sealed class ListItemRenderer
		{
			public Main owner;
			public System.Windows.Forms.ListView lst;
			public string name;
			public string size;
			public string date;
			public string filetype;
			public string itemType;
			public string url;
			public void Render()
			{
				owner.lstCloud.Columns[1].Width = 80;

				// Column 4 is hidden by moving its width into column 5; the empty subitem added
				// below fills that hidden column.
				owner.lstCloud.Columns[5].Width += owner.lstCloud.Columns[4].Width;
				owner.lstCloud.Columns[4].Width = 0;

				IconManager.IconProperties i = null;
				if(filetype=="Folder")
				{
					i = owner.iconManager.IconList[":FOLDERCLOSED:"];
				}
				else
				{
					// Files get an icon keyed by a dot plus the whole name, e.g. "photo.jpg" gives
					// ".photo.jpg".
					i = owner.iconManager.AddEx(
						String.Concat(".",name),owner.iconManager.IconsSizeAllSupported);
				}

				string decodedUrl = HttpUtility.UrlDecode(name);
				// The row text is the URL-decoded name, while the icon lookup above used the raw
				// name.
				owner.item = new System.Windows.Forms.ListViewItem(decodedUrl);
				owner.item.ImageIndex = i.IconsIndex[IconReader.IconSize.Small];

				double dsize;
				if ((null!=size) && (size!="") && Double.TryParse(size,out dsize))
				{
					// A numeric size above one kilobyte is replaced, e.g. "2048" becomes "2 KB";
					// "1024" becomes "1024 Byte", and non-numeric text is left unchanged.
					if ((dsize/1024)>1)
						size = (dsize/1024).ToString("#,### KB");
					else
						size += " Byte";
				}

				owner.item.SubItems.Add(size);
				owner.item.SubItems.Add(date);
				owner.item.SubItems.Add(itemType);
				owner.item.SubItems.Add("");
				owner.item.SubItems.Add(url);

				owner.item.Tag = itemType; // Indicate that it is a folder or a file, in order to perform different operations.

				if (!lst.Items.Contains(owner.item))
					lst.Items.Add(owner.item);
			} // -- method Render
		}
	}
} // -- namespace AzureExplorer
