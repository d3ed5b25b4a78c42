/*
 * Companion window that makes the main window visible and centres both side by side on the primary
 * screen's working area, with this window on the left. Closing it or clicking its button ends the
 * whole process.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MRC
{
    /// <summary>
    /// Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        MainWindow MainInstance;
        public Window1(MainWindow MainInstance)
        {
            InitializeComponent();
            this.MainInstance = MainInstance;
            MainInstance.Visibility = Visibility.Visible;
            int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            int screenWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;

            this.Top = screenHeight / 2d - (this.Height) / 2;
            // With working width 1200, this width 300 and main width 500, this window's left is
            // 600 - 400 = 200, and with border 0 the main window's left is 500.
            this.Left = screenWidth / 2d - (this.Width + MainInstance.Width) / 2;

            MainInstance.Top = screenHeight / 2d - (MainInstance.Height) / 2;
            MainInstance.Left = screenWidth / 2d - (this.Width + MainInstance.Width + this.BorderThickness.Right) / 2 + this.Width;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Environment.Exit ends the process, not just this window.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
