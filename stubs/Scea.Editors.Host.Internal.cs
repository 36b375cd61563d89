// Stand-in for the editor host's command service: a plain one that shows its menus on a MenuStrip
// and runs a clicked command through its client.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sce.Atf.Applications;

namespace Scea.Editors.Host.Internal
{
    /// <summary>
    /// Holds the menus, each shown as an item on the host's MenuStrip. The Help menu exists from
    /// the start.
    /// </summary>
    public class CommandService
    {
        public CommandService(MenuStrip menuStrip)
        {
            m_menuStrip = menuStrip;
            CommandServices.RegisterMenu(this, StandardMenu.Help, "Help", string.Empty);
        }

        /// <returns>the menu registered under menuTag, or null</returns>
        public MenuInfo GetMenuInfo(object menuTag)
        {
            MenuInfo info;
            m_menus.TryGetValue(menuTag, out info);
            return info;
        }

        /// <summary>
        /// Shows the commands registered for the menu under its item.
        /// </summary>
        public void UpdateMenu(MenuInfo info)
        {
            info.Item.DropDownItems.Clear();
            info.Item.DropDownItems.AddRange(info.Commands.ToArray());
        }

        internal void AddMenu(MenuInfo info)
        {
            m_menus[info.MenuTag] = info;
            m_menuStrip.Items.Add(info.Item);
        }

        private MenuStrip m_menuStrip;
        private Dictionary<object, MenuInfo> m_menus = new Dictionary<object, MenuInfo>();
    }

    /// <summary>
    /// Runs the script commands registered under their tags.
    /// </summary>
    public class ScriptCommandClient
    {
        public void RegisterCommand(object tag, EditorScriptCommand command)
        {
            m_commands[tag] = command;
        }

        internal void DoCommand(object tag)
        {
            m_commands[tag].Do();
        }

        private Dictionary<object, EditorScriptCommand> m_commands = new Dictionary<object, EditorScriptCommand>();
    }

    /// <summary>
    /// A command whose handlers run when the client runs it.
    /// </summary>
    public class EditorScriptCommand
    {
        public event EventHandler DoCommand;

        /// <summary>
        /// The stand-in never asks whether a command can run, so handlers are not kept.
        /// </summary>
        public event EventHandler<CanDoEventArgs> CanDoCommand
        {
            add { }
            remove { }
        }

        internal void Do()
        {
            if (DoCommand != null)
                DoCommand(this, EventArgs.Empty);
        }
    }

    public class CanDoEventArgs : EventArgs
    {
    }
}
