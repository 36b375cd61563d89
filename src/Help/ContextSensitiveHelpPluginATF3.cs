/*
 * Exports an IInitializable so the composition container creates it and calls Initialize, which
 * installs a help message filter kept in a static field. The static TryLoadHelpForNamedControl
 * then lets any code open help by control name, but only once Initialize has run.
 */
using System.ComponentModel.Composition;
using Sce.Atf;
using Sce.Atf.Applications;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    [Export(typeof(IInitializable))]
    public class ContextSensitiveHelpPluginATF3 : IInitializable
    {
        private static MessageFilter oFilter;

        [ImportingConstructor]
        public ContextSensitiveHelpPluginATF3()
        {

        }

        public static void TryLoadHelpForNamedControl(string name)
        {
            // Before Initialize runs, the static filter is null and this call throws.
            oFilter.LoadHelpForNamedControlIfPossible(name);
        }     

        public void Initialize()
        {
            oFilter = new MessageFilter();
            Application.AddMessageFilter(oFilter);        
        }
    }
}
