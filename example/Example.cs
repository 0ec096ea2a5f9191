// An example of the library in use. RoadFilePlugin is a plugin written against it; ExampleHost and
// its Main stand in for the road generator host program, which is not part of this project.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace torneTec.ModelDesk.RoadGenerator.PluginDefinition.Example {
    /// <summary>
    /// Converts .road files, replacing the source version text with the target version text.
    /// </summary>
    [Plugin(Name = "Road converter", Version = 1.2, Author = "Example", Description = "Converts .road files between versions")]
    public class RoadFilePlugin : IPluginConvertFile {
        public PluginInformation Data {
            get { return new PluginInformation(this.GetType()); }
        }

        public bool Initialize(IHost Host) {
            this.m_Host = Host;
            return true;
        }

        public void Dispose() {
        }

        public bool FeatureSupported() {
            return true;
        }

        public bool CanHandleFile(string FilePath) {
            return String.Equals(Path.GetExtension(FilePath), ".road", StringComparison.OrdinalIgnoreCase);
        }

        public bool ConvertFile(string SourceFilePath, string TargetFilePath, string SourceVersion, string TargetVersion) {
            return this.Convert(SourceFilePath, TargetFilePath, text => text.Replace(SourceVersion, TargetVersion));
        }

        public bool ConvertFile(string SourceFilePath, string TargetFilePath) {
            return this.Convert(SourceFilePath, TargetFilePath, text => text);
        }

        /// <summary>
        /// Writes the changed text of the source to the target and reports the outcome to the host.
        /// </summary>
        private bool Convert(string SourceFilePath, string TargetFilePath, Func<String, String> Change) {
            if (!File.Exists(SourceFilePath)) {
                this.m_Host.SubmitMessage(this.Data, "Source file not found: " + SourceFilePath, MessageTypes.Error);
                return false;
            }
            File.WriteAllText(TargetFilePath, Change(File.ReadAllText(SourceFilePath)));
            this.m_Host.SubmitMessage(this.Data, "Wrote " + TargetFilePath, MessageTypes.Info);
            return true;
        }

        private IHost m_Host;
    }

    /// <summary>
    /// Stands in for the road generator host program: loads the plugins of this assembly and prints their messages.
    /// </summary>
    public class ExampleHost : IHost {
        public string TempPath {
            get { return Path.GetTempPath(); }
        }

        public string ModelDeskPath {
            get { return AppContext.BaseDirectory; }
        }

        public void SubmitMessage(PluginInformation Data, string Message, MessageTypes MessageType) {
            Console.WriteLine(MessageType + ": " + Data.Name + " " + Data.Version + ": " + Message);
        }

        public static int Main(string[] args) {
            ExampleHost host = new ExampleHost();
            bool handled = false, converted = false;
            foreach (Type type in Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsDefined(typeof(PluginAttribute), true))) {
                IPluginConvertFile plugin = (IPluginConvertFile)Activator.CreateInstance(type);
                if (plugin.Initialize(host) && plugin.CanHandleFile(args[0])) {
                    handled = true;
                    converted |= args.Length == 4 && plugin.FeatureSupported()
                        ? plugin.ConvertFile(args[0], args[1], args[2], args[3])
                        : plugin.ConvertFile(args[0], args[1]);
                }
                plugin.Dispose();
            }
            if (!handled) {
                Console.WriteLine("No plugin can handle " + args[0]);
            }
            return converted ? 0 : 1;
        }
    }
}
