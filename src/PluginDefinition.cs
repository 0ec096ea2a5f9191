using System;
using System.Linq;

namespace torneTec.ModelDesk.RoadGenerator.PluginDefinition {
    /// <summary>
    /// Marks a class as a plugin for the road generator host and carries its descriptive metadata;
    /// it applies only to classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute {
        /// <summary>
        /// Empty when not set, so the host cannot tell an unnamed plugin from one named with an
        /// empty string.
        /// </summary>
        public String Name {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// Stored as a double, so a version like 1.2 compares numerically rather than as text.
        /// </summary>
        public double Version {
            get { return this.m_Version; }
            set { this.m_Version = value; }
        }

        public String Author {
            get { return this.m_Author; }
            set { this.m_Author = value; }
        }

        /// <summary>
        /// Free text shown by the host; empty when not set.
        /// </summary>
        public String Description {
            get { return this.m_Description; }
            set { this.m_Description = value; }
        }

        /// <summary>
        /// Defaults keep every property non-null and set the version to 1, so a plugin that names
        /// no fields still yields usable metadata.
        /// </summary>
        public PluginAttribute() {
            this.m_Author = string.Empty;
            this.m_Description = string.Empty;
            this.m_Name = string.Empty;
            this.m_Version = 1;
        }

        private String m_Name;
        private double m_Version;
        private String m_Author;
        private String m_Description;
    }

    /// <summary>
    /// Describes a plugin to the host: the values that the Plugin attribute on the plugin's class sets.
    /// </summary>
    public class PluginInformation {
        public String Name {
            get { return this.m_Name; }
        }

        public double Version {
            get { return this.m_Version; }
        }

        public String Author {
            get { return this.m_Author; }
        }

        public String Description {
            get { return this.m_Description; }
        }

        /// <summary>
        /// Reads the PluginAttribute on the plugin's class.
        /// </summary>
        public PluginInformation(Type PluginType) {
            PluginAttribute attribute = PluginType.GetCustomAttributes(typeof(PluginAttribute), true).Cast<PluginAttribute>().First();
            this.m_Name = attribute.Name;
            this.m_Version = attribute.Version;
            this.m_Author = attribute.Author;
            this.m_Description = attribute.Description;
        }

        private String m_Name;
        private double m_Version;
        private String m_Author;
        private String m_Description;
    }

    /// <summary>
    /// The plugin uses the host interface to submit a message, ask for the ModelDesk installation path,
    /// or ask for a temp directory path available to the plugin.
    /// </summary>
    public interface IHost {
        // A full path to a temp directory available to the plugin.
        string TempPath { get; }

        /// <summary>
        /// The path of the ModelDesk installation directory.
        /// </summary>
        string ModelDeskPath { get; }

        /// <summary>
        /// Lets the plugin submit an info, warning, or error message.
        /// </summary>
        void SubmitMessage(PluginInformation Data, string Message, MessageTypes MessageType);
    }

    /// <summary>
    /// Utility interface common to all kinds of plugins.
    /// </summary>
    public interface IPluginBasic {
        // Returns the information describing the plugin.
        // Can be used by the host.
        PluginInformation Data { get; }

        // Performs one-time initialization actions.
        // Gives the plugin access to a "Host Interface" that can be used to submit messages or ask for information.
        // Can return false if initialization failed.
        bool Initialize(IHost Host);

        // Releases any resources held by this plugin instance.
        void Dispose();
    }

    /// <summary>
    /// Used by convert file plugins for converting files.
    /// </summary>
    public interface IPluginConvertFile : IPluginBasic {
        // Indicates if this plugin supports converting files to/from a specific version.
        bool FeatureSupported();

        // Returns true if FilePath is a source file this plugin can convert.
        bool CanHandleFile(string FilePath);

        // Convert a source file from source version to target version and produce the file in the given target path.
        bool ConvertFile(string SourceFilePath, string TargetFilePath, string SourceVersion, string TargetVersion);

        // Same as previous ConvertFile() overload but the versions are not taken into account.
        bool ConvertFile(string SourceFilePath, string TargetFilePath);
    }

    /// <summary>
    /// Severity passed to IHost.SubmitMessage; the order runs Info, Warning, Error, so Info is the
    /// default value of 0.
    /// </summary>
    public enum MessageTypes {
        Info,
        Warning,
        Error
    }
}
