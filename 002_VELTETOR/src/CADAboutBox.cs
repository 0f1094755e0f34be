using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 关于
    /// </summary>
    public partial class CADAboutBox : Form
    {
    }
}
