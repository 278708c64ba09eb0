/*
 * Appends an entry holding the current time, the location text and the full exception details to
 * Error.Log in a Log folder under the working directory, creating the folder when needed. The path
 * is fixed when the class first loads, so a later change of working directory does not move the
 * log.
 */
using System;
using System.IO;

namespace CloudHelper
{
    public static class ErrorHandler
    {
        public static string ServerMapPath = string.Empty;
        static string errorFilePath = Path.Combine(Directory.GetCurrentDirectory(), "Log");
        static string errorFileName = "Error.Log";
        public static void HandleException(Exception Ex, string ErrorLocation)
        {
            if (!Directory.Exists(errorFilePath)) Directory.CreateDirectory(errorFilePath);
            StreamWriter sw = new StreamWriter(Path.Combine(errorFilePath,errorFileName), true);

            sw.WriteLine("--------------------------------------------------------------------");
            sw.WriteLine(DateTime.Now.ToString());
            sw.WriteLine(ErrorLocation);

            sw.WriteLine(Ex.ToString());
            sw.WriteLine("--------------------------------------------------------------------");

            sw.Flush();
            sw.Close();
        }


    }
}
