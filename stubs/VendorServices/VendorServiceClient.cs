// Stand-in for the vendor's licence, update and error-report services, which cannot be had here: in process, no network.
using System;
using System.IO;

namespace VendorServices
{
    /// <summary>
    /// The service client that RegisterNow and frmProcessing call.
    /// </summary>
    public static class VendorServiceClient
    {
        /// <summary>
        /// Sent error reports are kept as files in this folder under the working folder.
        /// </summary>
        public const string ErrorReportFolder = "ErrorReports";

        /// <summary>
        /// The newest version the update service announces.
        /// </summary>
        internal static string LatestVersion { get; set; } = "1.0.0.0";

        /// <summary>
        /// The licence service refuses every key.
        /// </summary>
        public static bool ActivateLicense(string key)
        {
            return false;
        }

        public static string GetLatestVersion()
        {
            return LatestVersion;
        }

        /// <summary>
        /// Keeps the report as ErrorReports/Report_yyyyMMdd_HHmmss_fff.log and returns its path.
        /// </summary>
        public static string SendErrorReport(string report)
        {
            string folder = Path.Combine(Directory.GetCurrentDirectory(), ErrorReportFolder);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "Report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".log");
            File.WriteAllText(file, report);
            return file;
        }
    }
}
