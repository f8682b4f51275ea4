/*
 * Defines the WPF Application subclass, whose constructor adds no startup work.
 */
using System.Windows;

namespace EasyBrowser
{
    /// <summary>
    /// App
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
