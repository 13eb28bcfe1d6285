using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AtvLogicInterfaces;
using ArchitectureLayer.Architecture;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace AtvLogicMain.DllsManager
{
    /// <summary>
    /// Classe representing Function Blocks DLL.
    /// </summary>
    public class DllManager
    {

        #region Private

        /// <summary>
        /// Function Block dictionnary: associates the type of a Function Block in the dll to its name.
        /// </summary>
        private readonly SortedDictionary<string, Type> functionBlocks;

        /// <summary>
        /// Name of property fetched in dll.
        /// </summary>
        private const string Name = "Name";

        /// <summary>
        /// Name of base class of function block in dll.
        /// </summary>
        private const string FunctionBlockBaseClass = "FunctionBlockGenericData";

        /// <summary>
        /// Name of method invoked in dll.
        /// </summary>
        private const string GetFBIcon = "GetIcon";

        /// <summary>
        /// Name of method invoked in dll.
        /// </summary>
        private const string TranslatedFBName = "TranslatedName";

        #endregion

        #region Properties

        /// <summary>
        /// Function Blocks images list.
        /// </summary>
        public SortedDictionary<string, Bitmap> FunctionBlockImages
        {
            get;
            private set;
        }

        /// <summary>
        /// Translated Function Block names list.
        /// </summary>
        public SortedDictionary<string, string> TranslatedFunctionBlockNames
        {
            get;
            private set;
        }

        #endregion

        #region Constructor/Destructors

        /// <summary>
        /// Constructor of DllManager.
        /// </summary>
        public DllManager()
        {
            // All dictionaries are keyed by the block's Name property and sorted ordinally by the
            // default string comparer.
            functionBlocks = new SortedDictionary<string, Type>();
            TranslatedFunctionBlockNames = new SortedDictionary<string, string>();
            FunctionBlockImages = new SortedDictionary<string, Bitmap>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the Function block class corresonding to the name.
        /// </summary>
        /// <param name="name">Function block name.</param>
        /// <returns>Type of the function block.</returns>
        public Type GetFunctionBlockType(string name)
        {
            // An unknown name returns null instead of throwing; callers must check for null.
            if (functionBlocks.ContainsKey(name))
            {
                return functionBlocks[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Load dlls on Atv logic start.
        /// </summary>
        public void InitLoadDll(IAtvLogicKerComFmk comFmk)
        {
            // The data path is resolved before the Kernel null check below, so a null Kernel
            // throws here rather than being skipped by that check.
            string fullpath = comFmk.GetParametersManager().Kernel.GetFullAbsoluteDataPath(null, AtvLogicMain.Properties.Settings.Default.FunctionBlocksDllPath);
            // When the data folder is zipped, the function block library has to be extracted to
            // isolated storage before Assembly.LoadFrom can open it from disk.
            if (comFmk.GetParametersManager().Kernel != null &&
                comFmk.GetParametersManager().Kernel.FilesManager.DataFolderZipped == true)
            {
                // The first returned path, when there is one, replaces the resolved path; an empty
                // or null result keeps the original location.
                string[] originalfullpath = comFmk.GetParametersManager().Kernel.FilesManager.ExtractFileToIsoLatedStorage(fullpath);
                // The generic library is extracted next to the main library, presumably so the
                // loaded assembly can resolve its base class from the same folder.
                string pathIsoLated = Path.GetDirectoryName(fullpath) + "\\" + "ATH2xxAtvLogicFunctionBlockGeneric.dll";
                comFmk.GetParametersManager().Kernel.FilesManager.ExtractFileToIsoLatedStorage(pathIsoLated, "ATH2xxAtvLogicFunctionBlockGeneric.dll");
                if (originalfullpath != null && originalfullpath.Length > 0)
                {
                    fullpath = originalfullpath[0];
                }
            }
            // Load dlls
            Assembly functionBlocksAssembly = Assembly.LoadFrom(fullpath);

            // Assembly.LoadFrom throws rather than returning null on a missing or bad file, so a
            // load failure surfaces as an exception from this method.
            if (functionBlocksAssembly != null)
            {
                // Only public types are scanned, so a block class must be exported to be found.
                Type[] types = functionBlocksAssembly.GetExportedTypes();

                // Read functions blocks names, their images and their translated name
                foreach (Type type in types)
                {
                    // check the functionblock inherit from FunctionBlockGenericData and not FunctionBlock (=> hidden in dll)
                    if (string.Equals(type.BaseType.Name, FunctionBlockBaseClass))
                    {
                        // Only TargetInvocationException is swallowed: a constructor, Name getter,
                        // GetIcon or TranslatedName that throws inside the plugin skips that
                        // block. Any other exception, such as a missing Name property or a
                        // duplicate name in the Add calls, stops the whole load.
                        try
                        {
                            // Each block type needs a public parameterless constructor for
                            // Activator.CreateInstance.
                            object objInstance = Activator.CreateInstance(type);

                            // Get the function block name
                            string fbName = type.GetProperty(Name).GetValue(objInstance, null).ToString();
                            
                            // Add Dll type in dictionnary
                            functionBlocks.Add(fbName, type);

                            // Get image
                            Bitmap image = objInstance.GetType().InvokeMember(GetFBIcon, BindingFlags.InvokeMethod, null, objInstance, null, CultureInfo.InvariantCulture) as Bitmap;
                            // The three dictionaries share the same key; a failure after
                            // functionBlocks.Add leaves a type registered without its image or
                            // translated name.
                            FunctionBlockImages.Add(fbName, image);

                            // Get translated name
                            String translatedName = objInstance.GetType().InvokeMember(TranslatedFBName, BindingFlags.InvokeMethod, null, objInstance, null, CultureInfo.InvariantCulture) as String;
                            // A null icon or translated name is stored as-is when the member
                            // returns something of another type.
                            TranslatedFunctionBlockNames.Add(fbName, translatedName);
                        }
                        catch (TargetInvocationException)
                        {
                        }
                    }
                }
            }

        }

        #endregion

    }
}
