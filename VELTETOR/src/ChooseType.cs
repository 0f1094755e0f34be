/*
 * Modal dialog that asks for a template kind and exposes the choice through Type once the dialog
 * closes with OK.
 */
namespace VELTETOR
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 选择模板类型
    /// </summary>
    public partial class ChooseType : Form
    {
        /// <summary>
        /// Set at OK to 0 when the table button is checked, otherwise 1; it stays 0 if the dialog
        /// is cancelled.
        /// </summary>
        int type;

        public int Type { get { return type; } }
        public ChooseType()
        {
            InitializeComponent();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            //0表格
            if (RbTable.Checked) type = 0;
            else type = 1;
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
