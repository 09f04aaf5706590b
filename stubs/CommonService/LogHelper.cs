// Stand-in for the maker's shared library CommonService (LogHelper), which can't be had here.
using System;

namespace CommonService
{
    public class LogHelper
    {
        /// <summary>Writes a timestamped line to standard error.</summary>
        public static void Info(string message, string source)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " INFO " + source + " " + message);
        }
    }
}
