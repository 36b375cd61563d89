/*
 * Gives the application F1 help. A message filter on the application loop reads a table of control
 * names and urls. When F1 is pressed, it finds the name of the control the key went to, walking up
 * to a parent or to the hovered menu item when needed, and opens the url mapped to that name. In
 * the debug profile, F2 instead shows that name, which tells a maintainer what key to put in the
 * table.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    /// <summary>
    /// Encapsulates the Help file/context sensitive help for a control or form.
    /// </summary>
    public class ContextSensitiveHelp
    {
        public ContextSensitiveHelp()
        {
            // Add the IMessageFilter
            MessageFilter oFilter = new MessageFilter();
            // The filter is not kept in a field, so this class cannot later remove it from the
            // application.
            System.Windows.Forms.Application.AddMessageFilter(oFilter);
        }
    }

    internal class MessageFilter : System.Windows.Forms.IMessageFilter
    {
        private Dictionary<string, string> m_helpUrlMap;

        public MessageFilter()
        {
            loadHelpLocations();
        }
        private void loadHelpLocations()
        {
            // The map is created before the file is read, so a missing file leaves it empty rather
            // than null.
            m_helpUrlMap = new Dictionary<string, string>();
            try
            {
                using (StreamReader helpLocations = new StreamReader(Core.Config.HelpLocationsPath))
                {
                    string line;
                    while ((line = helpLocations.ReadLine()) != null)
                    {
                        // Each line is name,url. Lines without a comma are skipped, fields after
                        // the second are dropped, and for a repeated name the first line wins.
                        string[] pair = line.Split(',');
                        if (pair.Length > 1 && !m_helpUrlMap.ContainsKey(pair[0]))
                        {
                            m_helpUrlMap.Add(pair[0], pair[1]);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                //dont care we will just not load help locations at all
            }
        }

        bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {

                // Only message 0x0100 is examined, with WParam compared against key codes; every
                // other message passes through untouched.
                case 0x0100:
                    //Shows your control's name whenever you hit F2
                    if ((int)m.WParam == (int)Keys.F2 && Core.Config.Instance.Profile == Core.Config.ProfileType.Debug)
                    {
                        DebugShowMeTheControlsName(Control.FromHandle(m.HWnd));
                        // Returning true swallows the key, so the focused control never receives
                        // F2.
                        return true;
                    }
                    //Shows your control's help document whenever you hit F1
                    else if ((int)m.WParam == (int)Keys.F1)
                    {
                        ProcessHelpRequest(Control.FromHandle(m.HWnd));
                        // Likewise, F1 is consumed here and not passed on to the control.
                        return true;
                    }
                    break;
            }
            return false;
        }

        public void ProcessHelpRequest(Control ctrContext)
        {
            string controlName = findRealControlName(ctrContext);
            LoadHelpForNamedControlIfPossible(controlName);
        }

        public void LoadHelpForNamedControlIfPossible(string name)
        {
            // Names must match exactly, including case; an unknown name does nothing.
            if (m_helpUrlMap != null && m_helpUrlMap.ContainsKey(name))
            {
                // The [HDKWIKIROOT] placeholder is replaced by the configured wiki root before the
                // shell opens the url.
                string url = m_helpUrlMap[name].Replace("[HDKWIKIROOT]", Core.Config.Instance.WikiUrlRoot);
                System.Diagnostics.Process.Start(url);
            }
        }

        public void DebugShowMeTheControlsName(Control ctrContext)
        {
            string name = findRealControlName(ctrContext);            
            MessageBox.Show("The Controls name is: " + name, "Control Info", MessageBoxButtons.OK);
        }

        public string findRealControlName(Control ctrContext)
        {
            string name = String.Empty;
            // A window with no managed control has no name.
            if (ctrContext == null)
            {
                return name;
            }
            if (ctrContext is ToolStripDropDownMenu)
            {
                // GetItemAt takes a point in the menu's own coordinates.
                Point p1 = ctrContext.PointToClient(Cursor.Position);

                ToolStripItem item = ((ToolStripDropDownMenu)ctrContext).GetItemAt(p1);
                if (item != null)
                {
                    name = item.Name;
                }
            }
            else
            {
                name = ctrContext.Name;
            }
            // An unnamed control, or a menu spot with no item, defers to its nearest named
            // ancestor. For example, an unnamed text box inside a panel named settingsPanel yields
            // "settingsPanel". If no ancestor has a name, the result is empty.
            if (string.IsNullOrEmpty(name) && ctrContext.Parent != null)
            {
                name = this.findRealControlName(ctrContext.Parent);
            }

            return name;
        }
    }
}
