/*
 * Checks a file that sits beside the running assembly against a list of accepted SHA-256 hashes.
 * DoExecute takes a file name from its first argument and builds the full path from the assembly's
 * own folder. It passes that path to ValidateChecksum, which hashes the file and compares the hash
 * with each key using a private byte-by-byte comparison. The answer has three states: true on a
 * match, false on none, and null when there is no file to hash.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using RENLAVO.SysDev.Architecture;
using HMIManager;
using ArchitectureLayer.Architecture.Attributes;
using System.IO;

namespace ATH2xxDriveV1DeviceServices
{
    public class ATH2xxHelpFileServices : HelpFileService
    {
        private const string serviceId = "HelpFileService";
        public ATH2xxHelpFileServices(IDeviceBrick serviceOwner): base(serviceOwner){}
        
        protected override object[] DoExecute(params object[] arguments)
        {
            // Stays null when the first argument is null, so the caller gets { null } rather than
            // false.
            bool? bValid = null;

            if ((arguments[0] != null))
            {
                string filename = arguments[0] as string;

                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                // CodeBase is a file URI with escaped characters, so unescaping turns, for
                // example, %20 back into a space before the folder is taken.
                string executionPath = Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
                
                // The name is joined with a backslash, so it is resolved relative to the assembly
                // folder. A non-string argument gives a path to the folder itself, which
                // File.Exists rejects, so the result is null.
                bValid = ValidateChecksum(executionPath + "\\" + filename, ATH2xxInterpreter.ChecksumManager.PossibleCHMHashKeys);
            }
            return new object[] { bValid};


        }

        /// <summary>
        /// Returns true if the file's hash equals any key. It returns false if none match,
        /// including when dKeys is empty, and null when the path is empty or the file does not
        /// exist.
        /// </summary>
        public static bool? ValidateChecksum(string dllPath, IEnumerable<byte[]> dKeys)
        {
            bool? bRetVal = false;
            

            if (!string.IsNullOrEmpty(dllPath) && File.Exists(dllPath))
            {
                using (var sha256 = SHA256.Create())
                using (var fileStream = File.OpenRead(dllPath))
                {
                    var hash = sha256.ComputeHash(fileStream);

                    // Stops at the first matching key; the order of the keys does not change the
                    // result.
                    foreach (byte[] checkKey in dKeys)
                    {
                        if (SequenceEqual(checkKey, hash, null))
                        {
                            bRetVal = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                bRetVal = null;
            }
            return bRetVal;
        }

        /// <summary>
        /// A null comparer falls back to the default byte comparer, and either sequence being null
        /// gives false. Lengths must match too: {1,2} against {1,2,3} passes the loop, but the
        /// extra MoveNext on the second sequence succeeds, so the result is false.
        /// </summary>
        private static bool SequenceEqual(IEnumerable<byte> first, IEnumerable<byte> second, IEqualityComparer<byte> comparer)
        {
            if (comparer == null)
            {
                comparer = System.Collections.Generic.EqualityComparer<byte>.Default;
            }
            if ((first != null) && (second != null))
            {
                using (IEnumerator<byte> enumerator = first.GetEnumerator())
                using (IEnumerator<byte> enumerator2 = second.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        if (!enumerator2.MoveNext() || !comparer.Equals(enumerator.Current, enumerator2.Current))
                        {
                            return false;
                        }
                    }
                    if (enumerator2.MoveNext())
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
 }
