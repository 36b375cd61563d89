/*
 * Covers parsing of "name=value" definitions, how FloatTypeConverter shows a float as a name, and
 * how FloatUITypeEditor works through a fake drop-down service. A final test checks that decimal
 * points are read the same way under a culture that uses commas.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace Home.Editors.Tests
{
    public class FloatTests
    {
        [Fact]
        public void DefinitionsGiveParallelNamesAndValuesWithABareNumberAsBoth()
        {
            string[] names;
            float[] values;
            // A bare number such as "2" serves as both the name and the value.
            FloatUtil.ParseEnumDefinitions(new[] { "Slow=1", "2", "Fast=3.5" }, out names, out values);
            Assert.Equal(new[] { "Slow", "2", "Fast" }, names);
            Assert.Equal(new[] { 1f, 2f, 3.5f }, values);
            FloatUtil.ParseFlagDefinitions(new[] { "Read=1", "4" }, out names, out values);
            Assert.Equal(new[] { "Read", "4" }, names);
            Assert.Equal(new[] { 1f, 4f }, values);
        }

        [Fact]
        public void ABareWordOrAWordValueIsNotADefinition()
        {
            string[] names;
            float[] values;
            // A definition needs a number: "Slow" has none, and "on" does not parse as one.
            Assert.Throws<FormatException>(() => FloatUtil.ParseEnumDefinitions(new[] { "Slow" }, out names, out values));
            Assert.Throws<FormatException>(() => FloatUtil.ParseFlagDefinitions(new[] { "Read=on" }, out names, out values));
        }

        [Fact]
        public void AFloatShowsAsItsNameOrEmptyAndTypedTextIsRefused()
        {
            FloatTypeConverter converter = new FloatTypeConverter(new[] { "Off=0", "Half=0.5" });
            Assert.Equal("Half", converter.ConvertTo(0.5f, typeof(string)));
            // 0.25 matches no definition, so it is shown as an empty string.
            Assert.Equal("", converter.ConvertTo(0.25f, typeof(string)));
            Assert.Equal("Full", new FloatTypeConverter(new[] { "Full" }, new[] { 1f }).ConvertTo(1f, typeof(string)));
            // Values can only be picked from the list, never typed.
            Assert.False(converter.CanConvertFrom(typeof(string)));
            Assert.False(new FloatConverter().CanConvertFrom(typeof(string)));
        }

        [Fact]
        public void NamesAndValuesOfUnequalLengthAreRefused()
        {
            Assert.Throws<ArgumentException>(() => new FloatTypeConverter(new[] { "Off", "On" }, new[] { 0f }));
            // A null values array counts as a length mismatch.
            Assert.Throws<ArgumentException>(() => new FloatUITypeEditor(new[] { "Off" }, null));
        }

        /// <summary>
        /// Stands for the PropertyGrid's drop-down: notes the preselected row and picks one.
        /// </summary>
        class Picker : IServiceProvider, IWindowsFormsEditorService
        {
            /// <summary>
            /// -1 means the user picks nothing. Any other value is the row index to select.
            /// </summary>
            public int Pick = -1;
            public int Preselected;
            public bool Closed;

            public object GetService(Type serviceType)
            {
                // Returns itself only when asked for the editor service and null for anything
                // else.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public void DropDownControl(Control control)
            {
                // The cast expects the editor to drop down a ListBox.
                ListBox list = (ListBox)control;
                Preselected = list.SelectedIndex;
                if (Pick >= 0)
                    list.SelectedIndex = Pick;
            }

            public void CloseDropDown()
            {
                Closed = true;
            }

            /// <summary>
            /// Throws so that a test fails if the editor opens a dialog instead of a drop-down.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void TheEditorPreselectsTheCurrentNameAndStoresTheChosenFloat()
        {
            FloatUITypeEditor editor = new FloatUITypeEditor();
            // The current value 2 matches "High" at row 1, which should be preselected. Picking
            // row 2, the bare "3", yields 3.
            editor.Initialize(new[] { "Low;1", "High;2", "3" });
            Picker picker = new Picker { Pick = 2 };
            Assert.Equal(3f, editor.EditValue(null, picker, 2f));
            Assert.Equal(1, picker.Preselected);
            Assert.True(picker.Closed);
        }

        [Fact]
        public void TheEditorKeepsTheValueWhenNothingIsChosen()
        {
            FloatUITypeEditor editor = new FloatUITypeEditor(new[] { "Low=1", "High=2" });
            Picker picker = new Picker();
            // 7 matches no row, so nothing is preselected and the value comes back unchanged.
            Assert.Equal(7f, editor.EditValue(null, picker, 7f));
            Assert.Equal(-1, picker.Preselected);
            FloatUITypeEditor empty = new FloatUITypeEditor();
            // With no definitions at all, the value still comes back unchanged.
            empty.Initialize(new string[0]);
            Assert.Equal(7f, empty.EditValue(null, picker, 7f));
        }

        [Fact]
        public void ADecimalPointReadsTheSameInACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so "0.5" would misread if
            // parsed with the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                FloatUITypeEditor editor = new FloatUITypeEditor();
                editor.Initialize(new[] { "Half;0.5" });
                Assert.Equal(0.5f, editor.EditValue(null, new Picker { Pick = 0 }, 0f));
                string[] names;
                float[] values;
                FloatUtil.ParseEnumDefinitions(new[] { "Half=0.5" }, out names, out values);
                Assert.Equal(new[] { 0.5f }, values);
                FloatUtil.ParseFlagDefinitions(new[] { "Half=0.5" }, out names, out values);
                Assert.Equal(new[] { 0.5f }, values);
            }
            finally
            {
                // Restores the thread's culture so later tests run under their usual formatting.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
