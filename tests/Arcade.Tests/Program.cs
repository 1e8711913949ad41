/*
 * Runs this assembly's xUnit tests in this process, one after another. It prints a PASS or FAIL
 * line for each test and a total, and returns 0 only if at least one test passed and none failed.
 */
using System;
using System.Reflection;
using System.Threading;
using Xunit.Runners;

namespace Arcade.Tests
{
    /// <summary>
    /// Runs this assembly's tests one at a time and ends with "N passed, N failed".
    /// </summary>
    static class Program
    {
        static int Main()
        {
            // Relative paths then resolve against the test exe's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            int passed = 0, failed = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(Assembly.GetExecutingAssembly().Location))
            {
                runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
                };
                runner.OnExecutionComplete = info => done.Set();
                // Tests are run one at a time because they share files on disk and the fakeemu
                // process name.
                runner.Start(parallel: false, maxParallelThreads: -1);
                done.WaitOne();
                // The completion callback can fire before the runner reports Idle, so disposing
                // waits for that status.
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(50);
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            // A run where no test passed also returns 1.
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
