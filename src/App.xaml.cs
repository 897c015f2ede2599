/*
 * Runs at application start: unless extra command-line arguments were given, it reads
 * StartOnClick.txt from the executable's folder, starts the program the file names, and shuts this
 * application down.
 */
using System;
using System.IO;
using System.Windows;

namespace Seven_Jump
{
    public partial class App : Application
    {
        /// <summary>
        /// The first element is this program's own path, so a length above one means the user
        /// passed at least one extra argument.
        /// </summary>
        string[] args = Environment.GetCommandLineArgs();



        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (args.Length > 1)
                return;
            
            string fp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            if (File.Exists(fp + "\\StartOnClick.txt"))
            {
                StreamReader sr = new StreamReader(fp + "\\StartOnClick.txt");
                string line = sr.ReadToEnd().Trim();
                sr.Dispose();

                // Shutdown runs only if Process.Start did not throw; on failure a message appears
                // and the application stays open.
                try
                    {System.Diagnostics.Process.Start(line);
                    Application.Current.Shutdown();
                    }
                catch
                    {MessageBox.Show("Check StartOnClick.txt, something wrong with the content, application could not been started.");
                }

            }
        }

    }
}
