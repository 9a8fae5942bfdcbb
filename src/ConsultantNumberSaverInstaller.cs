/*
 * Takes a consultant number passed as an install parameter, checks its format, writes it into the
 * appSettings of a service's config file at a fixed path, and restarts that service so it picks up
 * the value. A bad number throws before anything is written.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Text.RegularExpressions;

namespace ConsultantNumberSaver {
    /// <summary>
    /// RunInstaller(true) lets installer tools find this class and call Install.
    /// </summary>
    [RunInstaller(true)]
    public class ConsultantNumberSaverInstaller : Installer {

        public override void Install(IDictionary stateSaver) {
            base.Install(stateSaver);

            // A missing parameter comes back as null, which then fails the check below.
            var consultantNumber = Context.Parameters["consultantNumber"];
            // Only 3 to 10 ASCII digits pass, e.g. "123" or "1234567890"; "12", "١٢٣" or
            // "12a" throw and abort setup.
            var match = Regex.Match(consultantNumber ?? "", "^[0-9]{3,10}$");
            if (!match.Success) {
                throw new Exception("Bitte gib eine gültige DATEV Beraternummer ein. Diese muss numerisch zwischen 3 und 10 Zeichen liegen");
            }

            var configPath = "C:\\Program Files (x86)\\BLUEHARBOR\\Cloud Gateway Client\\Cloud Gateway Connection Service.exe.config";

            var configFileMap = new ExeConfigurationFileMap {
                ExeConfigFilename = configPath
            };

            var config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            // The consultantNumber key must already exist in appSettings, since only its value is
            // replaced here.
            config.AppSettings.Settings["consultantNumber"].Value = consultantNumber;
            // Modified writes only changed settings; true forces the save.
            config.Save(ConfigurationSaveMode.Modified, true);

            using var controller = new ServiceController("Cloud Gateway Connection Service");
            // Waiting for Stopped turns the following Start into a restart, because Start on a
            // service that is still running throws.
            if (controller.Status == ServiceControllerStatus.Running) {
                controller.Stop();
                controller.WaitForStatus(ServiceControllerStatus.Stopped);
            }

            controller.Start();
        }

    }
}
