/*
 * Maps the settings JSON onto objects through Newtonsoft.Json attributes. JSONConfig holds one
 * Data per side, Data holds file names plus Folder entries, and each Folder carries its own Data,
 * which makes the structure recursive. Files holds an AllowedFiles list under a separate key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CleanFiles.Config
{
    public class JSONConfig
    {
        /// <summary>
        /// Client
        /// </summary>
        [JsonProperty("Client")]
        public Data ClientSettings = new Data();

        /// <summary>
        /// Server
        /// </summary>
        [JsonProperty("Server")]
        public Data ServerSettings = new Data();
    }

    public class Data
    {
        [JsonProperty("Files")]
        public List<string> Files = new List<string>();

        [JsonProperty("Folders")]
        public List<Folder> Folders = new List<Folder>();
    }

    public class Files
    {
        /// <summary>
        /// AllowedFiles
        /// </summary>
        [JsonProperty("AllowedFiles")]
        public List<string> AllowedFiles { get; set; } = new List<string>();
    }

    /// <summary>
    /// The data field has no initializer, so it stays null when an entry omits Data, unlike the
    /// lists in Data.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// FolderName
        /// </summary>
        [JsonProperty("FolderName")]
        public string FolderName;

        /// <summary>
        /// Data
        /// </summary>
        [JsonProperty("Data")]
        public Data data;
    }
}
