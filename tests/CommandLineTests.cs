/*
 * Runs Program.Main in-process with console output captured, or the built program as a separate
 * process, and checks help, launching for the current state, mode handling, bad arguments and the
 * update file. Run's static constructor points XDG_DATA_HOME at a fresh temporary folder before
 * Prefs is used. Parallel test runs are turned off, so this variable, Console.Out and the static
 * Prefs state are not changed by two tests at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetLaunch.Tests
{
    /// <summary>
    /// Runs the program as a user does, through Program.Main, with settings in a temporary folder.
    /// </summary>
    public static class Run
    {
        /// <summary>
        /// A new GUID in the folder name keeps each test run apart from earlier ones.
        /// </summary>
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "netlaunch-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The settings folder under the data home, which the test classes create before they call
        /// Prefs.
        /// </summary>
        public static readonly string Settings = Path.Combine(Temp, "data", "Briteto", "NetLaunch");

        static Run()
        {
            // Prefs reads its folder from here, so this is set before any use of Prefs.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Temp, "data"));
            Directory.CreateDirectory(Temp);
        }

        public static string Main(params string[] args)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // Main is static and not public, so it is found by reflection; Invoke wraps
                // whatever Main throws.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the real type, such as
                // NotSupportedException.
                throw e.InnerException;
            }
            finally
            {
                // Restored in finally, so a throwing Main does not leave later output captured.
                Console.SetOut(console);
            }
            return output.ToString();
        }

        public static string NewPath(string name)
        {
            // The GUID prefix lets one test reuse a name, so upA and downA both end in "a" but are
            // different files.
            return Path.Combine(Temp, Guid.NewGuid().ToString("N") + name);
        }

        public static bool WaitFor(string file)
        {
            // Polls up to 100 times at 50 ms, about 5 seconds, because a launched process writes
            // its file on its own schedule.
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(50);
            return File.Exists(file);
        }
    }

    public class CommandLineTests
    {
        [Fact]
        public void HelpPrintsUsageAndCreatesNoSettingsFolder()
        {
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // A folder that does not exist yet, so the check below shows help created nothing; the
            // old value is put back in finally for the other tests.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Run.NewPath("help"));
            try
            {
                foreach (string help in new[] { "-?", "/?", "-help" })
                    Assert.Contains(" -u <application>", Run.Main(help));
                Assert.False(Directory.Exists(Environment.GetEnvironmentVariable("XDG_DATA_HOME")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            }
        }

        [Fact]
        public void OnlyTheSwitchMatchingTheStateLaunchesWithBracketedArguments()
        {
            string upA = Run.NewPath("a"), upB = Run.NewPath("b.txt"), downA = Run.NewPath("a"), downB = Run.NewPath("b.txt");
            // Each pair in brackets reaches touch as two arguments, creating A and B; only the
            // switch matching the current state should launch.
            Run.Main("-u", "/usr/bin/touch", "[" + upA, upB + "]", "-d", "/usr/bin/touch", "[" + downA, downB + "]");
            bool up = Testing.CheckInterfaces();
            Assert.True(Run.WaitFor(up ? upB : downB));
            Assert.True(File.Exists(up ? upA : downA));
            // Gives the other switch time to have run, had it been launched, before its files are
            // checked.
            Thread.Sleep(500);
            Assert.False(File.Exists(up ? downA : upA) || File.Exists(up ? downB : upB));
        }

        [Fact]
        public void OnlyModeZeroIsSupported()
        {
            try
            {
                Assert.Throws<NotSupportedException>(() => Run.Main("-mode", "1", "-u", "/usr/bin/touch"));
                // A defaultMode in Settings.xml sets the mode at start.
                Prefs.SetInt("defaultMode", 1);
                // No -mode is given here, so the throw must come from the stored defaultMode.
                Assert.Throws<NotSupportedException>(() => Run.Main("-d", "/usr/bin/touch"));
            }
            finally
            {
                Prefs.SetInt("defaultMode", 0);
                // Both the stored setting and the static mode are reset, so later tests run in
                // mode 0.
                Testing.mode = 0;
            }
        }

        [Fact]
        public void UnknownArgumentIsReportedAndTheRestStillProcessed()
        {
            // Each unknown argument gets its own line, and the second is still read after the
            // first.
            Assert.Equal("'x' not a valid argument." + Environment.NewLine + "'y' not a valid argument." + Environment.NewLine, Run.Main("x", "y"));
        }

        [Fact]
        public void UpdateWritesTheProgramVersion()
        {
            // Application.ProductVersion is the entry program's, so NetLaunch.exe runs on its own here.
            string folder = Run.NewPath("update");
            Directory.CreateDirectory(folder);
            // Run under mono as its own process in a new folder, which is also the working
            // directory where the update file is expected.
            var start = new ProcessStartInfo("mono", "\"" + typeof(Program).Assembly.Location + "\" --update") { WorkingDirectory = folder, UseShellExecute = false };
            Process.Start(start).WaitForExit();
            string update = File.ReadAllText(Path.Combine(folder, "Netlaunch.dcupdate"));
            Assert.Contains("<Version>1.0.0</Version>", update);
            Assert.DoesNotContain("http://", update);
        }
    }
}
