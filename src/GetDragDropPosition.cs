using System.Windows;

namespace IxreTra
{
    /// <summary>
    /// Gives the mouse position relative to the element passed, as UserControlEvent's lambdas
    /// item => e.GetPosition(item) do.
    /// </summary>
    public delegate Point GetDragDropPosition(IInputElement theElement);
}
