using System.Windows.Forms;

namespace Home.Editors.Wizard
{
    /// <summary>
    /// The control a wizard step shows in the wizard's body area.
    /// </summary>
    public class WizardBody : UserControl
    {
    }
}
