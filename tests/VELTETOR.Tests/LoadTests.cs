/*
 * After TestHost.Start loads the add-in, checks the 鼎新图形(&K) menu's labels and macros in order. It
 * also checks that each listed command is registered, ignoring case, and that each non-empty macro
 * maps to one of those commands. The "|" entry is the separator, with an empty label and macro.
 */
using System;
using System.Linq;
using AcadStandIn;
using Autodesk.AutoCAD.Interop;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace VELTETOR.Tests
{
    public class LoadTests
    {
        [Fact]
        public void Loading_the_add_in_puts_its_menu_on_the_menu_bar_and_registers_its_commands()
        {
            TestHost.Start();

            AcadPopupMenu menu = ((AcadApplication)AcApp.AcadApplication).MenuBar.Single(m => m.Name == "鼎新图形(&K)");
            Assert.Equal(new[]
            {
                "拆分打印(&P)|_xplot ", "自动替换字体(&R)|_repfont ", "|", "关于鼎新科技(&A)|_htabout ",
                "模板制作(&H)|_cadtools ", "帮助文档(&H)|_xplothelp "
            }, menu.Select(i => i.Label + "|" + i.Macro));
            string[] commands = { "xplot", "repfont", "htabout", "cadtools", "xplothelp", "frame" };
            Assert.All(commands, c => Assert.Contains(c, Host.CommandNames, StringComparer.OrdinalIgnoreCase));
            Assert.All(menu.Where(i => i.Macro != ""), i => Assert.Contains(Host.MacroToCommand(i.Macro), commands));
        }
    }
}
