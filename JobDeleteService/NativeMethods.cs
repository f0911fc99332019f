/*
 * Declares the Win32 GetPrivateProfileString import from kernel32, with Unicode strings, which
 * ReadValueFromIniFile uses to read keys from ini files.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace JobDeleteService
{
    public partial class ServiceDeleteJob
    {
        internal class NativeMethods
        {
            [DllImport("kernel32", CharSet = CharSet.Unicode)]
            internal static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size,string filePath);
        }
    }
}
