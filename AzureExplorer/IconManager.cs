using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AzureExplorer
{
    /// <summary>
    /// Keeps one ImageList per icon size and adds each drive, the folder and each file extension
    /// once, under one key, to the lists of the sizes asked for. IconsIndex holds the index per
    /// list, since a caller may add other images to one list only.
    /// </summary>
    public class IconManager
    {
        public class IconProperties
        {
            /// <summary>
            /// The image index in that size's list.
            /// </summary>
            public Dictionary<IconReader.IconSize, int> IconsIndex = new Dictionary<IconReader.IconSize, int>();
            public Dictionary<IconReader.IconSize, IconReader.IconInfo> IconsInfo = new Dictionary<IconReader.IconSize, IconReader.IconInfo>();
        }

        /// <summary>
        /// Type texts by DriveType: Unknown, NoRootDirectory, Removable, Fixed, Network, CDRom, Ram.
        /// </summary>
        static readonly string[] driveTypeNames = { "Drive", "Drive", "Removable Disk", "Local Disk", "Network Drive", "CD Drive", "RAM Disk" };

        public Dictionary<IconReader.IconSize, ImageList> ImageLists = new Dictionary<IconReader.IconSize, ImageList>();
        /// <summary>
        /// Entries by key: a drive by its root, the folder by ":FOLDERCLOSED:", a file type by its
        /// lower-case extension ("" for none).
        /// </summary>
        public Dictionary<string, IconProperties> IconList = new Dictionary<string, IconProperties>();
        /// <summary>
        /// The sizes asked for that Utils allows: ExtraLarge needs IsXpOrAbove, Jumbo IsVistaOrAbove.
        /// </summary>
        public IconReader.IconSize[] IconsSizeAllSupported;

        public IconManager(bool small, bool large, bool extraLarge, bool jumbo, bool alphaChannel)
        {
            List<IconReader.IconSize> sizes = new List<IconReader.IconSize>();
            if (small)
                sizes.Add(IconReader.IconSize.Small);
            if (large)
                sizes.Add(IconReader.IconSize.Large);
            if (extraLarge && Utils.IsXpOrAbove())
                sizes.Add(IconReader.IconSize.ExtraLarge);
            if (jumbo && Utils.IsVistaOrAbove())
                sizes.Add(IconReader.IconSize.Jumbo);
            IconsSizeAllSupported = sizes.ToArray();

            foreach (IconReader.IconSize size in IconsSizeAllSupported)
            {
                int pixels = IconReader.GetPixels(size);
                ImageList list = new ImageList();
                list.ColorDepth = alphaChannel ? ColorDepth.Depth32Bit : ColorDepth.Depth24Bit;
                list.ImageSize = new Size(pixels, pixels);
                ImageLists[size] = list;
            }
        }

        public void AddFolder(IconReader.IconSize[] sizes)
        {
            Add(":FOLDERCLOSED:", "Folder", "File Folder", IconReader.GetFolderIcon, sizes);
        }

        public void AddComputerDrives(IconReader.IconSize[] sizes)
        {
            foreach (string drive in Directory.GetLogicalDrives())
                AddEx(drive, sizes);
        }

        /// <summary>
        /// A drive root gets its own entry; anything else (a path, a name or an extension such as
        /// ".txt") shares the entry of its extension, typed like "TXT File", or "File" without one.
        /// An entry already added is returned as it is.
        /// </summary>
        public IconProperties AddEx(string path, IconReader.IconSize[] sizes)
        {
            IconProperties iprop;
            if (IconList.TryGetValue(path, out iprop))
                return iprop;
            if (Directory.Exists(path) && Array.IndexOf(Directory.GetLogicalDrives(), path) >= 0)
                return Add(path, path, driveTypeNames[(int)new DriveInfo(path).DriveType], IconReader.GetDriveIcon, sizes);

            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (IconList.TryGetValue(extension, out iprop))
                return iprop;
            return Add(extension, extension, extension == "" ? "File" : extension.Substring(1).ToUpperInvariant() + " File", IconReader.GetFileIcon, sizes);
        }

        private IconProperties Add(string key, string displayName, string typeName, Func<IconReader.IconSize, Bitmap> getIcon, IconReader.IconSize[] sizes)
        {
            IconProperties iprop = new IconProperties();
            foreach (IconReader.IconSize size in sizes)
            {
                ImageList list = ImageLists[size];
                list.Images.Add(key, getIcon(size));
                iprop.IconsIndex[size] = list.Images.Count - 1;
                iprop.IconsInfo[size] = new IconReader.IconInfo { szDisplayName = displayName, szTypeName = typeName };
            }
            IconList[key] = iprop;
            return iprop;
        }
    }
}
