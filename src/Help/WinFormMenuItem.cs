using System;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    /// <summary>
    /// Adapts a ToolStripMenuItem or a MenuItem to IMenuItem. The key is a fresh Guid unless the
    /// caller supplies one.
    /// </summary>
    public class WinFormMenuItem : IMenuItem
    {
        private ToolStripMenuItem m_toolStripMenuItem;
        private MenuItem m_menuItem;
        private object m_key = Guid.NewGuid();

        public WinFormMenuItem(ToolStripMenuItem item)
        {
            m_toolStripMenuItem = item;
        }

        public WinFormMenuItem(MenuItem item, object key)
        {
            m_menuItem = item;
            m_key = key;
        }

        public object Key
        {
            get { return m_key; }
        }

        public string Name
        {
            // The display text of the wrapped item.
            get { return m_toolStripMenuItem != null ? m_toolStripMenuItem.Text : m_menuItem.Text; }
        }
    }
}
