/*
 * WPF application class whose startup handler has an empty body.
 */
using System.Windows;

namespace MRC
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {

        }
    }

}
