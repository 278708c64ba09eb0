using System;

namespace AzureExplorer
{
    public static class Utils
    {
        static readonly string[] sizeNames = { "Bytes", "KB", "MB", "GB", "TB" };
        static readonly string[] sizeLongNames = { "Bytes", "Kilobytes", "Megabytes", "Gigabytes", "Terabytes" };

        /// <summary>
        /// Whether the 48 pixel ExtraLarge icons are offered.
        /// </summary>
        public static bool IsXpOrAbove()
        {
            return IsWindowsOrAbove(new Version(5, 1));
        }

        /// <summary>
        /// Whether the 256 pixel Jumbo icons are offered.
        /// </summary>
        public static bool IsVistaOrAbove()
        {
            return IsWindowsOrAbove(new Version(6, 0));
        }

        /// <summary>
        /// On Windows NT this compares the system version. On Unix and Mac, where IconManager draws
        /// its icons itself in any size, it is true; on older Windows false.
        /// </summary>
        private static bool IsWindowsOrAbove(Version version)
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
                return os.Version >= version;
            return os.Platform == PlatformID.Unix || os.Platform == PlatformID.MacOSX;
        }

        /// <summary>
        /// The size in the unit GetSizeNameFromBytes names: 1536 gives 1.5 (KB).
        /// </summary>
        public static double FormatByteSize(long size)
        {
            return size / Math.Pow(1024, SizeUnit(size));
        }

        /// <summary>
        /// The unit of FormatByteSize: "Bytes" below 1024, then "KB", "MB", "GB", "TB", or the
        /// unabbreviated names.
        /// </summary>
        public static string GetSizeNameFromBytes(long size, bool abbreviated)
        {
            return (abbreviated ? sizeNames : sizeLongNames)[SizeUnit(size)];
        }

        private static int SizeUnit(long size)
        {
            int unit = 0;
            while (unit < sizeNames.Length - 1 && size >= Math.Pow(1024, unit + 1))
                unit++;
            return unit;
        }
    }
}
