using System.Diagnostics;
using Xunit;

namespace Fenvato.PrintManager.Tests
{
    internal static class ChildProcess
    {
        /// <summary>
        /// Runs a program to its end (at most 30 s), with one environment variable set when given,
        /// and returns what it printed.
        /// </summary>
        internal static string Run(string program, string arguments, out int exitCode, string variable = null, string value = null)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            if (variable != null)
            {
                info.EnvironmentVariables[variable] = value;
            }
            using (var process = Process.Start(info))
            {
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(30000));
                exitCode = process.ExitCode;
                return output;
            }
        }
    }
}
