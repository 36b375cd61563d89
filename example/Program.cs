/*
 * Builds a demo window that exercises the help plug-ins, the float property editors, the ellipsis
 * text box and the wizard. Main runs the composition and plug-in start-up and registers the
 * "count" schema type before any form exists, then hands control to the message loop. MainForm
 * builds the Help menu twice: once on a plain menu item and once through a command service that
 * adds its own Help entry to the same strip. Settings feeds the property grid, and each float
 * property pairs a converter and an editor built from the same definitions. Route and the two step
 * classes give the wizard a fixed forward order.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using Home.Editors;
using Home.Editors.Help;
using Home.Editors.Wizard;
using Sce.Atf;
using Scea.Dom;
using Scea.Editors.Host.Internal;
using Scea.Editors.Plugins;

namespace Home.Editors.Example
{
    /// <summary>
    /// Does the part of the hosts: starts the help plug-ins and shows every editor part.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The catalog holds the exports of the help plug-in's assembly, and each exported
            // IInitializable is initialized before the container is disposed.
            using (CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(ContextSensitiveHelpPluginATF3).Assembly)))
            {
                foreach (IInitializable initializable in container.GetExportedValues<IInitializable>())
                    initializable.Initialize();
            }
            // An empty dictionary means the plug-in starts with no other plug-ins to work with.
            new ContextSensitiveHelpPlugin().Initialize(new PluginDictionary());
            // Registers int as the value type under the name that CountConverter passes, as the
            // tests do before creating that converter.
            DomSchemaRegistry.AddComplexType(new XmlQualifiedName("count", "http://home.scedev.net/schema/object"), typeof(int));
            Application.Run(new MainForm());
        }
    }

    class MainForm : Form
    {
        public MainForm()
        {
            Text = "Home.Editors example";
            Width = 500;
            Height = 400;
            MenuStrip menuStrip = new MenuStrip();
            ToolStripMenuItem helpItem = new ToolStripMenuItem("Help");
            menuStrip.Items.Add(helpItem);
            new MenuSystem(new WinFormMenuSystem(helpItem)).BuildMenu();
            // The command service puts its own Help menu on menuStrip, so the strip ends up with
            // two Help entries.
            new MenuSystem(new AtfMenuSystem(new CommandService(menuStrip), new ScriptCommandClient())).BuildMenu();

            PropertyGrid grid = new PropertyGrid { Name = "settingsGrid", Dock = DockStyle.Fill, SelectedObject = new Settings() };
            EllipsisTextBox ellipsisBox = new EllipsisTextBox { Name = "ellipsisBox", Dock = DockStyle.Top };
            ellipsisBox.Text = "A long text that the box cuts to fit, ending in an ellipsis, and fits again when resized";
            Button wizardButton = new Button { Name = "wizardButton", Text = "Run wizard...", Dock = DockStyle.Bottom };
            // Fresh steps are built on each click, so every run starts with an empty name.
            wizardButton.Click += delegate
            {
                NameStep first = new NameStep();
                // The same first instance must start the wizard and head the route, because Route
                // finds a step's successor by reference.
                new WizardFramework(first, new Route(first, new TextStep("Check the name, then go on."), new TextStep("Done.", "Finish"))).ShowDialog();
            };
            // Docking runs from the last-added control back to the first, so the menu, button and
            // ellipsis box take their edges before the grid fills what is left.
            Controls.Add(grid);
            Controls.Add(ellipsisBox);
            Controls.Add(wizardButton);
            Controls.Add(menuStrip);
        }
    }

    /// <summary>
    /// The object shown in the property grid. Its converters turn each float into a name and back;
    /// for example, Speed's default of 1 shows as "Normal".
    /// </summary>
    class Settings
    {
        /// <summary>
        /// The "name=value" definitions are shared by the converter and the editor, so the
        /// drop-down list and the displayed name agree.
        /// </summary>
        static readonly string[] Speeds = { "Slow=0.5", "Normal=1", "Fast=2" };

        class SpeedConverter : FloatTypeConverter
        {
            public SpeedConverter() : base(Speeds) { }
        }

        class SpeedEditor : FloatUITypeEditor
        {
            public SpeedEditor() : base(Speeds) { }
        }

        class ScaleConverter : FloatTypeConverter
        {
            /// <summary>
            /// Names and values are given as parallel arrays of equal length.
            /// </summary>
            public ScaleConverter() : base(new[] { "Half", "Whole" }, new[] { 0.5f, 1f }) { }
        }

        class ScaleEditor : FloatUITypeEditor
        {
            public ScaleEditor()
            {
                // Definitions can also be passed later in the "name;value" form.
                Initialize(new[] { "Half;0.5", "Whole;1" });
            }
        }

        /// <summary>
        /// Keeps Count as text but checks it against the int value type registered under "count" in
        /// Main.
        /// </summary>
        class CountConverter : EmptyValuesTypeConverter
        {
            public CountConverter() : base("count") { }
        }

        [TypeConverter(typeof(SpeedConverter)), Editor(typeof(SpeedEditor), typeof(UITypeEditor))]
        public float Speed { get; set; } = 1;

        [TypeConverter(typeof(ScaleConverter)), Editor(typeof(ScaleEditor), typeof(UITypeEditor))]
        public float Scale { get; set; } = 0.5f;

        [TypeConverter(typeof(FloatConverter))]
        public float Weight { get; set; } = 2.5f;

        [TypeConverter(typeof(CountConverter))]
        public string Count { get; set; } = "";
    }

    class Route : WizardRouteManager
    {
        private WizardStep[] m_steps;

        public Route(params WizardStep[] steps)
        {
            m_steps = steps;
        }

        /// <summary>
        /// IndexOf returns -1 for a step that is not in the route, so such a step is followed by
        /// the first one. Past the last step this returns null; for example, "Done." at index 2
        /// gives 3, which is not below the length of 3.
        /// </summary>
        public override WizardStep GetNextStepInRoute(string routeName, WizardStep currentStep)
        {
            int next = Array.IndexOf(m_steps, currentStep) + 1;
            return next < m_steps.Length ? m_steps[next] : null;
        }
    }

    /// <summary>
    /// First step: Next stays disabled until a name is typed.
    /// </summary>
    class NameStep : WizardStep
    {
        /// <summary>
        /// The body and box are created once per step, so typed text survives going back and forth.
        /// </summary>
        private WizardBody m_body = new WizardBody();
        private TextBox m_nameBox = new TextBox { Name = "wizardName", Dock = DockStyle.Top };

        public NameStep()
        {
            m_body.Controls.Add(m_nameBox);
            // Recomputed on every keystroke, so Next becomes enabled as soon as the first
            // character is typed.
            m_nameBox.TextChanged += delegate { Valid = m_nameBox.Text.Length > 0; };
        }

        public override WizardBody Body
        {
            get { return m_body; }
        }

        public override void Enter(WizardStep previousStep, WizardFramework framework)
        {
            base.Enter(previousStep, framework);
            // When the user comes back to this step the box still holds its text, so validity is
            // recomputed on entry.
            Valid = m_nameBox.Text.Length > 0;
        }

        public override void Exit()
        {
        }
    }

    class TextStep : WizardStep
    {
        private WizardBody m_body = new WizardBody();
        private string m_nextText;

        public TextStep(string text, string nextText = "Next >")
        {
            m_body.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill });
            m_nextText = nextText;
        }

        public override WizardBody Body
        {
            get { return m_body; }
        }

        public override void Enter(WizardStep previousStep, WizardFramework framework)
        {
            base.Enter(previousStep, framework);
            // The Next button is shared by all steps, so each step sets its text on entry; going
            // back from "Finish" restores "Next >".
            framework.NextButtonText = m_nextText;
            Valid = true;
        }

        public override void Exit()
        {
        }
    }
}
