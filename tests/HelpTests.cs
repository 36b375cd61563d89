/*
 * Exercises the F1/F2 message filter, the help plug-in, the composed plug-in and both Help menu
 * builders against the page scripts and files that HelpPages writes. Each test starts by clearing
 * the log of opened pages and ends by reading back the pages that were opened. Because the tests
 * share the Config singleton, the help files and the application's message filters, they run one
 * at a time.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Home.Core;
using Home.Editors.Help;
using Sce.Atf;
using Scea.Editors.Host.Internal;
using Scea.Editors.Plugins;
using Xunit;

namespace Home.Editors.Tests
{
    public class HelpTests
    {
        public HelpTests()
        {
            // Clears the pages logged by earlier tests.
            HelpPages.Reset();
        }

        /// <summary>
        /// Hands a key press over the control to the installed filters, as the message loop does.
        /// </summary>
        static bool Press(Control control, Keys key)
        {
            // 0x0100 is the Win32 key-down message, with the key in wParam. FilterMessage returns
            // true when an installed filter consumed it.
            Message message = Message.Create(control.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);
            return Application.FilterMessage(ref message);
        }

        [Fact]
        public void F1OverAControlOpensTheFirstPageMappedToItsName()
        {
            new ContextSensitiveHelp();
            using (TextBox box = new TextBox { Name = "helpBox" })
            {
                // "helpBox" maps to both "box" and "second", and only the first mapping is
                // expected to open.
                Assert.True(Press(box, Keys.F1));
            }
            // A window with no managed control, as FromHandle sees it, opens nothing.
            Message native = Message.Create(IntPtr.Zero, 0x0100, (IntPtr)Keys.F1, IntPtr.Zero);
            Assert.True(Application.FilterMessage(ref native));
            Assert.Equal(new[] { "box" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void F1OverAnUnnamedControlOpensThePageOfItsNearestNamedAncestor()
        {
            new ContextSensitiveHelp();
            using (Panel panel = new Panel { Name = "helpPanel" })
            {
                Panel inner = new Panel();
                TextBox box = new TextBox();
                inner.Controls.Add(box);
                panel.Controls.Add(inner);
                // Neither the box nor the inner panel has a name, so the lookup must climb to
                // "helpPanel".
                Press(box, Keys.F1);
            }
            Assert.Equal(new[] { "panel" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void F1InADropDownMenuOpensThePageOfTheItemUnderTheCursor()
        {
            new ContextSensitiveHelp();
            using (ToolStripDropDownMenu menu = new ToolStripDropDownMenu())
            {
                menu.Items.Add(new ToolStripMenuItem("Box") { Name = "helpBox" });
                ToolStripMenuItem item = new ToolStripMenuItem("Item") { Name = "helpItem" };
                menu.Items.Add(item);
                // The cursor is moved to the centre of the second item, so help is chosen by the
                // item under the cursor; the first item, "helpBox", would open "box" instead.
                menu.Show(new Point(300, 200));
                Rectangle bounds = item.Bounds;
                Cursor.Position = menu.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                Press(menu, Keys.F1);
                menu.Close();
            }
            Assert.Equal(new[] { "item" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void F2ShowsTheControlsNameOnlyInTheDebugProfile()
        {
            new ContextSensitiveHelp();
            string caption = null;
            using (TextBox box = new TextBox { Name = "helpBox" })
            using (Timer timer = new Timer { Interval = 100 })
            {
                // In the Release profile, F2 is not consumed.
                Assert.False(Press(box, Keys.F2));
                // F2 shows a modal dialog. The timer reads its caption and closes it, so that
                // Press can return.
                timer.Tick += delegate
                {
                    if (Application.OpenForms.Count > 0)
                    {
                        caption = Application.OpenForms[0].Text;
                        Application.OpenForms[0].Close();
                    }
                };
                timer.Start();
                // Config is a shared singleton, so the profile is reset to Release in the finally
                // block, even if the assertion fails.
                Config.Instance.Profile = Config.ProfileType.Debug;
                try
                {
                    Assert.True(Press(box, Keys.F2));
                }
                finally
                {
                    Config.Instance.Profile = Config.ProfileType.Release;
                }
            }
            Assert.Equal("Control Info", caption);
        }

        [Fact]
        public void ThePluginOpensHelpForANamedControlFromCode()
        {
            ContextSensitiveHelpPlugin plugin = new ContextSensitiveHelpPlugin();
            Assert.True(plugin.Initialize(new PluginDictionary()));
            // An unmapped name opens nothing, so only "panel" should be logged.
            plugin.TryLoadHelpForNamedControl("unmapped");
            plugin.TryLoadHelpForNamedControl("helpPanel");
            Assert.Equal(new[] { "panel" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void TheMefExportedPluginOpensHelpOnceTheHostInitializesIt()
        {
            using (CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(ContextSensitiveHelpPluginATF3).Assembly)))
            {
                foreach (IInitializable initializable in container.GetExportedValues<IInitializable>())
                    initializable.Initialize();
            }
            // The static call works once the container has initialized the exported plug-in, even
            // though the container has already been disposed.
            ContextSensitiveHelpPluginATF3.TryLoadHelpForNamedControl("helpBox");
            Assert.Equal(new[] { "box" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void WithoutTheHelpLocationsFileNothingOpens()
        {
            // Installed first, so that F1 in the other tests still reaches a filter that read the file.
            new ContextSensitiveHelp();
            string away = Config.HelpLocationsPath + ".away";
            // The file is missing only while the first plug-in initializes. It is moved back in
            // the finally block so that the other tests still find it.
            File.Move(Config.HelpLocationsPath, away);
            ContextSensitiveHelpPlugin plugin = new ContextSensitiveHelpPlugin();
            try
            {
                plugin.Initialize(new PluginDictionary());
            }
            finally
            {
                File.Move(away, Config.HelpLocationsPath);
            }
            // This plug-in started without the file, so "helpBox" opens nothing. A second plug-in,
            // started with the file present, still opens "panel".
            plugin.TryLoadHelpForNamedControl("helpBox");
            ContextSensitiveHelpPlugin withFile = new ContextSensitiveHelpPlugin();
            withFile.Initialize(new PluginDictionary());
            withFile.TryLoadHelpForNamedControl("helpPanel");
            Assert.Equal(new[] { "panel" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void BuildMenuAddsTheRunningToolsPagesToAWinFormsMenuAndAClickOpensOne()
        {
            ToolStripMenuItem help = new ToolStripMenuItem("Help");
            new MenuSystem(new WinFormMenuSystem(help)).BuildMenu();
            // The "OtherTool" line is left out because it names a different tool. "A/B" becomes a
            // submenu A holding B.
            Assert.Equal(new[] { "Page", "A" }, Texts(help));
            ToolStripMenuItem a = (ToolStripMenuItem)help.DropDownItems["A"];
            Assert.Equal(new[] { "B" }, Texts(a));
            // Clicking the submenu A opens nothing; only B opens its page.
            a.PerformClick();
            a.DropDownItems["B"].PerformClick();
            Assert.Equal(new[] { "b" }, HelpPages.TakeOpened());
        }

        [Fact]
        public void BuildMenuRegistersACommandPerPageUnderTheCommandServicesHelpMenu()
        {
            MenuStrip strip = new MenuStrip();
            CommandService service = new CommandService(strip);
            new MenuSystem(new AtfMenuSystem(service, new ScriptCommandClient())).BuildMenu();
            // Items[0] is the Help menu that the command service registers in its constructor.
            ToolStripMenuItem help = (ToolStripMenuItem)strip.Items[0];
            // Under the command service, "A/B" stays a single flat entry.
            Assert.Equal(new[] { "Page", "A/B" }, Texts(help));
            help.DropDownItems[0].PerformClick();
            Assert.Equal(new[] { "page" }, HelpPages.TakeOpened());
        }

        static string[] Texts(ToolStripMenuItem menu)
        {
            string[] texts = new string[menu.DropDownItems.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = menu.DropDownItems[i].Text;
            return texts;
        }
    }
}
