// TEMPORARY COMPILE SHIM (issue 6): replaced by Main.Designer.cs, Properties/Resources and the Operation enum, then deleted.
using System.Drawing;
namespace AzureExplorer
{
    public enum Operation { Upload, Download, Deleted }
    public partial class Main
    {
        private void InitializeComponent() { }
    }
}
namespace AzureExplorer.Properties
{
    internal class Resources
    {
        static Bitmap B { get { return new Bitmap(16, 16); } }
        internal static Bitmap box { get { return B; } }
        internal static Bitmap Up_icon16x16 { get { return B; } }
        internal static Bitmap _25_1 { get { return B; } }
        internal static Bitmap Encrypt1 { get { return B; } }
        internal static Bitmap EncrypOff { get { return B; } }
        internal static Bitmap compress1 { get { return B; } }
        internal static Bitmap compressoff { get { return B; } }
        internal static Bitmap head { get { return B; } }
        internal static Bitmap _31 { get { return B; } }
        internal static Bitmap mag_head { get { return B; } }
        internal static Bitmap mag_31 { get { return B; } }
        internal static Bitmap green_head { get { return B; } }
        internal static Bitmap green_31 { get { return B; } }
        internal static Bitmap maroon_head { get { return B; } }
        internal static Bitmap maroon_31 { get { return B; } }
        internal static Bitmap orange_head { get { return B; } }
        internal static Bitmap orange_31 { get { return B; } }
        internal static Bitmap System_Security_Warning_icon { get { return B; } }
    }
}
