// Stand-in for the editor host's plug-in interface.
using System.Collections.Generic;

namespace Scea.Editors.Plugins
{
    /// <summary>
    /// A plug-in that the editor host initializes with the other plug-ins it loaded.
    /// </summary>
    public interface IPlugin
    {
        bool Initialized { get; }
        bool Initialize(PluginDictionary plugins);
    }

    /// <summary>
    /// The host's plug-ins by name.
    /// </summary>
    public class PluginDictionary : Dictionary<string, IPlugin>
    {
    }
}
