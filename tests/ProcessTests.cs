/*
 * Starts and kills real processes through the process library, copying system programs into the
 * temp folder under unique names so the checks can find them. Each test waits on a visible effect,
 * a new file or the process ending, rather than on a fixed delay.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Framework.Library.Enum;
using Framework.Library.Struct;
using Framework.Utility.CommonFunctions;
using Xunit;

namespace Framework.Utility.CommonFunctions.Tests
{
    public class ProcessTests
    {
        /// <summary>
        /// Polls up to 100 times at 100 ms, about ten seconds, then checks once more so a late
        /// success still counts.
        /// </summary>
        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Thread.Sleep(100);
            }
            return done();
        }

        [Theory]
        [InlineData(ProcessRunType.System, "/usr/bin/touch")]
        [InlineData(ProcessRunType.User, "/usr/bin/touch")]
        [InlineData(ProcessRunType.System, "eattouch")]
        public void ExecuteProcessStartsTheProgram(ProcessRunType runType, string program)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // A bare name is started from the working directory
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            // The copy has a name no PATH lookup finds, so the third case shows that the working
            // directory is used.
            File.Copy("/usr/bin/touch", Path.Combine(directory, "eattouch"));
            Utility_Process_Lib.ExecuteProcess(runType, new ProcessParam
            {
                FileName = program,
                Arguments = file,
                WorkingDirectory = directory,
                Verbs = new[] { "open" },
            });
            Assert.True(WaitFor(() => File.Exists(file)));
            File.Delete(file);
            Directory.Delete(directory, true);
        }

        [Fact]
        public void KillProcessEndsTheProcessByName()
        {
            // Eight hex characters of a GUID make the name unique, so GetProcessesByName matches
            // only this process.
            string name = "eat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program);
            try
            {
                Process process = Process.Start(program, "60");
                Assert.True(WaitFor(() => Process.GetProcessesByName(name).Length == 1));
                Utility_Process_Lib.KillProcess(name);
                // Waits up to ten seconds for the kill to take effect.
                Assert.True(process.WaitForExit(10000));
            }
            finally
            {
                File.Delete(program);
            }
        }
    }
}
