using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 模板信息
    /// </summary>
    public partial class TemplateInfo : UserControl
    {
    }
}
