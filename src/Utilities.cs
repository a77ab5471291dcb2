using System;
using System.Security;
using Microsoft.Win32;

namespace Utilities
{
    public class Utilities
    {
        public const string webappsPath = "\\webapps";
        public const string webXmlPath = "\\adagent\\WEB-INF\\web.xml";
        public const string srscFolderNameWithLeadingSlash = "\\adagent";
        public const string srscFolderNameWithoutLeadingSlash = "adagent";
        public const string srscWarName = "adagent.war";
        public const string tomcatSerivceName = "Apache Tomcat 7.0 Tomcat7";

        public static string GetLocationOfSettingsProperties()
        {
            string result = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            result += @"\CydaLix\.swivel\adagent\settings.properties";
            return result;
        }

        public static string GetLocationOfDotSwivel()
        {
            string result = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Trailing backslash is kept so callers can append a file name directly.
            result += @"\CydaLix\.swivel\";
            return result;
        }

        public static string GetLocationOfCydaLixl()
        {
            string result = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            result += @"\CydaLix\";
            return result;
        }

        /// <summary>
        /// Returns false with path set to an empty string when the Tomcat 7 key cannot be opened
        /// or has no InstallPath value.
        /// </summary>
        public static bool getTomcatInstallationDirectory(out string path)
        {

            path = "";
            RegistryKey rk = null, localMachineRegistry = null;
            try
            {

                // The 64-bit view is asked for first; a 32-bit Tomcat on 64-bit Windows has its key
                // only in the 32-bit view, so that view is asked when the first lacks the key.
                localMachineRegistry = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64);
                rk = localMachineRegistry.OpenSubKey(@"SOFTWARE\Apache Software Foundation\Tomcat\7.0\Tomcat7");
                if (rk == null)
                {
                    localMachineRegistry = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                    rk = localMachineRegistry.OpenSubKey(@"SOFTWARE\Apache Software Foundation\Tomcat\7.0\Tomcat7");
                }

                if (rk == null)
                {
                    return false;
                }
                // A key without an InstallPath value gives null here and counts as not found.
                object installPath = rk.GetValue("InstallPath");
                if (installPath == null)
                {
                    return false;
                }
                path = installPath.ToString();
                rk.Close();
                return true;
            }
            finally
            {
                // Close is safe to call twice, so the early Close above and this one do not
                // conflict; this one covers the early returns and exceptions.
                if (rk != null)
                {
                    rk.Close();
                }
                if (localMachineRegistry != null)
                {
                    localMachineRegistry.Close();
                }
            }
        }

        

        /// <summary>
        /// The out path keeps the empty string from the lookup when this returns false.
        /// </summary>
        public static bool GetLocationOfTomcatServerXML(out string path)
        {
            if (!getTomcatInstallationDirectory(out path))
            {
                return false;
            }

            path += @"\conf\server.xml";

            return true;
        }

    }

}
