using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using Sce.Atf;

namespace Home.Editors
{
    /// <summary>
    /// Drop-down editor that lists names and stores the float paired with the chosen name. Names
    /// and values come from DefineEnum or from annotated parameters through Initialize.
    /// </summary>
    public class FloatUITypeEditor : UITypeEditor, IAnnotatedParams
    {
        public FloatUITypeEditor()
        {
        }

        public FloatUITypeEditor(string[] names)
        {
            DefineEnum(names);
        }

        public FloatUITypeEditor(string[] names, float[] values)
        {
            DefineEnum(names, values);
        }

        public void DefineEnum(string[] names)
        {
            FloatUtil.ParseEnumDefinitions(names, out m_names, out m_values);
        }

        public void DefineEnum(string[] names, float[] values)
        {
            if (names == null || values == null || names.Length != values.Length)
                throw new ArgumentException("names and/or values null, or of unequal length");

            m_names = names;
            m_values = values;
        }


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            m_editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (m_editorService != null)
            {
                ListBox listBox = new ListBox();

                for (int i = 0; i < m_names.Length; i++)
                {
                    listBox.Items.Add(m_names[i]);
                    // The current value may be held either as a name string or as a float, so both
                    // are compared to preselect its row.
                    if (m_names[i].Equals(value) || m_values[i].Equals(value))
                        listBox.SelectedIndex = i;
                }

                using (Graphics g = listBox.CreateGraphics())
                {
                    // figure out a width sufficient for displaying all the names
                    float width = 0;
                    foreach (string name in m_names)
                    {
                        float w = g.MeasureString(name, listBox.Font).Width;
                        width = Math.Max(width, w);
                    }
                    // Height all rows need, compared with the list box's height to tell whether a
                    // vertical scrollbar will take width from the text.
                    int itemsAreaHeight = m_names.Length * listBox.ItemHeight;

                    // add in the space for the ScrollBar if there will be one
                    if (itemsAreaHeight > listBox.Height - 4)
                        width += SystemInformation.VerticalScrollBarWidth;
                    // The list is only ever widened, never narrowed, with 6 pixels added to the
                    // widest name.
                    if (width > listBox.Width)
                        listBox.Width = (int)width + 6;
                }

                // when the user chooses an item from the list box the list box
                // will close and the value property of the PropertyGrid will be set.
                listBox.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);
                // Blocks until the drop-down closes, either on a selection or when the user
                // dismisses it.
                m_editorService.DropDownControl(listBox);

                // get the selected value from the list box and store it in the PropertyGrid
                int selectedIndex = listBox.SelectedIndex;
                listBox.Dispose();
                // -1 means nothing was chosen, and the original value is returned unchanged.
                if (selectedIndex >= 0)
                {
                    object selectedValue = m_values[selectedIndex];
                    if (!selectedValue.Equals(value))
                        value = selectedValue;
                }
            }
            return value;
        }

        // close the drop-down after the user chooses a value
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_editorService is set in EditValue before this handler is attached, so it is
            // non-null here.
            m_editorService.CloseDropDown();
        }

        #region IAnnotatedParams Members

        /// <summary>
        /// Initializes this component with the given list of parameters</summary>
        /// <param name="parameters">parameters</param>
        /// <remarks>
        /// The names are defined in the first pair in the parameter string or the second pair as specified by the ';'.
        /// The name is displayed as the property and the value selected is the second pair name value.</remarks>
        public void Initialize(string[] parameters)
        {
            // An empty parameter list leaves any existing definition in place.
            if (parameters.Length > 0)
            {
                List<string> names = new List<string>();
                List<float> values = new List<float>();
                foreach (string param in parameters)
                {
                    // Each parameter is "name;value", e.g. "Half;0.5" gives name "Half" and value
                    // 0.5. A bare "0.5" is used as both name and value. An empty parameter has no
                    // s[0] and throws, and a value that isn't a number makes float.Parse throw.
                    string[] s = param.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries );
                    names.Add(s[0]);
                    string valstr = s.Length > 1 ? s[1] : s[0];
                    float val = float.Parse(valstr, System.Globalization.CultureInfo.InvariantCulture);
                    values.Add(val);
                }
                DefineEnum(names.ToArray(), values.ToArray());
            }
        }

        #endregion

        private string[] m_names = new string[0];
        private float[] m_values = new float[0];
        private IWindowsFormsEditorService m_editorService;
    }
}
