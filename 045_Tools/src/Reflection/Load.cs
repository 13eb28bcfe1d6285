using System;
using System.Collections.Generic;

using System.Reflection;

namespace Tools.Reflection
{

    /// <summary>
    /// Class to load a type from an assembly
    /// </summary>
    public static class Load
    {

        /// <summary>
        /// Allow user to Instanciate per reflexion a Type from an Assembly file path
        /// </summary>
        /// <param name="assemblyPath">the path to the assembly</param>
        /// <param name="typeToLoad">The full Namespace type to load</param>
        /// <returns></returns>
        public static object InstanciateByReflection(string assemblyPath, Type typeToLoad)
        {
            // Reuses an already loaded assembly when its Location equals the path exactly; the
            // comparison is case and format sensitive, so a differently spelled path loads it
            // again through LoadFrom.
            string path = String.Empty;
            Assembly assembly = null;

            //Check if the assembly is already load
            foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    // Location can throw for some assemblies, such as dynamic ones; those are
                    // treated as not matching.
                    path = assem.Location;
                }
                catch (Exception)
                {//to avoid error of assemly in other appDomains,but this should not a probleme for this case
                    path = String.Empty;
                }

                if (path.Equals(assemblyPath))
                {
                    assembly = assem;
                    break;
                }
            }
            //If not, load it
            if (assembly == null)
                assembly = Assembly.LoadFrom(assemblyPath);

            // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
            // loaded.
            Type[] types = assembly.GetTypes();

            object toReturn = null;

            foreach (Type type in types)
            {
                // Returns an instance of the first concrete type implementing the interface, in
                // GetTypes order; returns null if none matches.
                if (type.GetInterface(typeToLoad.FullName) != null && !type.IsAbstract)
                {
                    // CreateInstance needs a public parameterless constructor.
                    toReturn = assembly.CreateInstance(type.FullName);
                    break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Matches on the exact full type name; returns null if the type is absent or abstract.
        /// </summary>
        public static object InstanciateByReflection(string assemblyPath, string fullNameTypeToLoad)
        {
            string path = String.Empty;
            Assembly assembly = null;

            //Check if the assembly is already load
            foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    path = assem.Location;
                }
                catch (Exception)
                {//to avoid error of assemly in other appDomains,but this should not a probleme for this case
                    path = String.Empty;
                }

                if (path == assemblyPath)
                {
                    assembly = assem;
                    break;
                }
            }
            //If not, load it
            if (assembly == null)
                assembly = Assembly.LoadFrom(assemblyPath);

            Type[] types = assembly.GetTypes();

            object toReturn = null;

            foreach (Type type in types)
            {
                if (type.FullName.Equals(fullNameTypeToLoad) && !type.IsAbstract)
                {
                    toReturn = assembly.CreateInstance(type.FullName);
                    break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Returns the loaded assembly whose Location equals the path, otherwise loads it from the
        /// path.
        /// </summary>
        private static Assembly LoadAssembly(string assemblyPath)
        {
            string path = String.Empty;
            Assembly assembly = null;

            //Check if the assembly is already load
            foreach (Assembly assem in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    path = assem.Location;
                }
                catch (Exception)
                {//to avoid error of assemly in other appDomains,but this should not a probleme for this case
                    path = String.Empty;
                }

                if (path == assemblyPath)
                {
                    assembly = assem;
                    break;
                }
            }

            //If not, load it
            if (assembly == null)
                assembly = Assembly.LoadFrom(assemblyPath);

            return assembly;
        }

        /// <summary>
        /// Accepts a base class or an interface; only the first concrete assignable type is
        /// instantiated.
        /// </summary>
        public static object InstanciateByReflectionFromAbstract(string assemblyPath, Type abstracFullNameType)
        {
            Assembly assembly = LoadAssembly(assemblyPath);

            Type[] types = assembly.GetTypes();

            object toReturn = null;

            foreach (Type type in types)
            {
                if (!type.IsAbstract && abstracFullNameType.IsAssignableFrom(type))
                {
                    toReturn = assembly.CreateInstance(type.FullName);
                    break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Instantiates every concrete type assignable to T; the result is empty, not null, when
        /// there is none.
        /// </summary>
        public static IEnumerable<T> InstanciateAllFromAbstract<T>(string assemblyPath)
        {
            Assembly assembly = LoadAssembly(assemblyPath);

            List<T> toReturn = new List<T>();

            Type[] types = assembly.GetTypes();

            Type abstracFullNameType = typeof(T);

            foreach (Type type in types)
            {
                if (!type.IsAbstract && abstracFullNameType.IsAssignableFrom(type))
                {
                    T instanciate = (T)assembly.CreateInstance(type.FullName);
                    toReturn.Add(instanciate);
                }
            }

            return toReturn;
        }
    }
}
