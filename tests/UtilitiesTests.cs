/*
 * Uses xUnit to check the Utilities path helpers. The data-folder paths must sit under
 * CommonApplicationData with backslash separators. The Tomcat lookups must read InstallPath from
 * the Tomcat 7 key, or return false with an empty path when that key is absent. Each Tomcat test
 * creates or removes the key itself.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Utilities.Tests
{
    public class UtilitiesTests
    {
        const string tomcatKey = @"SOFTWARE\Apache Software Foundation\Tomcat\7.0\Tomcat7";
        static readonly string dataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        static UtilitiesTests()
        {
            // Mono reads its registry from this folder, so the tests never touch a real one.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        [Fact]
        public void DataLocationsLieUnderCommonApplicationData()
        {
            Assert.Equal(dataFolder + @"\CydaLix\.swivel\adagent\settings.properties", Utilities.GetLocationOfSettingsProperties());
            Assert.Equal(dataFolder + @"\CydaLix\.swivel\", Utilities.GetLocationOfDotSwivel());
            Assert.Equal(dataFolder + @"\CydaLix\", Utilities.GetLocationOfCydaLixl());
        }

        [Fact]
        public void TomcatLookupsReadInstallPathFromTheKey()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(tomcatKey))
            {
                key.SetValue("InstallPath", @"C:\Tomcat 7.0");
            }
            try
            {
                string path;
                // Both lookups must succeed against the key written above, and server.xml is
                // expected at conf\server.xml below InstallPath.
                Assert.True(Utilities.getTomcatInstallationDirectory(out path));
                Assert.Equal(@"C:\Tomcat 7.0", path);
                Assert.True(Utilities.GetLocationOfTomcatServerXML(out path));
                Assert.Equal(@"C:\Tomcat 7.0\conf\server.xml", path);
            }
            finally
            {
                // Deleting in finally means a failed assertion cannot leave the key behind for the
                // test that expects it to be absent.
                Registry.LocalMachine.DeleteSubKeyTree(tomcatKey);
            }
        }

        [Fact]
        public void TomcatLookupsFailWithEmptyPathWithoutTheKey()
        {
            // Passing false stops the call from throwing when the key is already missing, so this
            // test passes regardless of test order.
            Registry.LocalMachine.DeleteSubKeyTree(tomcatKey, false);
            string path;
            Assert.False(Utilities.getTomcatInstallationDirectory(out path));
            Assert.Equal("", path);
            Assert.False(Utilities.GetLocationOfTomcatServerXML(out path));
            Assert.Equal("", path);
        }
    }
}
