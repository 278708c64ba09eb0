// TEMPORARY COMPILE SHIM (issue 7): replaced by IconManager, IconReader, Utils and ListViewEx, then deleted.
using System.Collections.Generic;
using System.Windows.Forms;
namespace AzureExplorer
{
    public class IconReader { public enum IconSize { Small, Large, ExtraLarge, Jumbo } }
    public class IconManager
    {
        public struct ShimInfo { public string szDisplayName, szTypeName; }
        public class IconProperties
        {
            public Dictionary<IconReader.IconSize, int> IconsIndex = new Dictionary<IconReader.IconSize, int>();
            public Dictionary<IconReader.IconSize, ShimInfo> IconsInfo = new Dictionary<IconReader.IconSize, ShimInfo>();
        }
        public IconManager(bool a, bool b, bool c, bool d, bool e) { }
        public Dictionary<IconReader.IconSize, ImageList> IImageList = new Dictionary<IconReader.IconSize, ImageList>();
        public Dictionary<string, IconProperties> IconList = new Dictionary<string, IconProperties>();
        public IconReader.IconSize[] IconsSizeAllSupported = new IconReader.IconSize[0];
        public void AddFolder(IconReader.IconSize[] sizes) { }
        public void AddComputerDrives(IconReader.IconSize[] sizes) { }
        public IconProperties AddEx(string path, IconReader.IconSize[] sizes) { return new IconProperties(); }
    }
    public static class Utils
    {
        public static bool IsXpOrAbove() { return false; }
        public static bool IsVistaOrAbove() { return false; }
        public static double FormatByteSize(long size) { return size; }
        public static string GetSizeNameFromBytes(long size, bool abbreviated) { return "Bytes"; }
    }
    public class ListViewEx : ListView
    {
        public void AddEmbeddedControl(Control c, int col, int row) { }
        public Control GetEmbeddedControl(ListViewItem item) { return null; }
        public void RemoveEmbeddedControl(Control c) { }
    }
}
