using System.Windows.Forms;

namespace RainForms
{
    /// <summary>
    /// The tree view of the product's dialogs.
    /// </summary>
    public class RainTreeView : TreeView
    {
    }
}
