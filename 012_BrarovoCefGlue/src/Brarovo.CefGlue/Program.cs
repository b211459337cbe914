/*
 * Entry point of the subprocess executable; it returns the exit code from SubProcess.RunInternal.
 */
using System;

namespace Brarovo.CefGlue
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var subProcess = new SubProcess();
            return subProcess.RunInternal(args);
        }
    }
}
