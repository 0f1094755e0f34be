/*
 * Shows progress for work done on the UI thread. Each setter updates the bar or label, then calls
 * Refresh and Application.DoEvents so the window repaints and the stop button can be clicked
 * between steps. Stop only sets Operation.State to false.
 */
using System;
using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 处理进度
    /// </summary>
    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();
        }

        //批量处理时显示文件总数
        public bool IsShowTask
        {
            get { return lblTask.Visible; }
            set { lblTask.Visible = value; }
        }

        //预览时不置顶，以免遮住预览窗口
        public bool IsPreView
        {
            // IsPreView is simply the inverse of TopMost.
            get { return !TopMost; }
            set { TopMost = !value; }
        }

        public string FileCount
        {
            set { lblTask.Text = "文件总数：" + value; }
        }

        public int ProgressValue
        {
            get { return pbProgress.Value; }
            // DoEvents processes pending messages, including a click on the stop button, before
            // the caller's loop continues.
            set { pbProgress.Value = value; Refresh(); Application.DoEvents(); }
        }

        public string ProgressText
        {
            get { return pbProgress.LabelText; }
            set { pbProgress.LabelText = value; Refresh(); Application.DoEvents(); }
        }

        /// <summary>
        /// The stop takes effect only where the processing code reads Operation.State.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            //停止处理其余文件
            Operation.State = false;
        }
    }
}
