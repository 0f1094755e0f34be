/*
 * Collects split-and-plot options in a dialog and hands them over through static fields of
 * Operation. On load it sets the frame definition file path and fills the frame-class list. Start
 * checks the save path, writes every option, sets IsStart and closes with OK, while Cancel closes
 * without touching the Operation fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HTARX;

namespace VELTETOR
{
    /// <summary>
    /// 拆分打印设置
    /// </summary>
    public partial class VelteTorPlotSet : Form
    {
        public VelteTorPlotSet()
        {
            InitializeComponent();
        }

        private void VelteTorPlotSet_Load(object sender, EventArgs e)
        {
            string basepath = Tools.GetAppPath();
            // Goes one folder up from the application path, so for C:\App\bin it gives
            // C:\App\ModFile\frame.xml.
            FrameDef.FrameDefDocPath = basepath.Substring(0, basepath.LastIndexOf("\\")) + "\\ModFile\\frame.xml";
            //图框类别为版本名中“[”之前的部分
            foreach (string s in FrameDef.FrameVers.Select(v => v.Split('[')[0]).Distinct()) cmbClass.Items.Add(s);
            // Versions such as A[1] and A[2] collapse to one class A through the split and
            // Distinct above. With no versions nothing is selected, and cmbClass.Text is empty
            // when Start is pressed.
            if (cmbClass.Items.Count > 0) cmbClass.SelectedIndex = 0;
            // Prefills the save path from the previous run, which btnStart_Click stores back.
            txtPath.Text = Operation._splitsavePath;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "图纸文件(*.dwg)|*.dwg", Multiselect = true })
            {
                // New files are appended after those already listed, and duplicates are not
                // filtered out.
                if (dlg.ShowDialog() == DialogResult.OK) lstFiles.Items.AddRange(dlg.FileNames);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lstFiles.Items.Clear();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() == DialogResult.OK) txtPath.Text = dlg.SelectedPath;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // A path is needed for the select-path and level modes, and only its emptiness is
            // checked, not whether the folder exists.
            if (!rbOrig.Checked && txtPath.Text == "")
            {
                MessageBox.Show("请选择保存路径！");
                return;
            }
            Operation.Split = chkSplit.Checked ? new DwgSplit() : null;
            Operation.XPlot = chkPlot.Checked ? new XPlotSets { IsPreView = chkPreView.Checked } : null;
            Operation.IsLayout = rbCurrent.Checked;
            // The file list is passed only in batch mode; otherwise FilePaths is null and IsLayout
            // is true, since rbCurrent and rbFiles are the only two choices in their box.
            Operation.FilePaths = rbFiles.Checked ? lstFiles.Items.Cast<string>().ToList() : null;
            // When neither of the first two is checked, rbLevel, the third button in that box, is
            // the one selected.
            Operation.fileSaveType = rbOrig.Checked ? Operation.DwgPlotSaveType.OrigFile :
                rbSelect.Checked ? Operation.DwgPlotSaveType.SelectPath : Operation.DwgPlotSaveType.LevelFile;
            Operation._splitsavePath = txtPath.Text;
            Operation.frameClass = cmbClass.Text;
            Operation.IsTqInfo = chkTqInfo.Checked;
            // IsStart is set only after every other field, and setting DialogResult then closes
            // the modal dialog.
            Operation.IsStart = true;
            DialogResult = DialogResult.OK;
        }
    }
}
