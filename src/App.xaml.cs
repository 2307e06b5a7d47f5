using System.Windows;

namespace IxreTra
{
    /// <summary>
    /// The application: its StartupUri opens WindowContainer, and its resources hold the map pins.
    /// </summary>
    public partial class App : Application
    {
    }
}
