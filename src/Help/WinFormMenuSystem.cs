/*
 * An IMenu over WinForms menus. Only the ToolStripMenuItem constructor sets the root that
 * FindMenuByObject wraps and under which CreateMenuItem builds. CreateMenuItem treats each '/' in
 * a name as a submenu level, reusing existing items by name and creating missing ones, and makes
 * the last level open the entry's url.
 */
using System;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    public class WinFormMenuSystem : IMenu
    {
        private MenuStrip m_menuStrip;
        private MainMenu m_menu;
        private ToolStripMenuItem m_toolStripMenuItem;

        public WinFormMenuSystem()
        {
        }

        public WinFormMenuSystem(MainMenu menu)
        {
            m_menu = menu;
        }

        public WinFormMenuSystem(MenuStrip menuStrip)
        {
            m_menuStrip = menuStrip;
        }

        public WinFormMenuSystem(ToolStripMenuItem toolStripMenuItem)
        {
            m_toolStripMenuItem = toolStripMenuItem;
        }

        public IMenuItem FindMenuByObject(object obj)
        {            
            return new WinFormMenuItem(m_toolStripMenuItem);
        }

        public IMenuItem CreateMenuItem(string name, IMenuItem parent)
        {
            return null;
        }

        public IMenuItem CreateMenu(string name)
        {
            MenuItem menuItem = new MenuItem(name);
            // Wraps a new MenuItem with a fresh Guid as its key.
            return new WinFormMenuItem(menuItem,Guid.NewGuid());            
        }

        public IMenuItem CreateMenuItem(string name, string url)
        {
            // Example: "Guides/Start" finds or creates a Guides submenu under the root, then a
            // Start item inside it.
            string[] hierarchy = name.Split('/');
            ToolStripMenuItem lastMenuItem = this.m_toolStripMenuItem;
            foreach (string subMenu in hierarchy)
            {
                //we dont need to check for nulls here as the help document will finish at the menu item
                if (lastMenuItem.DropDownItems.ContainsKey(subMenu))
                {
                    // The lookup goes by the Name property, which is why new items below get Name
                    // set to their text.
                    lastMenuItem = (ToolStripMenuItem)lastMenuItem.DropDownItems.Find(subMenu, false)[0];
                }
                else
                {
                    ToolStripMenuItem toolMenu = new ToolStripMenuItem(subMenu);
                    toolMenu.Name = subMenu;
                    lastMenuItem.DropDownItems.Add(toolMenu);
                    lastMenuItem = toolMenu;
                }
            }
            // Only the entry's own item, the last level, opens this url; the levels above it open nothing.
            lastMenuItem.Click +=
             delegate(object sender, EventArgs e)
             { 
                    // The [HDKWIKIROOT] placeholder is replaced at click time, then the url is
                    // opened with the shell.
                    string fullUrl = url.Replace("[HDKWIKIROOT]", Core.Config.Instance.WikiUrlRoot);
                    System.Diagnostics.Process.Start(fullUrl); 
             };

            // The item is added to the menu, but callers get no item back.
            return null;
        }
    }
}
