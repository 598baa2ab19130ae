using System.Dynamic;
using System.Windows;
using ReproduceInfragisticsIssue;

namespace ReproduceInfragisticsIssue
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
