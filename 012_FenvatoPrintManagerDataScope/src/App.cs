using System.Windows;

namespace Fenvato.PrintManager.DataScope
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
