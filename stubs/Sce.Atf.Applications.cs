// Stand-in for the Sce.Atf.Applications members that AtfMenuSystem calls. Menus and commands are
// kept by the stand-in CommandService in Scea.Editors.Host.Internal.
using System.Collections.Generic;
using System.Windows.Forms;
using Scea.Editors.Host.Internal;

namespace Sce.Atf.Applications
{
    /// <summary>
    /// The menus every command service has.
    /// </summary>
    public enum StandardMenu
    {
        Help,
    }

    /// <summary>
    /// Where a command shows.
    /// </summary>
    public enum CommandVisibility
    {
        Menu,
    }

    /// <summary>
    /// A menu of the command service, with the item that shows it and the commands under it.
    /// </summary>
    public class MenuInfo
    {
        internal MenuInfo(object menuTag, string menuText)
        {
            m_menuTag = menuTag;
            m_item = new ToolStripMenuItem(menuText);
        }

        public object MenuTag
        {
            get { return m_menuTag; }
        }

        public string MenuText
        {
            get { return m_item.Text; }
        }

        internal ToolStripMenuItem Item
        {
            get { return m_item; }
        }

        internal List<ToolStripItem> Commands
        {
            get { return m_commands; }
        }

        private object m_menuTag;
        private ToolStripMenuItem m_item;
        private List<ToolStripItem> m_commands = new List<ToolStripItem>();
    }

    /// <summary>
    /// Registers menus and commands with a command service.
    /// </summary>
    public static class CommandServices
    {
        public static MenuInfo RegisterMenu(CommandService commandService, object menuTag, string menuText, string description)
        {
            MenuInfo info = new MenuInfo(menuTag, menuText);
            commandService.AddMenu(info);
            return info;
        }

        /// <summary>
        /// Adds the command to the menu with menuTag; it shows once the menu is updated, and a
        /// click runs it through the client.</summary>
        public static void RegisterCommand(CommandService commandService, object commandTag, object menuTag, object groupTag,
            string menuText, string description, Keys shortcut, string imageName, CommandVisibility visibility, ScriptCommandClient client)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(menuText);
            item.Click += delegate { client.DoCommand(commandTag); };
            commandService.GetMenuInfo(menuTag).Commands.Add(item);
        }
    }
}
