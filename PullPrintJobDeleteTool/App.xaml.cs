/*
 * Picks the UI language at startup, applies it to the thread's UI culture and then runs the main
 * window as a modal dialog before shutting the application down. GetLanguage tries sources in a
 * fixed order: a registry setting, then the user's default LCID, then the system's default LCID,
 * and finally "en". Each lookup writes through a ref string and leaves it unchanged when it finds
 * nothing, so the caller tests for empty after each step.
 */
using PullPrintJobDeleteTool.ViewModels;
using PullPrintJobDeleteTool.Views;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace PullPrintJobDeleteTool
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// The ref value is reset to empty first, because both lookups only assign on a match and
        /// the empty checks rely on that.
        /// </summary>
        public void GetLanguage(ref string m_csLanguage)
        {
            m_csLanguage = string.Empty;

            GetLanguage_FromReg(ref m_csLanguage);
            if (!string.IsNullOrEmpty(m_csLanguage))
            {
                return;
            }

            // It is going to acquire from the user information database (GetUserDefaultLCID is returned).
            int iLCID = SafeNativeMethods.GetUserDefaultLCID();
            // Example: an LCID found in none of the Const lists leaves the string empty, so
            // control falls through to the system LCID.
            GetLanguageByLCID(iLCID, ref m_csLanguage);
            if (m_csLanguage != string.Empty)
            {
                return;
            }

            //  Since I could not acquire it from a user information database, return to the system information database (GetSystemDefaultLCID is returned).
            int iSysLCID = SafeNativeMethods.GetSystemDefaultLCID();
            GetLanguageByLCID(iSysLCID, ref m_csLanguage);
            if (m_csLanguage != string.Empty)
            {
                return;
            }

            // Reached only when the registry and both LCIDs gave no match.
            m_csLanguage = "en";
        }

        /// <summary>
        /// Reads a three-letter region code from a Language value under HKLM and maps it to a
        /// culture name. A missing key, a missing value or an unknown code leaves m_csLanguage
        /// untouched.
        /// </summary>
        public void GetLanguage_FromReg(ref string m_csLanguage)
        {
            Microsoft.Win32.RegistryKey hkey = null;
            Microsoft.Win32.RegistryKey skey = null;
            try
            {
                string csRegDir = @"SOFTWARE\Brother\Brother Pull Print Job Delete Tool";
                // On a 64-bit OS the path is spelled out under Wow6432Node, the 32-bit registry
                // view.
                if (Environment.Is64BitOperatingSystem)
                {
                    csRegDir = @"SOFTWARE\Wow6432Node\Brother\Brother Pull Print Job Delete Tool";
                }

                hkey = Microsoft.Win32.Registry.LocalMachine;

                if (hkey == null)
                {
                    return;
                }

                skey = hkey.OpenSubKey(csRegDir);
                if (skey == null)
                {
                    hkey.Close();
                    hkey = null;

                    return;
                }
                string region = string.Empty;
                // Checking the value names first avoids calling ToString on a null result for an
                // absent value.
                if (skey.GetValueNames().Contains(@"Language"))
                {
                    region = skey.GetValue(@"Language").ToString();
                }

                // Keys are closed and set to null here so the finally block does not close them a
                // second time.
                hkey.Close();
                hkey = null;
                skey.Close();
                skey = null;

                if (string.IsNullOrEmpty(region))
                {
                    return;
                }

                // Example: "PTB" becomes "pt-BR". A code outside these cases assigns nothing.
                switch (region)
                {
                    case "CHS":
                        m_csLanguage = "zh";
                        break;
                    case "FRA":
                        m_csLanguage = "fr";
                        break;
                    case "GER":
                        m_csLanguage = "de";
                        break;
                    case "ITA":
                        m_csLanguage = "it";
                        break;
                    case "PTB":
                        m_csLanguage = "pt-BR";
                        break;
                    case "JPN":
                        m_csLanguage = "ja";
                        break;
                    case "SPA":
                        m_csLanguage = "es";
                        break;
                    case "USA":
                        m_csLanguage = "en";
                        break;
                }
            }
            finally
            {
                // Closes whatever is still open when an exception or early return skips the
                // explicit closes above.
                if (hkey != null)
                {
                    hkey.Close();
                }

                if (skey != null)
                {
                    skey.Close();
                }
            }
        }

        /// <summary>
        /// Tests the Const LCID groups in order and takes the first match; with no match csLanguage
        /// keeps its incoming value.
        /// </summary>
        public void GetLanguageByLCID(int lcid, ref string csLanguage)
        {
            if (Const.LCID_CHN.Contains(lcid))
            {
                csLanguage = "zh";
            }
            else if (Const.LCID_FRA.Contains(lcid))
            {
                csLanguage = "fr";
            }
            else if (Const.LCID_GER.Contains(lcid))
            {
                csLanguage = "de";
            }
            else if (Const.LCID_ITA.Contains(lcid))
            {
                csLanguage = "it";
            }
            else if (Const.LCID_JPN.Contains(lcid))
            {
                csLanguage = "ja";
            }
            else if (Const.LCID_PTB.Contains(lcid))
            {
                csLanguage = "pt-BR";
            }
            else if (Const.LCID_SPA.Contains(lcid))
            {
                csLanguage = "es";
            }
            else if (Const.LCID_US.Contains(lcid))
            {
                csLanguage = "en";
            }
        }

        private void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            string m_csLanguage = string.Empty;
            this.GetLanguage(ref m_csLanguage);
            // The culture is set before the window is created, so localized resources load in that
            // language.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(m_csLanguage);

            var mainWindow = new MainWindow { DataContext = new MainViewModel() };
            // ShowDialog blocks until the window closes, and Shutdown then ends the application.
            mainWindow.ShowDialog();

            this.Shutdown();
        }
    }
}
