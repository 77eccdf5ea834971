using System;
using System.IO;

namespace ServiceTool.Core
{
    /// <summary>
    /// Appends exceptions, with the time and where they were caught, to
    /// logfiles\exceptions.log beside the frame log.
    /// </summary>
    public static class ExceptionLogger
    {
        public static void ReportException(Exception e)
        {
            ReportException(e, "");
        }

        public static void ReportException(Exception e, string where)
        {
            try
            {
                string logPath = Path.Combine(Globals.ApplicationPath, "logfiles");
                Directory.CreateDirectory(logPath);
                File.AppendAllText(Path.Combine(logPath, "exceptions.log"),
                    DateTime.Now + " " + where + ": " + (e == null ? "(no exception object)" : e.ToString()) + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
