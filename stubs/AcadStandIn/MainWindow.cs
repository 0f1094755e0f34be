// The stand-in host program's window (not the real host): a menu bar (File, then the add-ins'
// menus), the active drawing's entities, the message area and a command line.
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using WinApp = System.Windows.Forms.Application;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace AcadStandIn
{
    public class MainWindow : Form
    {
        private readonly MenuStrip menuBar = new MenuStrip();
        private readonly TextBox drawingView = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both };
        private readonly TextBox messages = new TextBox { Dock = DockStyle.Bottom, Height = 140, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox commandLine = new TextBox { Dock = DockStyle.Bottom };
        private readonly int ownMenus;

        public MainWindow()
        {
            Text = "CAD host stand-in";
            Width = 900;
            Height = 600;
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open...", null, delegate { OpenDrawing(); });
            file.DropDownItems.Add("Save", null, delegate { Host.Run("SAVE"); });
            file.DropDownItems.Add("Save As...", null, delegate { SaveDrawingAs(); });
            file.DropDownItems.Add("Exit", null, delegate { Close(); });
            menuBar.Items.Add(file);
            ownMenus = menuBar.Items.Count;
            MainMenuStrip = menuBar;
            Controls.Add(drawingView);
            Controls.Add(messages);
            Controls.Add(commandLine);
            Controls.Add(menuBar);
            commandLine.KeyDown += CommandLineKeyDown;
            Editor.MessageWritten += ShowMessage;
            AcApp.DocumentManager.DocumentChanged += delegate { ShowDrawing(); };
            ((AcadApplication)AcApp.AcadApplication).MenuBarChanged += delegate { ShowMenus(); };
            Shown += delegate { commandLine.Focus(); };
        }

        private void CommandLineKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            string line = commandLine.Text;
            commandLine.Clear();
            Host.Run(line);
        }

        private void ShowMessage(string text)
        {
            messages.AppendText(text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
        }

        /// <summary>Lists the active drawing's text styles and entities, as its file holds them.</summary>
        private void ShowDrawing()
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            drawingView.Text = doc == null ? "" : Host.Describe(doc.Database).Replace("\n", Environment.NewLine);
            Text = "CAD host stand-in - " + (doc == null ? "" : Path.GetFileName(doc.Name));
        }

        /// <summary>Rebuilds the add-in menus after the window's own ones; each item runs its macro.</summary>
        private void ShowMenus()
        {
            while (menuBar.Items.Count > ownMenus) menuBar.Items.RemoveAt(ownMenus);
            foreach (AcadPopupMenu menu in ((AcadApplication)AcApp.AcadApplication).MenuBar)
            {
                ToolStripMenuItem top = new ToolStripMenuItem(menu.Name);
                foreach (AcadPopupMenuItem item in menu)
                {
                    if (item.Type == AcMenuItemType.acMenuSeparator)
                    {
                        top.DropDownItems.Add(new ToolStripSeparator());
                        continue;
                    }
                    string macro = item.Macro;
                    top.DropDownItems.Add(item.Label, null, delegate { Host.Run(Host.MacroToCommand(macro)); });
                }
                menuBar.Items.Add(top);
            }
        }

        private void OpenDrawing()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Drawing (*.dwg)|*.dwg" })
                if (dialog.ShowDialog(this) == DialogResult.OK) Host.Run("OPEN " + dialog.FileName);
        }

        private void SaveDrawingAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Drawing (*.dwg)|*.dwg" })
                if (dialog.ShowDialog(this) == DialogResult.OK) Host.Run("SAVE " + dialog.FileName);
        }

        /// <summary>AcadStandIn.exe [add-in.dll ...] [drawing.dwg]: loads the add-ins, opens the drawing (or a new one).</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            WinApp.EnableVisualStyles();
            // Like the host, an exception in an add-in window's message handling is reported and the
            // program goes on (without a handler Mono closes every window).
            WinApp.ThreadException += delegate (object s, System.Threading.ThreadExceptionEventArgs e) { Console.WriteLine(e.Exception.Message); };
            MainWindow window = new MainWindow();
            AcApp.MainWindow = window;
            bool opened = false;
            foreach (string arg in args)
            {
                if (arg.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
                {
                    AcApp.DocumentManager.Open(Path.GetFullPath(arg), false);
                    opened = true;
                }
            }
            if (!opened) AcApp.DocumentManager.Add("");
            foreach (string arg in args)
                if (!arg.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase)) Host.NetLoad(Path.GetFullPath(arg));
            WinApp.Run(window);
        }
    }
}
