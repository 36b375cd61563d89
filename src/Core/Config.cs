using System;
using System.Configuration;
using System.IO;

namespace Home.Core
{
    /// <summary>
    /// Settings of the running program, read from its appSettings, and the help files in its
    /// folder.
    /// </summary>
    public class Config
    {
        public enum ProfileType
        {
            Release,
            Debug,
        }

        private Config()
        {
            WikiUrlRoot = ConfigurationManager.AppSettings["WikiUrlRoot"] ?? string.Empty;
            Profile = ConfigurationManager.AppSettings["Profile"] == "Debug" ? ProfileType.Debug : ProfileType.Release;
        }

        public static Config Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new Config();
                return m_instance;
            }
        }

        /// <summary>
        /// Replaces [HDKWIKIROOT] in help URLs.
        /// </summary>
        public string WikiUrlRoot { get; set; }

        public ProfileType Profile { get; set; }

        /// <summary>
        /// "controlName,url" lines for F1 help.
        /// </summary>
        public static string HelpLocationsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpLocations.txt"); }
        }

        /// <summary>
        /// "tool,name,url" lines for the help menu.
        /// </summary>
        public static string HelpTreePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpTree.txt"); }
        }

        private static Config m_instance;
    }
}
