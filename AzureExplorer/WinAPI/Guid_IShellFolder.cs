/*
 * Exposes the IShellFolder COM interface identifier as a static Guid for shell interop calls.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace AzureExplorer.WinAPI
{
    public class Guid_IShellFolder
    {
        public Guid_IShellFolder()
        {
        }
        public static Guid IID_IShellFolder = new Guid("{000214E6-0000-0000-C000-000000000046}");
    }
}
