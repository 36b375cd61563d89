/*
 * Subclasses pick the step that follows a given step on a named route.
 */
namespace Home.Editors.Wizard
{
    public abstract class WizardRouteManager
    {
        public abstract WizardStep GetNextStepInRoute( string routeName, WizardStep currentStep );
    }
}
