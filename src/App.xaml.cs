using System.Windows;

namespace WpfApp3
{
    public partial class App : Application
    {
    }
}
