using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        /// <summary>Opens the main menu; the first argument, if any, is the browser's start page.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) App.StartPage = args[0];
            Application.EnableVisualStyles();
            Application.Run(new FrmMenu());
        }
    }
}
