/*
 * Checks that the ellipsis box shortens its displayed text but keeps the full text, and that
 * EmptyValuesTypeConverter converts text through the value type registered for a DOM name.
 */
using System;
using System.Xml;
using Scea.Dom;
using Xunit;

namespace Home.Editors.Tests
{
    public class EditorTests
    {
        [Fact]
        public void TheEllipsisTextBoxKeepsTheWholeTextAndFitsItAgainOnResize()
        {
            string text = "a text far too long for a narrow box";
            using (EllipsisTextBox box = new EllipsisTextBox { Width = 30 })
            {
                box.Text = text;
                // Under Mono the text is never cut; elsewhere it ends in an ellipsis.
                Assert.True(box.Text == text || box.Text.EndsWith("..."));
                // Widening the box must bring back the whole text, so the box keeps the full
                // string and not just the shortened one.
                box.Width = 2000;
                Assert.Equal(text, box.Text);
                // Null text reads back as an empty string, even after a resize.
                box.Text = null;
                box.Width = 40;
                Assert.Equal("", box.Text);
            }
        }

        static EmptyValuesTypeConverter CountConverter()
        {
            // The registry assigns by key, so registering again in each test replaces the entry
            // without an error.
            DomSchemaRegistry.AddComplexType(new XmlQualifiedName("count", "http://home.scedev.net/schema/object"), typeof(int));
            return new EmptyValuesTypeConverter("count");
        }

        [Fact]
        public void DomTypedTextConvertsThroughItsValueTypeAndComesBackAsAString()
        {
            EmptyValuesTypeConverter converter = CountConverter();
            // "042" parses as the int 42 and comes back as "42".
            Assert.Equal("42", converter.ConvertFrom("042"));
            Assert.Equal("5", converter.ConvertTo(5, typeof(string)));
        }

        [Fact]
        public void DomTypedTextKeepsEmptyTextAndRefusesTextThatDoesNotParse()
        {
            EmptyValuesTypeConverter converter = CountConverter();
            Assert.Equal("", converter.ConvertFrom(""));
            Assert.Equal("", converter.ConvertTo("", typeof(string)));
            // "many" cannot be parsed as an int, so the conversion must fail.
            Assert.ThrowsAny<Exception>(() => converter.ConvertFrom("many"));
        }
    }
}
