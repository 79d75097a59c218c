using System.Windows.Forms;

namespace commComponents.Calculator
{
    /// <summary>The dialog that edits a calculator expression (commonDefs keeps the open one).</summary>
    public partial class ExpressionEditor : Form
    {
    }
}
