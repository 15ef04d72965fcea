/*
 * Checks ProcessManager against a real process it can safely end: a copy of /bin/sleep is started
 * under a random name, found by that name, killed and confirmed gone. The test depends on a Unix
 * system with /bin/sleep and chmod.
 */
using System;
using System.Diagnostics;
using System.IO;
using UpgradeCollector.Function;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void KillProcessByName_EndsTheProcessFoundByName()
        {
            using (TempDir dir = new TempDir())
            {
                // A copy of sleep under a name of its own, so no other process shares it.
                string name = "ucwait" + new Random().Next(100000, 999999);
                string exe = Path.Combine(dir.Path, name);
                File.Copy("/bin/sleep", exe);
                Process.Start("chmod", "+x " + exe).WaitForExit();
                using (Process process = Process.Start(exe, "60"))
                {
                    // The new process may not be listed at once, so the loop polls up to 100 times
                    // at 20 ms each, about two seconds, before asserting.
                    for (int i = 0; i < 100 && !ProcessManager.ProcessIsActive(name); i++)
                    {
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Single(ProcessManager.GetProcess(name));
                    Assert.True(ProcessManager.ProcessIsActive(name));
                    Assert.True(ProcessManager.KillProcessByName(name));
                    // Waiting for the exit makes sure the kill has taken effect before
                    // ProcessIsActive is checked again.
                    Assert.True(process.WaitForExit(5000));
                    Assert.False(ProcessManager.ProcessIsActive(name));
                }
            }
        }
    }
}
