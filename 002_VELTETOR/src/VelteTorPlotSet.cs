using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 拆分打印设置
    /// </summary>
    public partial class VelteTorPlotSet : Form
    {
    }
}
