/*
 * Main window with three actions: open the jumplist setup window, close the application, or run
 * TakeScreenShot.exe from the executable's folder while this window is briefly hidden.
 */
using System.IO;
using System.Threading;
using System.Windows;


namespace Seven_Jump
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            
        }

        private void btnScreenShot_Click(object sender, RoutedEventArgs e)
        {
            TakeScreenShot();
        }

        /// <summary>
        /// Each click opens another independent setup window with its own empty lists; the main
        /// window stays usable.
        /// </summary>
        private void btnSetup_Click(object sender, RoutedEventArgs e)
        {
            JumplistSetup win = new JumplistSetup();
            win.Show();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }




        /// <summary>
        /// Hides the window, starts the helper, blocks the UI thread for 600 ms, then shows the
        /// window again. Disposing the Process object releases only its handle; the started program
        /// keeps running. Process.Start may return null, which the ?. skips.
        /// </summary>
        private void TakeScreenShot()
        {
            string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\TakeScreenShot.exe";

            if (File.Exists(fp))
            {
                Hide();
                System.Diagnostics.Process.Start(fp)?.Dispose();
                Thread.Sleep(600);
                Show();
            }
            else 
                {MessageBox.Show("TakeScreenShot.exe was not found!");}
        }
    }
}
