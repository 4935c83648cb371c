/*
 * Adds the extension ID typed into the window to both the Chrome and Edge extension-install
 * allow-list policy keys under HKEY_LOCAL_MACHINE, then tells the user to restart the browser; a
 * second button opens a web page through explorer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace CrxIdWhite
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var crxId = CrxId.Text;
            {
                var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Policies\Google\Chrome\ExtensionInstallWhitelist", true);
                if(key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Policies\Google\Chrome\ExtensionInstallWhitelist", true);
                }
                var names = key.GetValueNames();
                // The new value name is the last existing name parsed as an integer plus one, so
                // names "1","2" give "3" and an empty key gives "1"; a non-numeric last name makes
                // Convert.ToInt32 throw.
                key.SetValue(Convert.ToString(Convert.ToInt32(names.Length == 0 ? "0" : names[names.Length - 1]) + 1), crxId);
            }
            {
                // Repeats the Chrome steps against the Edge policy key.
                var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Policies\Microsoft\Edge\ExtensionInstallAllowlist", true);
                if(key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Policies\Microsoft\Edge\ExtensionInstallAllowlist", true);
                }
                var names = key.GetValueNames();
                key.SetValue(Convert.ToString(Convert.ToInt32(names.Length == 0 ? "0" : names[names.Length - 1]) + 1), crxId);
            }
            MessageBox.Show("已注册到白名单，重启浏览器生效。", "成功");
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("explorer", "https://www.blog.example/archives/171/");
        }
    }
}
