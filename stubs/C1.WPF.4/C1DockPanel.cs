// Stand-in for the ComponentOne dock panel: a plain WPF DockPanel.
using System.Windows.Controls;

namespace C1.WPF
{
    /// <summary>
    /// Dock panel; children are laid out by the DockPanel it derives from.
    /// </summary>
    public class C1DockPanel : DockPanel
    {
    }
}
