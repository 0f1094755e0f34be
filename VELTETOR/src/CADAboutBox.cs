/*
 * Shows a fixed-size about dialog whose name, version and description labels are filled from the
 * executing assembly's attributes, with the name reused in the title bar.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 关于
    /// </summary>
    public partial class CADAboutBox : Form
    {
        public CADAboutBox()
        {
            InitializeComponent();
            // The name, version and description come from the add-in's assembly attributes.
            Assembly assembly = Assembly.GetExecutingAssembly();
            LblName.Text = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            LblVersion.Text = "版本：" + assembly.GetName().Version;
            LblDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
            // The title is built from the label text set above, so it must come after the title
            // lookup.
            Text = "关于 " + LblName.Text;
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // BtnClose is also the accept and cancel button with DialogResult.Cancel, so Enter and
            // Esc close the dialog too.
            Close();
        }
    }
}
