// The start: does InstallUtil's part.
using System;
using System.Collections;
using System.Configuration.Install;

namespace ConsultantNumberSaver {
    public class Program {
        public static void Main(string[] args) {
            // Install receives an empty Hashtable as its saved state, and the installer's Context
            // is the only way the command-line values reach it.
            new ConsultantNumberSaverInstaller {
                // Each argument loses its leading slashes before InstallContext parses it; a null
                // log path is passed.
                Context = new InstallContext(null, Array.ConvertAll(args, arg => arg.TrimStart('/')))
            }.Install(new Hashtable());
        }
    }
}
