/*
 * A TextBox that keeps the full text it was given and shows only as much as fits its current size,
 * ending in an ellipsis. Each resize recomputes the shown text from the kept full text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Home.Editors
{
    public class EllipsisTextBox : TextBox
    {
        /// <summary>
        /// Gets or sets the text property for the <see cref="EllipsisTextBox"/>
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Null becomes empty, so the resize path and CalculateEllipsis are always handed a
                // string. The getter returns the shortened text, not this field.
                m_wholeText = value ?? string.Empty;
                base.Text = CalculateEllipsis(m_wholeText);                
            }
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Text = m_wholeText;
        }
        private string CalculateEllipsis(string originalString)
        {
            // MeasureText with ModifyString writes the shortened text into the string it is given,
            // so a copy is measured and the caller's string is left as it was.
            string actualString = String.Copy(originalString);                               
            TextFormatFlags calcFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.ModifyString;
            TextRenderer.MeasureText(actualString, this.Font, this.Size, calcFlags);    
            // Only the text before the first '\0' is the shortened result; the rest is left over
            // from the copy's original length and is dropped.
            string[] resultString = actualString.Split(new char[] { '\0' });
            return resultString[0];
        }
       
        private string m_wholeText = string.Empty;
    }
}
