using System;
using System.Windows.Forms;

namespace Home.Editors.Wizard
{
    public class WizardFramework
    {
        #region properties
        public bool StepDataValid
        {
            set
            {
                m_form.NextEnabled = value;
            }
        }

        public string RouteName
        {
            get { return m_routeName; }
            set { m_routeName = value; }
        }

        public WizardRouteManager RouteManager
        {
            get { return m_wizardRouteManager; }
        }

        public string NextButtonText
        {
            set
            {
                if ( m_form != null )
                {
                    m_form.NextButtonText = value;
                }
            }
        }
        #endregion properties
        #region public interface
        /// <summary>
        /// creates the wizard form and starts it at the given step
        /// </summary>
        /// <param name="startStep">first step shown</param>
        /// <param name="routeManager">decides the step that follows each step</param>
        public WizardFramework( WizardStep startStep, WizardRouteManager routeManager )
        {
            m_form = new WizardTemplate();
            m_form.NextButtonClick += Next;
            m_form.PreviousButtonClick += Previous;

            m_step = startStep;
            m_wizardRouteManager = routeManager;
        }

        protected WizardTemplate m_form;

        /// <summary>
        /// initializes the wizard body and starts the wizard
        /// </summary>
        public void Show()
        {
            m_form.SetBody( m_step.Body );
            m_form.PreviousEnabled = false;
            m_step.Enter( null, this );
            m_form.Show();
        }

        public DialogResult ShowDialog()
        {
            m_form.SetBody( m_step.Body );
            m_form.PreviousEnabled = false;
            m_step.Enter( null, this );
            return m_form.ShowDialog();
        }
        #endregion

        #region private methods
        /// <summary>
        /// go to the next step in the wizard if possible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Next( object sender, EventArgs e )
        {
            m_step.Exit();

            if ( m_step.Next != null )
            {
                if ( !m_form.PreviousEnabled )
                {
                    m_form.PreviousEnabled = true;
                }

                WizardStep previousWizardStep = m_step;

                m_step = m_step.Next;
                m_form.SetBody( m_step.Body );

                m_step.Enter( previousWizardStep, this );
            }
            else
            {
                m_form.DialogResult = DialogResult.OK;
                m_form.Close();
            }
        }

        /// <summary>
        /// go to the previous step in the wizard if possible 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Previous( object sender, EventArgs e )
        {
            if ( m_step.Previous != null )
            {
                m_step = m_step.Previous;

                if ( m_step.Previous == null )
                {
                    m_form.PreviousEnabled = false;
                }

                m_form.SetBody( m_step.Body );
                m_step.Enter( m_step.Previous, this );
            }
        }
        #endregion

        #region member
        private WizardStep m_step;
        private String m_routeName;
        private WizardRouteManager m_wizardRouteManager;
        #endregion
    }
}
