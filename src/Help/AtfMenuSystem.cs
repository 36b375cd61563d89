/*
 * Adds help entries to a command-service menu. FindMenuByObject stores the Help menu's tag in
 * menutag. CreateMenu and CreateMenuItem then register new menus and commands under whatever tag
 * menutag holds at that moment, so FindMenuByObject must run first for the entries to land under
 * Help. Each item runs a command that opens its url after filling in the configured wiki root.
 */
using System;

using Sce.Atf.Applications;
using Scea.Editors.Host.Internal;
using System.Windows.Forms;

namespace Home.Editors.Help
{
    public class AtfMenuSystem: IMenu
    {
        public AtfMenuSystem()
        {
        }

        private Scea.Editors.Host.Internal.CommandService m_commandService;        
        private ScriptCommandClient m_commandClient;
        private Object menutag;

        public AtfMenuSystem(Scea.Editors.Host.Internal.CommandService commandService, ScriptCommandClient client)
        {
            m_commandService = commandService;
            m_commandClient = client;
            // Until FindMenuByObject replaces it, entries are registered under this new tag of
            // their own.
            this.menutag = Guid.NewGuid();
        }
    
        public IMenuItem FindMenuByObject(object obj)
        {
            // Looks up the standard Help menu and keeps its tag for the registrations that follow.
            obj = StandardMenu.Help;
            MenuInfo item = m_commandService.GetMenuInfo(obj);            
            this.menutag = item.MenuTag;
            return new AtfMenuItem(item);
        }
        public IMenuItem CreateMenu( string name)
        {                     
            MenuInfo item = CommandServices.RegisterMenu(m_commandService, this.menutag, name, string.Empty);            
            return new AtfMenuItem(item,this.menutag);
        }

        public IMenuItem CreateMenuItem(string name, string url)
        {
            // Each command gets its own Guid, and the command client maps that Guid to the script
            // command that handles its clicks.
            Guid tag = Guid.NewGuid();
            CommandServices.RegisterCommand(m_commandService, tag, this.menutag, null, name, name, Keys.None, null, CommandVisibility.Menu, m_commandClient);            
            EditorScriptCommand helpCommand = new EditorScriptCommand();            
            m_commandClient.RegisterCommand(tag, helpCommand);
            helpCommand.DoCommand += delegate(object sender, EventArgs e)
            {               
                // The [HDKWIKIROOT] placeholder is swapped for the configured wiki root on every
                // click, so the root is read at click time, not at registration. The result is
                // opened with the shell.
                string fullUrl = url.Replace("[HDKWIKIROOT]", Core.Config.Instance.WikiUrlRoot);
                System.Diagnostics.Process.Start(fullUrl);
            };

            helpCommand.CanDoCommand += delegate(object sender, CanDoEventArgs e)
            {
                return;
            };
            
            // Refreshing the parent menu makes the new command show up. A missing menu info skips
            // the refresh, and the null is passed on into the returned item.
            MenuInfo item = m_commandService.GetMenuInfo(menutag);
            if (item != null)
            {
                m_commandService.UpdateMenu(item);
            }
            return new AtfMenuItem(item, tag);
        }
    }   
}
