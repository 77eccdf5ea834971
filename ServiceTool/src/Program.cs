/*
 * Starts the Windows Forms application with ServiceToolForm as its main window after hooking two
 * global exception handlers. Exceptions on the UI thread go to ApplicationThreadException, and any
 * others go to CurrentDomainUnhandledException; both log through ExceptionLogger and show a
 * message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ServiceTool.Core;

namespace ServiceTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The handlers are attached before Application.Run so that they already cover the main
            // form.
            Application.ThreadException += ApplicationThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ServiceToolForm());
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // If the thrown object is not an Exception, the cast yields null, and null is what
            // gets logged.
            ExceptionLogger.ReportException(e.ExceptionObject as Exception);
            MessageBox.Show("Unhandled Exception");
        }

        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ExceptionLogger.ReportException(e.Exception);
            MessageBox.Show(e.Exception.Message);
        }
    }
}
