/*
 * End-to-end tests drive Program.Main with consultant numbers and check the installed config file
 * and the stub's lock file afterwards. Each test starts from a fresh copy of the config and a
 * stopped service.
 */
using System;
using System.IO;
using Xunit;

namespace ConsultantNumberSaver {
    public class InstallTests {
        const string Config = @"C:\Program Files (x86)\BLUEHARBOR\Cloud Gateway Client\Cloud Gateway Connection Service.exe.config";
        const string Lock = "Cloud Gateway Connection Service.lock";

        public InstallTests() {
            // xUnit builds a new instance per test, so this overwrite resets the config before
            // every test.
            File.Copy("../../../../stubs/Cloud Gateway Connection Service.exe.config", Config, true);
            // Without the lock file, the stub ServiceController reports Stopped.
            File.Delete(Lock);
        }

        [Fact]
        public void InstallWritesNumberAndRestartsService() {
            Program.Main(new[] { "/consultantNumber=123" });
            // The first run leaves the lock file, so this run installs over a service the stub
            // reports as Running.
            Program.Main(new[] { "/consultantNumber=1234567890" });
            Assert.Contains("1234567890", File.ReadAllText(Config));
            Assert.True(File.Exists(Lock));
        }

        [Fact]
        public void InstallRejectsNonAsciiDigits() {
            // Assert.Throws matches the exact type Exception, not a subclass of it.
            var error = Assert.Throws<Exception>(() => Program.Main(new[] { "/consultantNumber=١٢٣" }));
            Assert.StartsWith("Bitte", error.Message);
        }
    }
}
