using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 处理进度
    /// </summary>
    public partial class ProgressForm : Form
    {
        public bool IsShowTask;
        public bool IsPreView;
        public string FileCount;
        public int ProgressValue;
        public string ProgressText;
    }
}
