using System.Windows;

namespace MainApp
{
    public partial class App : Application
    {
    }
}
