/*
 * Shows a splash image, blocks the calling thread for 1.5 seconds, then closes the image over 20
 * milliseconds.
 */
using System;
using System.Windows;
using System.Threading;

namespace EasyBrowser.Classes
{
    public class Initialize : MainWindow
    {
        public void InitializeAll()
        {

            SplashScreen splashScreen = new SplashScreen("Splash_Icons/SplashScreen.png");
            splashScreen.Show(true);
            Thread.Sleep(1500);
            splashScreen.Close(TimeSpan.FromMilliseconds(20));
        }
    }
}
