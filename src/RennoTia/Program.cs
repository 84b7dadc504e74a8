using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;

namespace RennoTia
{
    static class Program
    {
        /// <summary>
        /// Entry Point
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException +=
                new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            //If Being Run from a TelleNix Control Panel the Program will start COPY ITSELF into the Program
            //Files Folder and perform all updates using the copy. This is done so that the running
            //executable itself can be replaced by an update.
            if(ReferenceStrings.EXE_NAME != "TelleNix Updater1.exe")
            {
                Console.Write(FindAndKillProcess("TelleNix Updater1").ToString());
                File.Delete(Path.Combine(ReferenceStrings.EXE_FOLDER, "TelleNix Updater1.exe"));
                File.Copy(Application.ExecutablePath, Path.Combine(ReferenceStrings.EXE_FOLDER, "TelleNix Updater1.exe"));
                Process.Start(Path.Combine(ReferenceStrings.EXE_FOLDER, "TelleNix Updater1.exe"), String.Join(" ", args));
                Environment.Exit(0);
            }

            //Wont Run without the Git Repository to pull from
            if (!Directory.Exists(ReferenceStrings.GIT_DIR))
            {
                MessageBox.Show("Version Control System Not Found! Please Contact Support");
                Environment.Exit(-1);
            }

            //Load The UI
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UserInterface.GUI UI = new UserInterface.GUI();

            //Set up the event for when the net connectivity changes
            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(UI.NetChanged);

            //Run it
            Application.Run(UI);
        }


        /// <summary>
        /// Kill all processes whose name starts with the given name and return true if one is terminated
        /// </summary>
        /// <param name="name">Process Name</param>
        /// <returns>If they are found and killed</returns>
        private static bool FindAndKillProcess(string name)
        {
            bool result = false;
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.StartsWith(name))
                {
                    clsProcess.Kill();
                    clsProcess.WaitForExit();
                    result = true;
                }
            }
            return result;
        }


        /// <summary>
        /// Event fired when a unhandled exception is thrown
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception ex = (Exception)e.ExceptionObject;
                MessageBox.Show(
                    "An error has occured and the program is unable to continue execution, sorry for any inconvenience caused.", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                TextWriter errorWriter = new StreamWriter("errorlog.txt");
                errorWriter.Write(ex.Message + " : ");
                errorWriter.WriteLine(ex.Source);
                errorWriter.WriteLine("\n");
                errorWriter.WriteLine(ex.StackTrace);
                errorWriter.WriteLine(" \n" + ex.ToString());
                errorWriter.Close();
            }
            finally
            {
                Environment.Exit(-1);
            }
        }
        
        /// <summary>
        /// Event fired when a unhandled exception with an attached thread is thrown
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                MessageBox.Show(
                    "An error has occured and the program is unable to continue execution, sorry for any inconvenience caused.", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                TextWriter errorWriter = new StreamWriter("errorlog.txt");
                errorWriter.WriteLine(e.Exception.Message);
                errorWriter.Write(e.Exception.TargetSite);
                errorWriter.WriteLine("");
                errorWriter.WriteLine(e.Exception.StackTrace);
                errorWriter.WriteLine(" \n" + e.Exception.ToString());
                errorWriter.Close();
            }
            finally
            {
                Environment.Exit(-1);
            }

        }
    }
}
