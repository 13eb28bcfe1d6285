using System;
using System.IO;
using System.Reflection;

namespace ArchitectureLayer.Architecture.Shared
{
    /// <summary>
    /// Loading of the project's own assemblies. Only an assembly signed with the project's
    /// strong-name key (the key of this assembly) is accepted.
    /// </summary>
    public static class CsUtils
    {
        /// <summary>
        /// True when the assembly carries the same public key as this assembly.
        /// </summary>
        public static bool CheckAssemblySignature(Assembly assembly)
        {
            if (assembly == null)
            {
                return false;
            }
            byte[] projectKey = typeof(CsUtils).Assembly.GetName().GetPublicKey();
            byte[] assemblyKey = assembly.GetName().GetPublicKey();
            if (projectKey == null || projectKey.Length == 0 || assemblyKey == null || assemblyKey.Length != projectKey.Length)
            {
                return false;
            }
            for (int index = 0; index < projectKey.Length; index++)
            {
                if (projectKey[index] != assemblyKey[index])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Instance of the named type of a signed assembly; null when the file, the signature or the
        /// type is wrong.
        /// </summary>
        public static object InstanciateByReflection(string assemblyPath, string typeFullName)
        {
            object instance = null;
            if (!string.IsNullOrEmpty(assemblyPath) && File.Exists(assemblyPath))
            {
                Assembly assembly = Assembly.LoadFrom(assemblyPath);
                if (CheckAssemblySignature(assembly))
                {
                    Type type = assembly.GetType(typeFullName);
                    if (type != null && !type.IsAbstract)
                    {
                        instance = Activator.CreateInstance(type);
                    }
                }
            }
            return instance;
        }
    }
}
