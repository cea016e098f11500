/*
 * These tests check the program from outside by running it as its own process. MakeFolder builds a
 * fresh file tree. Run starts the executable with that tree as its working directory, feeds the
 * answer on standard input and returns everything it printed. Printed and FilesIn turn the output
 * and the remaining files into sorted forward-slash paths, so the same expected arrays hold on
 * Windows and under mono.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace CleanFiles.Tests
{
    /// <summary>
    /// Runs the built CleanLogs.exe as a user does: in a folder made for the test, with the answer
    /// on standard input, then checks what it printed and which files are left.
    /// </summary>
    public class CleanLogsTests
    {
        /// <summary>
        /// The tests run this copy beside the test assembly, but Run sets the working directory to
        /// the test's folder, so only that folder is cleaned.
        /// </summary>
        static readonly string BuiltExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CleanLogs.exe");

        [Fact]
        public void FirstServerRunWritesDefaultsAndDeletesUnlistedFiles()
        {
            // No Configuration.json is created here, so the program writes its defaults first. The
            // assertions below expect the default server list to keep these executables and info
            // file, and expect the program not to enter Unlisted.
            var folder = MakeFolder("Account/Account.exe", "Account/DataServerInfo_Account.txt", "Account/Account.log",
                "Zone0/Zone.exe", "Zone0/crash.dmp", "extra.txt", "Unlisted/keep.log");

            // CleanLogs.exe alone, as a user ships it: Json.NET must come from its resources.
            var exe = Path.Combine(folder, "CleanLogs.exe");
            File.Copy(BuiltExe, exe);

            var output = Run(exe, folder, "server");

            // Each path is relative to the root, and there are three of them, matching the printed
            // count.
            Assert.Equal(new[] { "Account/Account.log", "Zone0/crash.dmp", "extra.txt" }, Printed(output));
            Assert.Contains("3 files deleted.", output);
            Assert.Equal(new[] { "Account/Account.exe", "Account/DataServerInfo_Account.txt", "CleanLogs.exe",
                "Configuration.json", "Unlisted/keep.log", "Zone0/Zone.exe" }, FilesIn(folder));
        }

        [Fact]
        public void ConfigurationFileIsFollowedDownNestedFolders()
        {
            var folder = MakeFolder("game.exe", "server.exe", "data/readme.txt", "data/old.log",
                "data/maps/map.shn", "data/maps/map.bak");
            // Configuration.json has to be on the root list or it would be deleted as well.
            // GAME.exe and Data differ in case from the names on disk, which tests the
            // case-insensitive matching.
            File.WriteAllText(Path.Combine(folder, "Configuration.json"),
                @"{ ""Client"": { ""Files"": [ ""Configuration.json"", ""GAME.exe"" ], ""Folders"": [
                    { ""FolderName"": ""Data"", ""Data"": { ""Files"": [ ""readme.txt"" ], ""Folders"": [
                        { ""FolderName"": ""maps"", ""Data"": { ""Files"": [ ""map.shn"" ] } } ] } } ] } }");

            // Clean stops at maps, the deepest folder the list names, so map.bak is deleted and
            // map.shn stays.
            var output = Run(BuiltExe, folder, "Client");

            Assert.Equal(new[] { "data/maps/map.bak", "data/old.log", "server.exe" }, Printed(output));
            Assert.Equal(new[] { "Configuration.json", "data/maps/map.shn", "data/readme.txt", "game.exe" }, FilesIn(folder));
        }

        [Fact]
        public void NoAnswerDeletesNothing()
        {
            var folder = MakeFolder("extra.txt", "Zone0/crash.dmp");

            // With stdin closed and empty, ReadLine returns null, so neither answer matches. The
            // defaults are still written, because that happens before the question.
            var output = Run(BuiltExe, folder, null);

            Assert.Contains("Only client or server is known", output);
            Assert.Equal(new[] { "Configuration.json", "Zone0/crash.dmp", "extra.txt" }, FilesIn(folder));
        }

        static string MakeFolder(params string[] files)
        {
            // A random name gives each test its own folder, so no test sees another's files.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var file in files)
            {
                var path = Path.Combine(folder, file);
                // For a file in the root this creates the test folder itself.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, file);
            }
            return folder;
        }

        /// <summary>
        /// Starts exe in folder (under mono where not on Windows) and writes answer, when there is
        /// one, as its input.
        /// </summary>
        static string Run(string exe, string folder, string answer)
        {
            var onWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            // The path is quoted so that mono still gets a temp path containing spaces as one
            // argument.
            var start = new ProcessStartInfo(onWindows ? exe : "mono", onWindows ? "" : "\"" + exe + "\"")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                if (answer != null)
                {
                    process.StandardInput.WriteLine(answer);
                }
                // Closing input gives the program end-of-file, so it is not left waiting when
                // there is no answer.
                process.StandardInput.Close();
                // Output is read to the end before waiting, so a full output pipe cannot stall the
                // process.
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>
        /// The deleted paths that the program printed, between its question and its count, sorted.
        /// </summary>
        static string[] Printed(string output)
        {
            var lines = output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // Skip(1) drops the question and Take(Length - 2) drops the count line. For example, 5
            // lines give 3 paths.
            return Sorted(lines.Skip(1).Take(lines.Length - 2));
        }

        static string[] FilesIn(string folder)
        {
            return Sorted(Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(file => file.Substring(folder.Length + 1)));
        }

        static string[] Sorted(System.Collections.Generic.IEnumerable<string> paths)
        {
            // Ordinal order puts capitals first, so Configuration.json sorts before data and Zone0
            // before extra.txt.
            return paths.Select(path => path.Replace('\\', '/')).OrderBy(path => path, StringComparer.Ordinal).ToArray();
        }
    }
}
