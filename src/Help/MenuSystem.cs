/*
 * Builds a Help menu from a configuration file. Entries for the running executable are read as
 * name and url pairs, the Help menu is found or created through an IMenu implementation, and one
 * item is added for each entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    public class MenuSystem
    {
        public MenuSystem(MenuSystemType type)
        {
            m_menuType = type;
            // Only these three type values set m_menuSystem; any other value leaves it null.
            if (m_menuType == MenuSystemType.Atf)
            {
                m_menuSystem = new AtfMenuSystem();
            }
            if (m_menuType == MenuSystemType.Atf3)
            {
                m_menuSystem = new Atf3MenuSystem();            
            }
            if (m_menuType == MenuSystemType.WinForms)
            {
                m_menuSystem = new WinFormMenuSystem();
            }
        }

        public MenuSystem(IMenu menuSystem)
        {
            this.m_menuSystem = menuSystem;
        }

        private Dictionary<string, string> LoadMenuConfigurationFile(string tool, string fileName)
        { 
            Dictionary<string, string> options = new Dictionary<string,string>();            
            using (StreamReader reader = new StreamReader(fileName))
            {
                string line = null;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines look like tool,name,url and are kept when they start with the tool
                    // name. A kept line with fewer than three fields throws, fields after the
                    // third are dropped, and a repeated name keeps the later url.
                    if (line.StartsWith(tool))
                    {
                        string key = line.Split(',')[1];
                        string value = line.Split(',')[2];
                        options[key] = value;
                    }
                }
                reader.Close();
            }
            return options;
        }

        public void BuildMenu()
        {            
            // The tool name is the executable's file name without its extension, e.g. "Editor" for
            // Editor.exe.
            Dictionary<string, string> menuConfiguration = LoadMenuConfigurationFile(Path.GetFileNameWithoutExtension(Application.ExecutablePath), Core.Config.HelpTreePath);
            IMenuItem helpMenu = m_menuSystem.FindMenuByObject(1);
            // CreateMenu runs only when no Help menu is found; either way, the items are then
            // added through m_menuSystem.
            if (helpMenu == null)
            {
                helpMenu = m_menuSystem.CreateMenu("Help");
            }
            foreach (var hitem in menuConfiguration)
            {
                m_menuSystem.CreateMenuItem(hitem.Key, hitem.Value);
            }
        }

        private MenuSystemType m_menuType;
        private IMenu m_menuSystem;
    }
}
