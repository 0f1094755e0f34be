// Stand-in for the CAD host's automation objects (not the real host): menus on the host's menu
// bar, regeneration and zooming of a drawing, and the editor's message area.
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        internal Editor(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            Document = document;
        }

        /// <summary>Raised for every message; the host window shows them in its message area.</summary>
        public static event Action<string> MessageWritten;

        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; private set; }

        public void WriteMessage(string message)
        {
            Console.Write(message);
            if (MessageWritten != null) MessageWritten(message);
        }
    }
}

namespace Autodesk.AutoCAD.Interop.Common
{
    public enum AcRegenType
    {
        acActiveViewport = 0,
        acAllViewports = 1
    }

    public enum AcMenuItemType
    {
        acMenuItem = 0,
        acMenuSeparator = 1
    }
}

namespace Autodesk.AutoCAD.Interop.Common.AXDBLib
{
    /// <summary>The add-in imports this namespace but calls nothing in it.</summary>
    internal static class NamespaceInUse
    {
    }
}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>The add-in imports this namespace but calls nothing in it.</summary>
    internal static class NamespaceInUse
    {
    }
}

namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        internal static readonly AcadApplication Instance = new AcadApplication();
        private readonly AcadMenuGroups menuGroups = new AcadMenuGroups();
        private readonly AcadMenuBar menuBar = new AcadMenuBar();

        /// <summary>Raised when a menu is put on the menu bar.</summary>
        public event EventHandler MenuBarChanged;

        public AcadMenuGroups MenuGroups { get { return menuGroups; } }
        public AcadMenuBar MenuBar { get { return menuBar; } }

        internal void OnMenuBarChanged()
        {
            if (MenuBarChanged != null) MenuBarChanged(this, EventArgs.Empty);
        }
    }

    public class AcadMenuGroups
    {
        private readonly List<AcadMenuGroup> groups = new List<AcadMenuGroup> { new AcadMenuGroup("ACAD") };

        public AcadMenuGroup Item(object index)
        {
            return groups[Convert.ToInt32(index)];
        }
    }

    public class AcadMenuGroup
    {
        internal AcadMenuGroup(string name)
        {
            Name = name;
            Menus = new AcadPopupMenus();
        }

        public string Name { get; private set; }
        public AcadPopupMenus Menus { get; private set; }
    }

    public class AcadPopupMenus : IEnumerable<AcadPopupMenu>
    {
        private readonly List<AcadPopupMenu> menus = new List<AcadPopupMenu>();

        public AcadPopupMenu Add(string menuName)
        {
            AcadPopupMenu menu = new AcadPopupMenu(menuName);
            menus.Add(menu);
            return menu;
        }

        public IEnumerator<AcadPopupMenu> GetEnumerator() { return menus.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The menus on the host window's menu bar, in order.</summary>
    public class AcadMenuBar : IEnumerable<AcadPopupMenu>
    {
        internal readonly List<AcadPopupMenu> Menus = new List<AcadPopupMenu>();

        public IEnumerator<AcadPopupMenu> GetEnumerator() { return Menus.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class AcadPopupMenu : IEnumerable<AcadPopupMenuItem>
    {
        private readonly List<AcadPopupMenuItem> items = new List<AcadPopupMenuItem>();

        internal AcadPopupMenu(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Inserts at index; an index past the end appends.</summary>
        public AcadPopupMenuItem AddMenuItem(object index, string label, string macro)
        {
            return Insert(index, new AcadPopupMenuItem(AcMenuItemType.acMenuItem, label, macro));
        }

        public AcadPopupMenuItem AddSeparator(object index)
        {
            return Insert(index, new AcadPopupMenuItem(AcMenuItemType.acMenuSeparator, "", ""));
        }

        private AcadPopupMenuItem Insert(object index, AcadPopupMenuItem item)
        {
            items.Insert(Math.Min(Math.Max(Convert.ToInt32(index), 0), items.Count), item);
            return item;
        }

        /// <summary>Puts the menu on the host's menu bar at index; an index past the end appends.</summary>
        public void InsertInMenuBar(object index)
        {
            List<AcadPopupMenu> bar = AcadApplication.Instance.MenuBar.Menus;
            bar.Remove(this);
            bar.Insert(Math.Min(Math.Max(Convert.ToInt32(index), 0), bar.Count), this);
            AcadApplication.Instance.OnMenuBarChanged();
        }

        public IEnumerator<AcadPopupMenuItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class AcadPopupMenuItem
    {
        internal AcadPopupMenuItem(AcMenuItemType type, string label, string macro)
        {
            Type = type;
            Label = label;
            Macro = macro;
        }

        public AcMenuItemType Type { get; private set; }
        public string Label { get; private set; }
        public string Macro { get; private set; }
    }

    public class AcadDocument
    {
        private readonly Autodesk.AutoCAD.ApplicationServices.Document document;

        internal AcadDocument(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            this.document = document;
        }

        /// <summary>The window last zoomed to, lower-left and upper-right corners {x, y, z}.</summary>
        public double[] ViewLowerLeft { get; private set; }
        public double[] ViewUpperRight { get; private set; }

        /// <summary>Redraws the drawing in the host window.</summary>
        public void Regen(AcRegenType whichViewports)
        {
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.OnChanged();
        }

        public void ZoomWindow(double[] lowerLeft, double[] upperRight)
        {
            ViewLowerLeft = lowerLeft;
            ViewUpperRight = upperRight;
        }
    }
}
