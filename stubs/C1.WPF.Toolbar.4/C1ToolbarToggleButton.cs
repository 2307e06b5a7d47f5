// Stand-in for the ComponentOne toolbar toggle button: a plain WPF ToggleButton.
using System.Windows.Controls.Primitives;

namespace C1.WPF.Toolbar
{
    /// <summary>
    /// Toolbar toggle button; all its behaviour (Content, Click, IsChecked) is the ToggleButton's.
    /// </summary>
    public class C1ToolbarToggleButton : ToggleButton
    {
    }
}
