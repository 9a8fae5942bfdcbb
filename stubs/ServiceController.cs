// Stand-in for Windows' service control: a service runs while NAME.lock exists.
using System.IO;

namespace System.ServiceProcess {
    public enum ServiceControllerStatus { Stopped = 1, Running = 4 }

    public class ServiceController : ComponentModel.Component {
        readonly string lockFile;

        public ServiceController(string name) => lockFile = name + ".lock";

        public ServiceControllerStatus Status => File.Exists(lockFile) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public void Start() {
            if (File.Exists(lockFile)) {
                throw new InvalidOperationException();
            }
            File.Create(lockFile).Dispose();
        }

        public void Stop() => File.Delete(lockFile);

        /// <summary>
        /// Returns at once in this stub, whereas .NET's WaitForStatus blocks until the service
        /// reaches that status.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus status) { }
    }
}
