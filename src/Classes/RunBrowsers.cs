/*
 * Starts browser programs by executable name, passing the text of the Uri field as the
 * command-line argument. The "all" box takes priority: it attempts all five browsers, each in its
 * own try so a missing one shows a message and the rest still launch. Otherwise it either reports
 * that nothing is selected or starts each checked browser in turn.
 */
using System;
using System.Windows;
using System.Diagnostics;

namespace EasyBrowser.Classes
{
    public class RunBrowsers : MainWindow
    {
        public void RunAll()
        {
            // IsChecked is a nullable bool, so comparing with true treats an indeterminate (null)
            // box as unchecked.
            if (CheckBoxAll.IsChecked == true)
            {
                // Any exception from Process.Start, such as the executable not being found, is
                // reported as the browser not being installed.
                try
                {
                    Process.Start("Firefox.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Mozilla Firefox is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("Opera.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Opera Internet Browser is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("Chrome.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Google Chrome is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("Safari.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Apple Safari is not installed. Please uncheck this browser.");
                }
                try
                {
                    Process.Start("IExplore.exe", Uri.Text);
                }
                catch (Exception)
                {
                    MessageBox.Show("Internet Explorer is not installed. Please uncheck this browser.");
                }
            }
            else if (CheckBoxInternetExplorer.IsChecked == false && CheckBoxOpera.IsChecked == false && CheckBoxSafari.IsChecked == false && CheckBoxChrome.IsChecked == false && CheckBoxFirefox.IsChecked == false)
            {
                // Reached only when every box is explicitly false; if any box is null, control
                // falls to the else branch, where nothing starts.
                MessageBox.Show("Ingen browserer er valgt!");
            }
            else
            {
                // Unlike the "all" branch, these starts are not wrapped in try, so a failing
                // launch throws out of RunAll and skips the browsers after it.
                if (CheckBoxInternetExplorer.IsChecked == true)
                {
                    Process.Start("IExplore.exe", Uri.Text);
                }
                if (CheckBoxOpera.IsChecked == true)
                {
                    Process.Start("Opera.exe", Uri.Text);
                }
                if (CheckBoxSafari.IsChecked == true)
                {
                    Process.Start("Safari.exe", Uri.Text);
                }
                if (CheckBoxChrome.IsChecked == true)
                {
                    Process.Start("Chrome.exe", Uri.Text);
                }
                if (CheckBoxFirefox.IsChecked == true)
                {
                    Process.Start("Firefox.exe", Uri.Text);
                }
            }
        }

    }
}
