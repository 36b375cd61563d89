/*
 * Wraps a MenuInfo as an IMenuItem: the name is the menu's text, and the key is whatever the
 * caller supplied.
 */
using System;

using Sce.Atf.Applications;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    public class AtfMenuItem : IMenuItem
    {
        private MenuInfo m_menuItem;
        /// <summary>
        /// This default survives only when the one-argument constructor is used, so such items get
        /// a fresh Guid as their key.
        /// </summary>
        private object m_key = Guid.NewGuid();
        public AtfMenuItem(MenuInfo item, object key)
        {
            m_menuItem = item;     
            m_key      = key;
        }

        public AtfMenuItem(MenuInfo item)
        {
            m_menuItem = item;
        }

        public object Key
        {
            get { return m_key; }
        }

        public string Name
        {
            get { return m_menuItem.MenuText; }
        }
    }
}
