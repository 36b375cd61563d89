/*
 * A plugin that installs its own help message filter in Initialize, then lets other code open the
 * help page for a control by name through that same filter.
 */
using Scea.Editors.Plugins;
using System.Windows.Forms;
using Scea.Editors;
using Home.Core;
using Scea.Editors.Host.Internal;

namespace Home.Editors.Help
{
    public class ContextSensitiveHelpPlugin : IPlugin
    {
        private bool m_isInitialized = false;
        private MessageFilter oFilter;

        /// <returns>was the IPlugin initialised correctly</returns>
        public bool Initialized
        {
            get { return m_isInitialized; }
        }

        public void TryLoadHelpForNamedControl(string name)
        {
            // Initialize must run first; before that oFilter is null and this call throws.
            oFilter.LoadHelpForNamedControlIfPossible(name);
        }

        /// <returns>is the plugin initiated or not</returns>
        public bool Initialize(PluginDictionary plugins)
        {
            oFilter = new MessageFilter();
            Application.AddMessageFilter(oFilter);

            // Initialized becomes true only here and never goes back to false.
            m_isInitialized = true;
            return m_isInitialized;
        }
    }
}
