using System;
using System.IO;
using CleanFiles.Config;
using Newtonsoft.Json;

namespace CleanFiles
{
    /// <summary>
    /// Cleans the folder it is started in: deletes every file that the allow list in
    /// Configuration.json does not name, in the root and in each folder that the list names.
    /// </summary>
    public class Program
    {
        static void Main()
        {
            Costura.AssemblyLoader.Attach();
            Run();
        }

        /// <summary>
        /// Kept apart from Main, so that no Json.NET type is needed before the loader is attached.
        /// </summary>
        static void Run()
        {
            if (!File.Exists("Configuration.json"))
            {
                File.WriteAllText("Configuration.json", DefaultSettings.GetDefaultSettings());
            }

            var config = JsonConvert.DeserializeObject<JSONConfig>(File.ReadAllText("Configuration.json"));

            Console.WriteLine("Clean the client or the server? (client/server)");
            var answer = Console.ReadLine();

            Data data;
            if (String.Equals(answer, "client", StringComparison.OrdinalIgnoreCase))
            {
                data = config.ClientSettings;
            }
            else if (String.Equals(answer, "server", StringComparison.OrdinalIgnoreCase))
            {
                data = config.ServerSettings;
            }
            else
            {
                Console.WriteLine("Only client or server is known; nothing was deleted.");
                return;
            }

            var root = Directory.GetCurrentDirectory();
            var deleted = Clean(root, root, data);
            Console.WriteLine(deleted + " files deleted.");
        }

        /// <summary>
        /// Deletes the files in folder that data does not name, then cleans each subfolder that
        /// data.Folders names with that entry's data. Names compare ignoring case, as on Windows.
        /// </summary>
        static int Clean(string root, string folder, Data data)
        {
            var deleted = 0;

            foreach (var file in Directory.GetFiles(folder))
            {
                var name = Path.GetFileName(file);
                if (!data.Files.Exists(allowed => String.Equals(allowed, name, StringComparison.OrdinalIgnoreCase)))
                {
                    File.Delete(file);
                    Console.WriteLine(file.Substring(root.Length + 1));
                    deleted++;
                }
            }

            foreach (var subfolder in Directory.GetDirectories(folder))
            {
                var name = Path.GetFileName(subfolder);
                var entry = data.Folders.Find(listed => String.Equals(listed.FolderName, name, StringComparison.OrdinalIgnoreCase));
                if (entry != null)
                {
                    deleted += Clean(root, subfolder, entry.data);
                }
            }

            return deleted;
        }
    }
}
