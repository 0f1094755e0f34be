using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

// The add-in and the host stand-in keep static state (one host, one active drawing).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VELTETOR.Tests
{
    /// <summary>
    /// The run-time layout for the tests: build\test\bin holds the add-in, build\test holds a fresh
    /// copy of the shipped ModFile and signfile; the add-in is loaded once, as the host loads it.
    /// </summary>
    public static class TestHost
    {
        private static bool loaded;

        public static string Bin { get { return Path.GetDirectoryName(typeof(TestHost).Assembly.Location); } }
        public static string Root { get { return Path.GetDirectoryName(Bin); } }
        public static string ModFile { get { return Path.Combine(Root, "ModFile"); } }

        /// <summary>The repository's VELTETOR folder, where the shipped data lives.</summary>
        public static string Source
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(Bin);
                while (!Directory.Exists(Path.Combine(dir.FullName, "VELTETOR"))) dir = dir.Parent;
                return Path.Combine(dir.FullName, "VELTETOR");
            }
        }

        /// <summary>Restores the shipped data and loads the add-in (once), with a new empty drawing active.</summary>
        public static Document Start()
        {
            ResetData();
            if (!loaded)
            {
                Host.NetLoad(Path.Combine(Bin, "VELTETOR.dll"));
                loaded = true;
            }
            return NewDrawing();
        }

        public static Document NewDrawing()
        {
            while (AcApp.DocumentManager.MdiActiveDocument != null) AcApp.DocumentManager.MdiActiveDocument.CloseAndDiscard();
            return AcApp.DocumentManager.Add("");
        }

        public static void ResetData()
        {
            foreach (string folder in new[] { "ModFile", "signfile" })
            {
                string target = Path.Combine(Root, folder);
                if (Directory.Exists(target)) Directory.Delete(target, true);
                CopyFolder(Path.Combine(Source, folder), target);
            }
            File.Copy(Path.Combine(Source, "Config.xml"), Path.Combine(Bin, "Config.xml"), true);
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>The control of that name on the form or control, at any depth.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>A new empty folder for a test's files.</summary>
        public static string TempFolder(string name)
        {
            string dir = Path.Combine(Root, "tmp", name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Answers the windows the code under test opens while it runs: every message box is recorded
    /// and closed with Answer; other forms are handed to the handler (once each) to drive them.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Func<Form, bool> handler;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;

        /// <summary>handler returns true once it is done with a form; it is called again until then.</summary>
        public Dialogs(Func<Form, bool> handler = null)
        {
            this.handler = handler;
            timer.Tick += delegate { Poll(); };
            timer.Start();
        }

        private void Poll()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    if (!seen.Add(form)) continue;
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (handler != null && !seen.Contains(form) && form.Visible && handler(form))
                {
                    seen.Add(form);
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
