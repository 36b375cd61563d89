using System;
using System.Windows.Forms;

namespace Home.Editors.Wizard
{
    /// <summary>
    /// The wizard form: the current step's body above the Previous and Next buttons.
    /// </summary>
    public class WizardTemplate : Form
    {
        public WizardTemplate()
        {
            m_bodyPanel.Dock = DockStyle.Fill;
            m_buttonPanel.Dock = DockStyle.Bottom;
            m_buttonPanel.AutoSize = true;
            m_buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            m_nextButton.Name = "nextButton";
            m_nextButton.Text = "Next >";
            m_previousButton.Name = "previousButton";
            m_previousButton.Text = "< Previous";
            m_buttonPanel.Controls.Add(m_nextButton);
            m_buttonPanel.Controls.Add(m_previousButton);
            // The body panel is added first so that it fills what the button row leaves.
            Controls.Add(m_bodyPanel);
            Controls.Add(m_buttonPanel);
        }

        public event EventHandler NextButtonClick
        {
            add { m_nextButton.Click += value; }
            remove { m_nextButton.Click -= value; }
        }

        public event EventHandler PreviousButtonClick
        {
            add { m_previousButton.Click += value; }
            remove { m_previousButton.Click -= value; }
        }

        public bool NextEnabled
        {
            set { m_nextButton.Enabled = value; }
        }

        public bool PreviousEnabled
        {
            get { return m_previousButton.Enabled; }
            set { m_previousButton.Enabled = value; }
        }

        public string NextButtonText
        {
            set { m_nextButton.Text = value; }
        }

        /// <summary>
        /// Shows body in place of the previous step's body.
        /// </summary>
        public void SetBody(WizardBody body)
        {
            m_bodyPanel.Controls.Clear();
            body.Dock = DockStyle.Fill;
            m_bodyPanel.Controls.Add(body);
        }

        private Panel m_bodyPanel = new Panel();
        private FlowLayoutPanel m_buttonPanel = new FlowLayoutPanel();
        private Button m_nextButton = new Button();
        private Button m_previousButton = new Button();
    }
}
