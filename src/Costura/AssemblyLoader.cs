/*
 * Loads assemblies at run time from resources embedded in the executing assembly. Attach
 * subscribes ResolveAssembly to the AppDomain's AssemblyResolve event. For each request,
 * ResolveAssembly first checks a cache of names that already failed. It then looks for a loaded
 * assembly with the same name and culture. Failing that, it maps the lowercased name, with any
 * culture prefix, to a resource name, inflates a ".compressed" resource with Deflate, and loads
 * the bytes together with symbols when a symbols resource exists. Names that resolve to nothing
 * are cached, so repeated requests return null at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;

namespace Costura
{
    static class AssemblyLoader
    {
        /// <summary>
        /// Guards nullCache, because resolve events can fire on several threads at once; only the
        /// presence of a key is ever checked.
        /// </summary>
        static object nullCacheLock = new object();
        static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Both maps key on the lowercased short name and are filled only in the static
        /// constructor.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        static AssemblyLoader()
        {
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
            symbolNames.Add("newtonsoft.json", "costura.newtonsoft.json.pdb.compressed");
        }

        /// <summary>
        /// Maps null to an empty string, so a missing culture and the neutral culture, whose Name
        /// is empty, compare as equal.
        /// </summary>
        static string CultureToString(System.Globalization.CultureInfo culture)
        {
            if (culture == null)
                return "";

            return culture.Name;
        }

        static Assembly ReadExistingAssembly(AssemblyName name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var assemblyName = assembly.GetName();

                if (String.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    String.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                {
                    return assembly;
                }
            }

            return null;
        }

        /// <summary>
        /// Copies in 81920-byte chunks until Read returns 0, which marks the end of the source.
        /// </summary>
        static void CopyTo(Stream source, Stream destination)
        {
            var buffer = new byte[81920];

            int bytes;
            while ((bytes = source.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, bytes);
            }
        }

        /// <summary>
        /// The Deflate and resource streams are disposed once copying ends, while the returned
        /// MemoryStream belongs to the caller. Without the rewind to position 0, the caller would
        /// read from the end of the stream and get no data.
        /// </summary>
        static Stream LoadStream(string fullName)
        {
            var executingAssembly = Assembly.GetExecutingAssembly();

            if (fullName.EndsWith(".compressed"))
            {
                using (var compressedStream = executingAssembly.GetManifestResourceStream(fullName))
                {
                    using (var deflateStream = new DeflateStream(compressedStream, CompressionMode.Decompress))
                    {
                        var memStream = new MemoryStream();

                        CopyTo(deflateStream, memStream);

                        memStream.Position = 0;
                        return memStream;
                    }

                }
            }

            return executingAssembly.GetManifestResourceStream(fullName);
        }

        static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;
            if (resourceNames.TryGetValue(name, out resourceName))
            {
                return LoadStream(resourceName);
            }

            return null;
        }

        /// <summary>
        /// Sizes the buffer from stream.Length, so the stream must support Length, as the
        /// MemoryStream from LoadStream does.
        /// </summary>
        static byte[] ReadStream(Stream stream)
        {
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            return buffer;
        }

        /// <summary>
        /// Example: the request "Newtonsoft.Json, Culture=neutral" gives the key "newtonsoft.json",
        /// and the neutral culture adds no prefix, so the resource
        /// "costura.newtonsoft.json.dll.compressed" is used. A request with culture "de" becomes
        /// "de.newtonsoft.json", which is not in the map, so the method returns null.
        /// </summary>
        static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            var assemblyShortName = requestedAssemblyName.Name.ToLowerInvariant();

            if (requestedAssemblyName.CultureInfo != null && !String.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                assemblyShortName = requestedAssemblyName.CultureInfo.Name + "." + assemblyShortName;
            }

            byte[] assemblyData;
            using (var assemblyStream = LoadStream(assemblyNames, assemblyShortName))
            {
                if (assemblyStream == null)
                {
                    return null;
                }

                assemblyData = ReadStream(assemblyStream);
            }

            // Symbols are optional; without them the assembly is loaded from its bytes alone.
            using (var symbolsStream = LoadStream(symbolNames, assemblyShortName))
            {
                if (symbolsStream != null)
                {
                    var symbolData = ReadStream(symbolsStream);
                    return Assembly.Load(assemblyData, symbolData);
                }
            }

            return Assembly.Load(assemblyData);
        }

        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            // The lock covers only the cache check. Loading happens outside it, so two threads may
            // resolve the same name concurrently.
            lock (nullCacheLock)
            {
                if (nullCache.ContainsKey(e.Name))
                {
                    return null;
                }
            }

            var requestedAssemblyName = new AssemblyName(e.Name);

            // Returning an assembly that is already loaded avoids loading a second copy of the
            // same name and culture.
            var existing = ReadExistingAssembly(requestedAssemblyName);
            if (existing != null)
            {
                return existing;
            }

            var assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);

            if (assembly == null)
            {
                lock (nullCacheLock)
                {
                    nullCache[e.Name] = true;
                }

                if ((requestedAssemblyName.Flags & AssemblyNameFlags.Retargetable) != 0)
                {
                    // This is needed to load retargetable assemblies
                    assembly = Assembly.Load(requestedAssemblyName);
                }
            }

            return assembly;
        }

        /// <summary>
        /// 0 means not attached and 1 means attached, and the value is changed only through
        /// Interlocked.
        /// </summary>
        static int isAttached;

        public static void Attach()
        {
            // Exchange stores 1 and returns the previous value, so only the first call gets 0 and
            // subscribes. Later calls return early, which keeps the handler from being added
            // twice.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

			AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}
