// STAND-IN for the Rhino program: starts the host window (see HostForm.cs and README).
using System;
using System.Windows.Forms;

namespace RhinoHost
{
    static class Program
    {
        /// <summary>args[0]: the plug-in assembly; paraCraft2.dll beside the exe when absent.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new HostForm(args));
        }
    }
}
