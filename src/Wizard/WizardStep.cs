/*
 * Base wizard step that keeps its framework and prior step from Enter, asks the framework's route
 * manager for its successor, and passes validity changes on to the next-button state. Next reads
 * the stored framework, so Enter must run before Next is read.
 */
using System;
using System.Windows.Forms;


namespace Home.Editors.Wizard
{
    public abstract class WizardStep
    {
        #region properties

        public virtual WizardStep Next
        {
            get
            {
                // The successor is looked up again on every read, using the current RouteName, so
                // changing the route changes where Next leads.
                WizardRouteManager manager = m_framework.RouteManager;
                WizardStep step = manager.GetNextStepInRoute( m_framework.RouteName, this );
                return step;
            }
        }

        public virtual WizardStep Previous
        {
            get
            {
                return m_previousStep;
            }
        }

        public virtual WizardBody Body
        {
            get
            {
                // The framework passes this straight to SetBody, so subclasses override it to
                // supply their panel.
                return null;
            }
        }

        public string Name
        {
            get { return m_name; }
        }

        protected bool Valid
        {
            set
            {
                m_valid = value;
                // The event fires even when the value is unchanged, and the handler copies m_valid
                // to the framework.
                ValidChanged( this, EventArgs.Empty );
            }
        }

        #endregion
        /// <summary>
        /// called when the wizard shows this step
        /// </summary>
        /// <param name="previousStep"></param>
        /// <param name="framework"></param>
        public virtual void Enter( WizardStep previousStep, WizardFramework framework )
        {
            // The framework passes null for the start step, which leaves Previous null.
            m_previousStep = previousStep;
            m_framework = framework;
        }

        public WizardStep()
        {
            // Both constructors subscribe the handler, so every Valid assignment reaches
            // OnValidChanged.
            ValidChanged += OnValidChanged;
        }

        public WizardStep( String name )
        {
            m_name = name;
            ValidChanged += OnValidChanged;
        }

        public abstract void Exit();

        /// <summary>
        /// enables or disables the wizard's next button based on this step's validity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnValidChanged( object sender, EventArgs args )
        {
            // Before Enter no framework is known, so the value is kept but not forwarded.
            if ( m_framework != null )
            {
                m_framework.StepDataValid = m_valid;
            }
        }

        #region Members
        protected WizardFramework m_framework;
        protected WizardStep m_previousStep;
        private EventHandler ValidChanged;
        private bool m_valid;
        private string m_name;
        #endregion
    }
}
