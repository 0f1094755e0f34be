using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 模板制作助手
    /// </summary>
    public partial class CadtoolsAssiant : Form
    {
        public static bool IsLoad = false;
    }
}
