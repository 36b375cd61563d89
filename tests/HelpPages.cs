using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Home.Core;
using Xunit;

// The help tests share the help files, the wiki root and the application's message filters.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Home.Editors.Tests
{
    /// <summary>
    /// Help pages as executable scripts under the wiki root (Mono cannot open a URL); opening one
    /// records its name. Also writes the help locations and help tree files.
    /// </summary>
    static class HelpPages
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "home-editors-wiki-" + Process.GetCurrentProcess().Id);
        static readonly string Log = Path.Combine(Root, "opened.log");

        static HelpPages()
        {
            Directory.CreateDirectory(Root);
            foreach (string page in new[] { "box", "second", "panel", "item", "page", "b", "other" })
            {
                string path = Path.Combine(Root, page);
                File.WriteAllText(path, "#!/bin/sh\nbasename \"$0\" >> \"" + Log + "\"\n");
                Process.Start("chmod", "+x " + path).WaitForExit();
            }
            Config.Instance.WikiUrlRoot = Root;
            File.WriteAllLines(Config.HelpLocationsPath, new[]
            {
                "helpBox,[HDKWIKIROOT]/box",
                "helpBox,[HDKWIKIROOT]/second",
                "no comma",
                "helpPanel,[HDKWIKIROOT]/panel",
                "helpItem,[HDKWIKIROOT]/item",
            });
            string tool = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            File.WriteAllLines(Config.HelpTreePath, new[]
            {
                tool + ",Page,[HDKWIKIROOT]/page",
                "OtherTool,Other,[HDKWIKIROOT]/other",
                tool + ",A/B,[HDKWIKIROOT]/b",
            });
        }

        /// <summary>
        /// Writes the files once, and forgets the pages opened before.
        /// </summary>
        public static void Reset()
        {
            File.Delete(Log);
        }

        /// <summary>
        /// Waits for a page to open, then returns the pages opened so far and forgets them.
        /// </summary>
        public static string[] TakeOpened()
        {
            for (int i = 0; i < 100 && !File.Exists(Log); i++)
                Thread.Sleep(50);
            Thread.Sleep(200);
            if (!File.Exists(Log))
                return new string[0];
            string[] pages = File.ReadAllLines(Log);
            File.Delete(Log);
            return pages;
        }
    }
}
