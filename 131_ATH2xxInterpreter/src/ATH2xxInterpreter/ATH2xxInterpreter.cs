/*
 * Wraps a native parameter-management library loaded at runtime, and keeps a sorted in-memory
 * cache of device parameters keyed by mnemonic that widget code reads and writes. InitializePam
 * loads the wrapper library, creates a native instance from a GP library path and writes the
 * device description values. It then builds the cache in a fixed order: list the mnemonics, read
 * types and signedness, then read ranges, defaults, units, decimals, current values and possible
 * values. Writes go through SetParameterCurrentValue, which converts to a raw 16-bit value, pushes
 * it to the native instance and refreshes the parameters that the native side reports as changed.
 * Many entry points serialize on AccessLock and re-enter it through nested calls such as
 * getParameterType. FinalizePam destroys the native instance and unloads the wrapper, and
 * InitializePam also calls it when initialization fails.
 */
using System;
using System.Collections.Generic;
using Ps2OBInterpreter;
using System.Reflection;
using System.Linq;
using ArchitectureLayer.Architecture;
using System.Runtime.InteropServices;
using System.Globalization;
using System.IO;

namespace ATH2xxInterpreter
{
    /// <summary>
    /// Holds at most one native instance handle and one loaded wrapper library at a time, so a
    /// second InitializePam replaces the previous instance rather than adding one.
    /// </summary>
    public class ATH2xxInterpreter : IATH2xxInterpreter
    {
        /// <summary>
        /// Backing field for the executor. FinalizePam clears it, so the next successful load
        /// builds an executor bound to the newly loaded library handle.
        /// </summary>
        WrapperFunctionExecutor _wrapperFuncExecutor;
        /// <summary>
        /// Lazily builds the executor, but only once wrapperDllHandle is nonzero. Before the
        /// library is loaded, or after FinalizePam, the getter returns null.
        /// </summary>
        private WrapperFunctionExecutor WrapperFunctionExecutor
        {
            get
            {
                if(_wrapperFuncExecutor == null)
                {
                    if(wrapperDllHandle != IntPtr.Zero)
                    {
                        _wrapperFuncExecutor = new WrapperFunctionExecutor(wrapperDllHandle);
                    }
                }
                return _wrapperFuncExecutor;
            }
            // Assignment takes effect only while no executor exists. An executor already in place
            // is kept until FinalizePam nulls the backing field.
            set
            {
                if(_wrapperFuncExecutor == null)
                {
                    _wrapperFuncExecutor = value;
                }
            }
        }
        /// <summary>
        /// Changed only by DisableConsistency and EnableConsistency. SetParameterCurrentValue reads
        /// it to decide whether a write refreshes just the written parameter or every parameter the
        /// native side reports as modified.
        /// </summary>
        public Boolean ConsistencyDisabled { get; private set; }
        /// <summary>
        /// Guards the native handle and the parameter cache. Monitor locks are re-entrant, so a
        /// locked method can call another locked method, as UpdateUnitNameParameter does through
        /// getParameterType.
        /// </summary>
        object AccessLock = new object();
        /// <summary>
        /// Relative to the directory of the executing assembly. The same relative name is handed to
        /// the files manager when the data folder is zipped.
        /// </summary>
        const string WrapperPath = @"data\ATH2xxWrapper.dll";

        // This is the main snapshot of every writing in parameters.
        private IntPtr m_pParamterMangement = IntPtr.Zero;

        /// <summary>
        /// Each parameter is stored under its Mnemo and also under its PS3Mnemo, and both keys
        /// point to the same Parameter object. Loops over this dictionary therefore visit a shared
        /// object once per key.
        /// </summary>
        private SortedDictionary<string, Parameter> m_dicoParameterByMenmo;

        /// <summary>
        /// Mnemonics listed here are reported as LIST_TYPE even when the native side reports a
        /// multiple list type.
        /// </summary>
        private List<string> m_listFakeMultiListParam;

        /// <summary>
        /// Parameters whose writes are kept in the cache only and whose current value is not
        /// re-read from the native instance. RPI and COD are exempt from this wherever the list is
        /// checked.
        /// </summary>
        private List<string> monitoredParameters = new List<string>();

        /// <summary>
        /// May be null. It is used only to extract data files from, and delete them in, isolated
        /// storage when the data folder is zipped.
        /// </summary>
        private IKernel kernel;

        /// <summary>
        /// An entry is added only when extraction returned a second file name. The finally block of
        /// FinalizePam removes it.
        /// </summary>
        private Dictionary<IntPtr,string> m_gpDLL; //Contains the name of the GpDLL in function of the instance of m_pParamterManagement
        /// <summary>
        /// Zero means the wrapper library is not loaded. The WrapperFunctionExecutor getter builds
        /// its executor from this handle.
        /// </summary>
        private IntPtr wrapperDllHandle = IntPtr.Zero;

        /// <summary>
        /// Only creates empty collections. No native work happens until InitializePam is called.
        /// </summary>
        public ATH2xxInterpreter(IKernel _kernel)
        {
            kernel = _kernel;
            m_dicoParameterByMenmo = new SortedDictionary<string, Parameter>();
            m_listFakeMultiListParam = new List<string>();
            m_gpDLL = new Dictionary<IntPtr, string>();
        }

        /// <summary>
        /// Returns true only when the wrapper loads, the native instance is created, and the device
        /// description loads; the cache is then fully built. Any exception inside is swallowed and
        /// the method returns false.
        /// </summary>
        public bool InitializePam(string gpDllPath,
            UInt16 ncvValue,
            UInt16 vcalValue,
            UInt16 spnValue,
            UInt16 SFE1Value,
            UInt16 SFE2Value,
            UInt16 SFE3Value,
            UInt16 SFE4Value,
            UInt16 PWVUValue,
            UInt16 C1CTValue,
            string ProductName,
            UInt16 pn0Value,
            UInt16 pn1Value,
            UInt16 pn2Value,
            UInt16 o1ctValue,
            UInt16 o1cgValue,
            UInt16 ctvuValue,
            UInt16 prtValue)
                  
        {
            bool isIntialized = false;
            try
            {
                lock (AccessLock)
                {
                    // CodeBase is a file URI. Unescaping its path turns escapes such as %20 back
                    // into characters, and the resulting directory is the base for both relative
                    // library paths.
                    UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                    string execAssy = Uri.UnescapeDataString(uri.Path);
                    string wrapperPath = Path.GetDirectoryName(execAssy) + "\\" + WrapperPath;
                    string gpPath = Path.GetDirectoryName(execAssy) + "\\" + gpDllPath;
                    string[] fileNames = null;

                    // With a zipped data folder, the first name returned by extraction replaces
                    // the load path. A second name for the GP library is kept so the copy can be
                    // deleted later.
                    if (kernel != null && kernel.FilesManager.DataFolderZipped)
                    {
                        fileNames = kernel.FilesManager.ExtractFileToIsoLatedStorage(gpDllPath);
                        if (fileNames != null && fileNames.Length > 0)
                            gpPath = fileNames[0];

                        string[] fNameWrap = kernel.FilesManager.ExtractFileToIsoLatedStorage(WrapperPath);
                        if (fNameWrap != null && fNameWrap.Length > 0)
                            wrapperPath = fNameWrap[0];
                    }

                    // If the wrapper fails to load, the handle stays zero. The method then returns
                    // false without calling FinalizePam, because nothing native was created.
                    wrapperDllHandle = LibraryManager.LibraryLoader(wrapperPath);

                    if (wrapperDllHandle != IntPtr.Zero)
                    {
                        // Destroys any instance left by an earlier call before creating a new one.
                        // On the first call the handle passed is IntPtr.Zero.
                        WrapperFunctionExecutor.DestroyPamInstance(m_pParamterMangement);

                        m_pParamterMangement = WrapperFunctionExecutor.CreatePamInstance(gpPath);

                        if (m_pParamterMangement != IntPtr.Zero)
                        {
                            // Keyed by the new instance handle, so FinalizePam can look up and
                            // delete the extracted copy that belongs to the current instance.
                            if (fileNames != null && fileNames.Length > 1)
                                m_gpDLL.Add(m_pParamterMangement, fileNames[1]);

                            // The order matters. The device description must be written before
                            // parameters are listed. InitializeParametersProperties sets IsSigned,
                            // which unformat16 needs. The first update passes true, so list values
                            // are probed by index rather than read from the possible-values call.
                            if (LoadDeviceDescription(
                                ncvValue, vcalValue, spnValue,
                                SFE1Value, SFE2Value, SFE3Value, SFE4Value,
                                PWVUValue, C1CTValue, ProductName,
                                pn0Value, pn1Value, pn2Value,
                                o1ctValue, o1cgValue,
                                ctvuValue, prtValue))
                                {
                                    ReadParametersList();

                                    InitializeParametersProperties();

                                    // The keys include the PS3 alias keys, so each shared
                                    // Parameter object is refreshed once per key.
                                    List<string> paramsList = new List<string>(m_dicoParameterByMenmo.Keys);
                                    UpdateParametersProperties(true, paramsList);
                                    isIntialized = true;
                                }
                        }

                        // Any failure after the library loaded tears everything down again: the GP
                        // copy, the native instance and the wrapper library.
                        if (!isIntialized)
                        {
                            FinalizePam();
                        }
                    }
                }
            }
            catch(Exception)
            {
                // isIntialized is set to true only as the last step, so an exception caught here
                // always yields false.
                return isIntialized;
            }

            return isIntialized;
        }

        /// <summary>
        /// Succeeds by returning true. If the native factory reset fails, consistency is switched
        /// off and back on, and an ArgumentException is then thrown on every branch, so the method
        /// never returns false.
        /// </summary>
        public bool ResetToFactorySettings()
        {
            bool bRes = false;

            lock (AccessLock)
            {
                bRes = WrapperFunctionExecutor.BackToFactorySettings(m_pParamterMangement);
                if (!bRes)
                {
                    bRes = WrapperFunctionExecutor.DisableConsistency(m_pParamterMangement);
                    if (bRes)
                    {
                        bRes = WrapperFunctionExecutor.EnableConsistency(m_pParamterMangement);
                        if (!bRes)
                            throw (new
                                ArgumentException("The consistency has not been enable correctly"));
                    }
                    else
                        throw (new
                            ArgumentException("The consistency has not been disbale correctly"));
                    // Reached even when disabling and re-enabling consistency both succeeded, so a
                    // failed factory reset always ends in an exception.
                    throw (new
                        ArgumentException("Exception:The factory settings has failed"));
                }

                // Passing false means list parameters take their possible values from
                // GetPossibleListValues rather than from the index probe used at load time.
                List<string> paramsList = new List<string>(m_dicoParameterByMenmo.Keys);
                UpdateParametersProperties(false, paramsList);
            }

            return bRes;
        }

        /// <summary>
        /// Unlike DisableConsistency, this does not check for a zero instance handle and does not
        /// update ConsistencyDisabled.
        /// </summary>
        public bool DisableConsistencyChecks()
        {
            bool bRes = false;

            lock (AccessLock)
            {
                bRes = WrapperFunctionExecutor.DisableConsistency(m_pParamterMangement);
            }

            return bRes;
        }

        /// <summary>
        /// Unlike EnableConsistency, this leaves ConsistencyDisabled unchanged, so
        /// SetParameterCurrentValue keeps its current refresh scope.
        /// </summary>
        public bool EnableConsistencyChecks()
        {
            bool bRes = false;
            
            lock (AccessLock)
            {
                bRes = WrapperFunctionExecutor.EnableConsistency(m_pParamterMangement);
            }

            return bRes;
        }

        /// <summary>
        /// Tears down in order: the extracted GP copy, the native instance, then the wrapper
        /// library. The instance must be destroyed while the library that implements it is still
        /// loaded.
        /// </summary>
        public void FinalizePam()
        {
            try
            {
                lock (AccessLock)
                {
                    if (kernel != null && kernel.FilesManager.DataFolderZipped)
                    {
                        // Only a copy recorded by InitializePam for this exact handle is deleted.
                        // Files from earlier handles are not tracked here.
                        if (m_gpDLL.ContainsKey(m_pParamterMangement))
                        {
                            string gpDLLName = m_gpDLL[m_pParamterMangement];
                            kernel.FilesManager.DeleteIsolatedStorageFile(gpDLLName);
                        }                        
                    }

                    WrapperFunctionExecutor.DestroyPamInstance(m_pParamterMangement);                    
                    
                    if(wrapperDllHandle != IntPtr.Zero)
                    {
                        LibraryManager.LibraryUnLoader(wrapperDllHandle);
                        wrapperDllHandle = IntPtr.Zero;
                        // Nulling the field lets the getter build a fresh executor bound to the
                        // next library handle. The setter alone could not replace an existing
                        // executor.
                        _wrapperFuncExecutor = null;
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are only written to the console. The finally block still forgets the
                // instance.
                System.Console.WriteLine(e.ToString());
            }
            finally
            {
                // After this the handle is zero, so DisableConsistency and EnableConsistency skip
                // their native calls until a new InitializePam.
                m_gpDLL.Remove(m_pParamterMangement);
                m_pParamterMangement = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns true whenever the native description load succeeds. The results of the value
        /// writes and of the factory reset are ignored. It runs inside InitializePam's lock and
        /// expects a live instance handle.
        /// </summary>
        private bool LoadDeviceDescription(
            UInt16 ncvValue,
            UInt16 vcalValue,
            UInt16 spnValue,
            UInt16 SFE1Value,
            UInt16 SFE2Value,
            UInt16 SFE3Value,
            UInt16 SFE4Value,
            UInt16 PWVUValue,
            UInt16 C1CTValue,
            string ProductName,
            UInt16 pn0Value,
            UInt16 pn1Value,
            UInt16 pn2Value,
            UInt16 o1ctValue,
            UInt16 o1cgValue,
            UInt16 ctvuValue,
            UInt16 prtValue)
        {
            bool bRes = false;

            // Load the current device.
            if (WrapperFunctionExecutor.LoadDeviceDescription(m_pParamterMangement))
            {
                // Writes the specified values of the parameters named 
                //"NCV", "VCAL", "SPN", "SFE1", "SFE2", "SFE3", "SFE4", "PWVU", "C1CT" and 
                //"PRODUCT NAME" in the AUPAM DLL.
                WrapperFunctionExecutor.SetNCVVCAL(m_pParamterMangement,
                    ncvValue, vcalValue, spnValue,
                    SFE1Value, SFE2Value, SFE3Value, SFE4Value,
                    PWVUValue, C1CTValue, 
                    ProductName);
                
                // Each call pairs a raw 16-bit value with the mnemonic it is written to.
                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, pn0Value, "PN0");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, pn1Value, "PN1");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, pn2Value, "PN2");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, o1ctValue, "O1CT");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, o1cgValue, "O1CG");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, ctvuValue, "CTVU");

                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, prtValue, "PRT");


                // Writes the value 1 in the "FRY" parameter.
                // "FRY" means "First Run Y-Drive" which is the first run 
                // after the IC has been programmed.
                // This parameter should be managed by the graphic tool but anyway it is a good idea
                // to do it.
                WrapperFunctionExecutor.WriteValues(m_pParamterMangement, 1, "FRY");

                // Writes the factory settings constraints.
                WrapperFunctionExecutor.BackToFactorySettings(m_pParamterMangement);

                // Success here depends only on the description load at the top of the method.
                bRes = true;
            }

            return bRes;
        }

        // AUPAM API functions:

        /// <summary>
        /// This function helps to retrieve the list of parameters available 
        /// with the current GP dll file.
        /// </summary>
        private void ReadParametersList()
        {
            // Stays empty if the native side returns a null pointer. The parser then yields a
            // single empty mnemonic.
            string retBuffer = string.Empty;

            try
            {
                IntPtr pBufferParametersMnemos = IntPtr.Zero;
                // The native side returns an ANSI string of mnemonics separated by '|'.
                pBufferParametersMnemos =
                    WrapperFunctionExecutor.GetAllParametersMnemos(m_pParamterMangement);

                if (pBufferParametersMnemos != IntPtr.Zero)
                {
                    // The text is copied into a managed string before the native buffer is
                    // released. The release goes through the wrapper with the same instance
                    // handle.
                    retBuffer = Marshal.PtrToStringAnsi(pBufferParametersMnemos);
                    WrapperFunctionExecutor.ReleaseStringMemory(m_pParamterMangement,
                        pBufferParametersMnemos);
                }

                // Creates a new parameter for every retrieved item.
                List<string> parametersMnemonics = RetrieveMnemoListFromString(retBuffer);
                foreach (string paramMnemo in parametersMnemonics)
                {
                    // Mnemonics already present are skipped, including one that was earlier added
                    // as another parameter's PS3 alias.
                    if (!m_dicoParameterByMenmo.ContainsKey(paramMnemo))
                    {
                        Parameter param = new Parameter();
                        param.Mnemo = paramMnemo;
                        m_dicoParameterByMenmo.Add(param.Mnemo, param);

                        // Adds a second key for the same object. If the alias equals the mnemonic,
                        // or is already a key, no extra entry is made.
                        string ps3Mnemo = param.PS3Mnemo;
                        if (!m_dicoParameterByMenmo.ContainsKey(ps3Mnemo))
                            m_dicoParameterByMenmo.Add(ps3Mnemo, param);
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception during listing is swallowed, leaving whatever entries were added
            // before it.
            retBuffer = null;
        }

        /// <summary>
        /// Splits on '|' and keeps the first occurrence of each item in its original order. For
        /// example, "A|B|A|XXX|C" gives A, B, C. Items are not trimmed, and an empty input gives a
        /// list holding one empty string.
        /// </summary>
        private List<string> RetrieveMnemoListFromString(string pBuffer)
        {
            string[] listItems = pBuffer.Split('|');
            List<string> listItemsReal = new List<string>();
            foreach (string elem in listItems)
            {
                if (!listItemsReal.Contains(elem))
                    listItemsReal.Add(elem);
            }

            // Remove deletes only the first match, which is enough because the list was already
            // de-duplicated. Both the bare and the space-padded marker are dropped, because items
            // were not trimmed.
            listItemsReal.Remove("XXX");
            listItemsReal.Remove("XXX ");
            return listItemsReal;
        }

        /// <summary>
        /// Same as RetrieveMnemoListFromString except that items are trimmed first, so " A" and "A"
        /// collapse into one entry and "XXX " becomes "XXX".
        /// </summary>
        private List<string> RetrieveMnemoListFromStringForPS3(string pBuffer)
        {
            string[] listItems = pBuffer.Split('|');
            for (int i = 0; i < listItems.Length; i++)
                listItems[i] = listItems[i].Trim();

            List<string> listItemsReal = new List<string>();
            foreach (string elem in listItems)
            {
                if (!listItemsReal.Contains(elem))
                    listItemsReal.Add(elem);
            }

            // After trimming, only this removal can match. The next line finds nothing to remove.
            listItemsReal.Remove("XXX");
            listItemsReal.Remove("XXX ");
            return listItemsReal;

        }

        /// <summary>
        /// This function helps to initialize the properties of each 
        /// parameter in the m_dicoParameterListByMenmo dictionnary.
        /// </summary>
        private void InitializeParametersProperties()
        {
            // For each parameter in the dictionnary.
            foreach (KeyValuePair<string, Parameter> kvp in m_dicoParameterByMenmo)
            {
                // Because of the PS3 alias keys, the same Parameter can come through twice. The
                // native queries are then repeated with the same Mnemo and give the same result.
                Parameter param = kvp.Value;
                if (param != null)
                {
                    // These are read only when GetTypes returns true. If it fails, the parameter
                    // keeps its previous type, safety, storage and signedness properties.
                    int pType = 0;
                    int SfType = 0;
                    int StorageType = 0;

                    // Gets the type, the safety and the sotrage types.
                    if (WrapperFunctionExecutor.GetTypes(m_pParamterMangement,
                            ref pType, ref SfType, ref StorageType, param.Mnemo))
                    {
                        #region Parameter type.
                        // Translates the native integer codes into the Parameter enums. Any code
                        // not listed falls to UNKNOWN_TYPE.
                        switch (pType)
                        {
                            case (int)enumTypeIntrf.NUMERICAL_TYPE:
                                {
                                    param.Type = Parameter.enumType.NUMERICAL_TYPE;
                                }
                                break;

                            case (int)enumTypeIntrf.LIST_TYPE:
                                {
                                    param.Type = Parameter.enumType.LIST_TYPE;

                                }
                                break;

                            case (int)enumTypeIntrf.MIXED_TYPE:
                                {
                                    param.Type = Parameter.enumType.MIXED_TYPE;
                                }
                                break;
                            case (int)enumTypeIntrf.REGISTER_TYPE:
                                {
                                    param.Type = Parameter.enumType.REGISTER_TYPE;
                                }
                                break;
                            case (int)enumTypeIntrf.MULTIPLE_LIST_TYPE:
                                {
                                    // This is the point where m_listFakeMultiListParam turns a
                                    // native multiple list into a single list for display and
                                    // value lookup.
                                    if (m_listFakeMultiListParam.Contains(param.Mnemo))
                                        param.Type = Parameter.enumType.LIST_TYPE;
                                    else
                                        param.Type = Parameter.enumType.MULTIPLE_LIST_TYPE;
                                }
                                break;
                            case (int)enumTypeIntrf.UNKNOWN_TYPE:
                            default:
                                {
                                    param.Type = Parameter.enumType.UNKNOWN_TYPE;
                                }
                                break;

                        }
                        #endregion

                        #region Parameter safety type
                        // Safety codes not listed fall to UNKNOWN_SAFETY_TYPE.
                        switch (SfType)
                        {
                            case (int)enumSafetyTypeIntrf.MONITORING_SAFETY_TYPE:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.MONITORING_SAFETY_TYPE;
                                }
                                break;

                            case (int)enumSafetyTypeIntrf.SETTING_SAFETY_TYPE:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.SETTING_SAFETY_TYPE;
                                }
                                break;

                            case (int)enumSafetyTypeIntrf.CONFIG_SAFETY_TYPE:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.CONFIG_SAFETY_TYPE;
                                }
                                break;
                            case (int)enumSafetyTypeIntrf.COMMAND_SAFETY_TYPE:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.COMMAND_SAFETY_TYPE;
                                }
                                break;
                            case (int)enumSafetyTypeIntrf.IDENT_SAFETY_TYPE:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.IDENT_SAFETY_TYPE;
                                }
                                break;
                            case (int)enumSafetyTypeIntrf.UNKNOWN_SAFETY_TYPE:
                            default:
                                {
                                    param.SafetyType = Parameter.enumSafetyType.UNKNOWN_SAFETY_TYPE;
                                }
                                break;

                        }
                        #endregion

                        #region Parameter storage type
                        // RAM storage is both an explicit case and the fallback for every
                        // unrecognized storage code.
                        switch (StorageType)
                        {
                            case (int)enumStorageTypeIntrf.EEPCUSTOMER_STORAGE_TYPE:
                                {
                                    param.StorageType =
                                        Parameter.enumStorageType.EEPCUSTOMER_STORAGE_TYPE;
                                }
                                break;

                            case (int)enumStorageTypeIntrf.EEPPOWER_STORAGE_TYPE:
                                {
                                    param.StorageType =
                                        Parameter.enumStorageType.EEPPOWER_STORAGE_TYPE;
                                }
                                break;

                            case (int)enumStorageTypeIntrf.EEPCTRL_STORAGE_TYPE:
                                {
                                    param.StorageType =
                                        Parameter.enumStorageType.EEPCTRL_STORAGE_TYPE;
                                }
                                break;
                            case (int)enumStorageTypeIntrf.RAM_STORAGE_TYPE:
                            default:
                                {
                                    param.StorageType =
                                        Parameter.enumStorageType.RAM_STORAGE_TYPE;
                                }
                                break;

                        }
                        #endregion

                        // Retrieves the signed status.
                        Boolean isSigned = false;
                        // The return value is ignored. If the native call does not set the flag,
                        // isSigned stays false and the parameter is treated as unsigned.
                        WrapperFunctionExecutor.IsSigned(m_pParamterMangement, ref isSigned, param.Mnemo);
                        param.IsSigned = isSigned;

                        // Set the value type.
                        if (param.IsSigned)
                        {
                            // Both value types are 16 bits wide, which matches the raw width that
                            // format16 and unformat16 convert.
                            param.ValueType = Parameter.enumValueType.SHORT_VALUE_TYPE;
                        }
                        else
                        {
                            param.ValueType = Parameter.enumValueType.UNSIGNED_SHORT_VALUE_TYPE;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// This function helps to update the properties of each parameter 
        /// in the m_dicoParameterListByMenmo dictionnary.
        /// </summary>
        /// <param name="listMnemoParametersToUpdate"> 
        /// List of mnemo parameter to update. 
        /// </param>
        void UpdateParametersProperties(Boolean bFirstTime, List<String> listMnemoParametersToUpdate)
        {
            // Browses whole the list to update in order to update 
            // it with pAUPAM DLL values
            foreach (string paramMnemo in listMnemoParametersToUpdate)
            {
                // Mnemonics not in the cache are skipped silently. This includes an empty string
                // parsed from an empty native list.
                if (m_dicoParameterByMenmo.ContainsKey(paramMnemo))
                {
                    Parameter param = m_dicoParameterByMenmo[paramMnemo];
                    if (param != null)
                    {
                        // IsSigned must already be set by InitializeParametersProperties, because
                        // the value reads below decode through unformat16. The unit name must be
                        // read before decimals, because UpdateNbDecimalParameter rewrites it.
                        UpdateMinAndMaxValueParameter(param);

                        UpdateDefaultValueParameter(param);

                        UpdateUnitNameParameter(param);

                        UpdateNbDecimalParameter(param);

                        UpdateCurrentValue(param);

                        // Only the list, mixed and multiple list types receive possible values.
                        // Numerical, register and unknown parameters keep whatever they had.
                        if (param.Type == Parameter.enumType.LIST_TYPE ||
                            param.Type == Parameter.enumType.MIXED_TYPE ||
                            param.Type == Parameter.enumType.MULTIPLE_LIST_TYPE)
                        {
                            UpdatePossibleValues(param, bFirstTime);
                        }
                    }
                }
            }
        }

        #region UpdateParametersProperties funcs.

        private void UpdateMinAndMaxValueParameter(Parameter param)
        {
            // Starting from the cached range means a failed GetRange leaves the previous min and
            // max in place.
            Int32 minVal = param.MinValue;
            Int32 maxVal = param.MaxValue;

            UInt16 val16Min = 0;
            UInt16 val16Max = 0;

            if (WrapperFunctionExecutor.GetRange(m_pParamterMangement, ref val16Min,
                ref val16Max, param.Mnemo))
            {
                // The raw bits are decoded by signedness. For example, 0xFF38 becomes -200 for a
                // signed parameter and 65336 for an unsigned one.
                minVal = unformat16(val16Min, param);
                maxVal = unformat16(val16Max, param);

            }
            param.MinValue = minVal;
            param.MaxValue = maxVal;
        }

        private void UpdateDefaultValueParameter(Parameter param)
        {
            Int32 defVal = param.DefaultValue;

            UInt16 pValue16 = 0;

            // As with the range, the cached default survives a failed native read.
            if (WrapperFunctionExecutor.GetDefaultValue(m_pParamterMangement, ref pValue16, param.Mnemo))
            {
                defVal = unformat16(pValue16, param);
            }
            param.DefaultValue = defVal;
        }

        private void UpdateUnitNameParameter(Parameter param)
        {
            // getParameterType re-enters AccessLock. Only numerical and mixed parameters get a
            // unit from the native side.
            if (getParameterType(param.Mnemo) == Parameter.enumType.NUMERICAL_TYPE ||
                getParameterType(param.Mnemo) == Parameter.enumType.MIXED_TYPE)
            {
                IntPtr ptrUnitName = IntPtr.Zero;
                string sUnitName = null;
                // The return value is ignored. A zero pointer simply leaves the previous unit
                // name.
                WrapperFunctionExecutor.GetUnitMnemonic(m_pParamterMangement, param.Mnemo, ref ptrUnitName);

                if (ptrUnitName != IntPtr.Zero)
                {
                    sUnitName = Marshal.PtrToStringAnsi(ptrUnitName);
                    param.UnitName = sUnitName;
                }

            }
        }

        /// <summary>
        /// Stores the decimal count and rebuilds the unit name from it. For example, "mV_1" with 2
        /// decimals becomes "mV_0_01", with 0 decimals "mV_1", and with 3 decimals "mV_0_001".
        /// </summary>
        private void UpdateNbDecimalParameter(Parameter param)
        {
            int nbDec = 0;
            WrapperFunctionExecutor.GetNumberOfDecimals(m_pParamterMangement, ref nbDec, param.Mnemo);
            param.NbDecimal = (UInt32)nbDec;

            // An empty unit name is left untouched, so parameters without a unit keep an empty
            // string.
            if (!param.UnitName.Equals(""))
            {
                //With PAM2.0 the parameters unit name are not perfect and I need to construct it.
                int sep = param.UnitName.IndexOf('_');
                string unitNameConvert;
                // Cutting at the first '_' makes the rebuild repeatable. Feeding "mV_0_01" back in
                // yields "mV" again and then the same result. A '_' at position 0 is not treated
                // as a separator.
                if (sep > 0)
                {
                    unitNameConvert = param.UnitName.Substring(0, sep);
                }
                else
                    unitNameConvert = param.UnitName;

                unitNameConvert += "_";

                // The first decimal gives "0_", and each further decimal adds one "0" before the
                // final "1".
                if (nbDec > 0)
                {
                    unitNameConvert += "0_";
                    for (int i = 1; i < param.NbDecimal; i++)
                    {
                        unitNameConvert += "0";
                    }
                }
                unitNameConvert += "1";
                param.UnitName = unitNameConvert;
            }
        }

        private void UpdateCurrentValue(Parameter param)
        {
            // Monitored parameters are not re-read, so their cached value is the one last set
            // through SetParameterCurrentValue. RPI and COD are always read from the native
            // instance.
            if (param.Mnemo.Equals("RPI") ||
                    !monitoredParameters.Contains(param.Mnemo) ||
                    param.Mnemo == "COD")
            {
                int iValue = param.CurrentValue;

                UInt16 value = 0;
                // If the read fails, the previous cached value is kept.
                if (WrapperFunctionExecutor.ReadValues(m_pParamterMangement, ref value, param.Mnemo))
                {
                    iValue = unformat16(value, param);
                }
                param.CurrentValue = iValue;
            }
        }

        /// <summary>
        /// Builds a fresh dictionary on each call. The parameter's values and dictionary name are
        /// replaced only when the lookup succeeds, so a failure keeps the old ones.
        /// </summary>
        void UpdatePossibleValues(Parameter param, Boolean bFirstTime)
        {
            Dictionary<Int32, string> dicoPossibleValues =
                                    new Dictionary<Int32, string>();

            int nValues = 0;
            string sDicoName = "";

            if (getParameterAuthorizedValues(param.Mnemo,
                    ref dicoPossibleValues, ref nValues, ref sDicoName, bFirstTime))
            {
                param.PossibleValues = dicoPossibleValues;
                param.PossibleValuesDicoName = sDicoName;
            }
        }

        /// <summary>
        /// Fetches the label for one list index and adds it to dicoValues. A "NAME#label" string
        /// also sets sDicoName. It takes AccessLock, which is already held when it is called from
        /// the update path.
        /// </summary>
        public void SetOneListMnemonic(int iIndex, string sMnemo, ref string sDicoName,
            ref Dictionary<Int32, string> dicoValues)
        {
            IntPtr ptrOneListMnemonic = IntPtr.Zero;

            lock (AccessLock)
            {
                try
                {
                    WrapperFunctionExecutor.GetOneListMnemonic(m_pParamterMangement, iIndex,
                        sMnemo, ref ptrOneListMnemonic);

                    if (ptrOneListMnemonic != IntPtr.Zero)
                    {
                        string sOneMnemo = Marshal.PtrToStringAnsi(ptrOneListMnemonic);

                        // For example, "UNITS#Volt" at index 3 sets sDicoName to "UNITS" and
                        // dicoValues[3] to "Volt".
                        int sepIndex = sOneMnemo.IndexOf('#');

                        // This branch uses Add, so an index already present throws
                        // ArgumentException. A '#' at position 0 does not count as a separator and
                        // goes to the other branch with the whole string.
                        if (sepIndex > 0)
                        {
                            sDicoName = sOneMnemo.Substring(0, sepIndex);
                            dicoValues.Add(iIndex, sOneMnemo.Substring(sepIndex + 1));
                        }
                        else if (!sOneMnemo.Equals(sMnemo) && !dicoValues.ContainsKey(iIndex))
                            dicoValues.Add(iIndex, sOneMnemo);
                    }
                }
                catch
                {
                    // Rethrowing with a bare throw keeps the original stack trace, and the lock
                    // statement still releases AccessLock.
                    throw;
                }
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unknown mnemonic; the only
        /// caller passes cached keys. It returns false for numerical, register and unknown types,
        /// which have no possible values.
        /// </summary>
        private bool getParameterAuthorizedValues(string sMnemo, 
            ref Dictionary<Int32, string> dicoValues,
            ref int nvalues, ref string sDicoName, bool bFirstTime)
        {
            bool bRes = false;
            Parameter param = m_dicoParameterByMenmo[sMnemo];

            switch (param.Type)
            {
                case Parameter.enumType.LIST_TYPE:
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    if (bFirstTime)
                    {
                        int NumberOfListMnemonics = 0;
                        // Only the success of this call decides the branch. The loop then probes
                        // the fixed indices 0 to 254 whatever count comes back, making 255 native
                        // lookups for each list parameter.
                        if (WrapperFunctionExecutor.GetNumberOfListMnemonics(m_pParamterMangement, ref NumberOfListMnemonics, param.Mnemo))
                        {
                            for (int iIndex = 0; iIndex < 255; ++iIndex)
                            {
                                SetOneListMnemonic(iIndex, param.Mnemo, ref sDicoName, ref dicoValues);
                            }

                            // When no label carried a "NAME#" prefix, the parameter's own mnemonic
                            // serves as the dictionary name.
                            if (sDicoName.Equals(""))
                                sDicoName = param.Mnemo;

                            bRes = true;
                        }
                    }
                    else
                    {
                        IntPtr ptrPossibleListValues = IntPtr.Zero;
                        // The native side returns nvalues 16-bit signed values through a pointer.
                        // They are copied into a short array, and each one is used as a list
                        // index.
                        if (WrapperFunctionExecutor.GetPossibleListValues(m_pParamterMangement, ref nvalues, ref ptrPossibleListValues, param.Mnemo))
                        {
                            if (nvalues > 0)
                            {
                                short[] listValues = new short[nvalues];
                                Marshal.Copy(ptrPossibleListValues, listValues, 0, nvalues);
                                // Each short is sign-extended to int, so a raw value of -1 looks
                                // up index -1.
                                foreach (int i in listValues)
                                {
                                    SetOneListMnemonic(i, param.Mnemo, ref sDicoName, ref dicoValues);
                                }
                            }
                            bRes = true;
                        }
                    }
                    break;

                case Parameter.enumType.MIXED_TYPE:
                    // The number of mixed entries is returned through nvalues, which bounds the
                    // loop below.
                    if (WrapperFunctionExecutor.Getnumberofmixedmnemonics(m_pParamterMangement, ref nvalues, param.Mnemo))
                    {

                        for (int iValue = 0; iValue < nvalues; ++iValue)
                        {
                            UInt16 pValue = 0;
                            string sMixedMnemo = string.Empty;
                            IntPtr ptrMixedMnemo = IntPtr.Zero;

                            // Returns the label pointer and writes the entry's raw value into
                            // pValue.
                            ptrMixedMnemo =
                                WrapperFunctionExecutor.GetOneMixedSpecificValue(m_pParamterMangement,
                                    ref pValue, iValue, param.Mnemo);
                            if (ptrMixedMnemo != IntPtr.Zero)
                            {
                                sMixedMnemo = Marshal.PtrToStringAnsi(ptrMixedMnemo);
                            }

                            //Try to find separator
                            int sepIndex = sMixedMnemo.IndexOf('#');

                            if (sepIndex > 0)
                            {
                                sDicoName = sMixedMnemo.Substring(0, sepIndex);
                            }
                            // The key is the decoded raw value. For example, "MODE#Auto" with raw
                            // 0xFFFF on a signed parameter gives key -1, label "Auto" and
                            // dictionary name "MODE". Two entries that decode to the same key make
                            // Add throw.
                            dicoValues.Add(unformat16(pValue, param),
                                sMixedMnemo.Substring(sepIndex + 1));
                        }
                        //For Mixed and list type the diconame can be empty so we need to do this trick for UI selection combo name.
                        if (sDicoName.Equals(""))
                            sDicoName = param.Mnemo;
                        bRes = true;
                    }
                    break;

            }

            return bRes;
        }

        /// <summary>
        /// Reinterprets the 16 raw bits. Signed parameters go through Int16, so 0x8000 becomes
        /// -32768. Unsigned parameters stay in the range 0 to 65535.
        /// </summary>
        private int unformat16(UInt16 value, Parameter param)
        {
            if (param.IsSigned)
            {
                return (Int16)value;
            }
            else
            {
                return (int)value;
            }
        }

        /// <summary>
        /// Clamps an int into the 16-bit range that matches the parameter's signedness and returns
        /// its raw bit pattern. unformat16 reverses it for values that are in range.
        /// </summary>
        private UInt16 format16(int value, Parameter param)
        {
            UInt16 convertedValue = 0;

            if (param.IsSigned)
            {
                // For a signed parameter, -40000 clamps to 0x8000, -1 becomes 0xFFFF, and 40000
                // clamps to 0x7FFF. The four branches together cover every int.
                if (value < Int16.MinValue)
                {
                    convertedValue = unchecked((UInt16)Int16.MinValue);
                }
                else if (value < 0 && value >= Int16.MinValue)
                {
                    convertedValue = (UInt16)((Int16)(value));
                }
                else if (value >= 0 && value <= Int16.MaxValue)
                {
                    convertedValue = (UInt16)((Int16)(value));
                }
                else if (value > Int16.MaxValue)
                {
                    convertedValue = (UInt16)Int16.MaxValue;
                }
            }
            else
            {
                // There is no lower clamp here. A negative value goes through the plain cast,
                // which in an unchecked context keeps the low 16 bits, so -1 becomes 65535.
                if (value > UInt16.MaxValue)
                {
                    convertedValue = UInt16.MaxValue;
                }
                else
                {
                    convertedValue = (UInt16)value;
                }
            }
            
            return convertedValue;
        }

        #endregion

        #region WIDGETS PARAMETERS INTERACTIONS.
        /// <summary>
        /// The mnemonic list of parameters.
        /// </summary>
        /// <returns></returns>
        public List<string> getParametersMnemo()
        {
            List<string> 
                retListMnemo = new List<string>();

            lock (AccessLock)
            {
                // The list includes the PS3 alias keys and follows the dictionary's sorted key
                // order.
                foreach (KeyValuePair<string, Parameter> kvp in m_dicoParameterByMenmo)
                {
                    if (kvp.Value != null)
                    {
                        // Adds the parameters items.
                        retListMnemo.Add(kvp.Key);
                    }
                }
            }

            return retListMnemo;
        }

        /// <summary>
        /// Helps to know the type of a parameter widget.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The Parameter type.
        /// </returns>
        public Parameter.enumType getParameterType(string sMnemo)
        {
            // An unknown mnemonic reports UNKNOWN_TYPE.
            Parameter.enumType pType = Parameter.enumType.UNKNOWN_TYPE;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    pType = m_dicoParameterByMenmo[sMnemo].Type;
                }
            }

            return pType;
        }

        /// <summary>
        /// Helps to know if the parameter value is signed.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// True if the parameter value is signed.
        /// </returns>
        public bool IsParameterSigned(string sMnemo)
        {
            bool bResult = false;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    bResult = m_dicoParameterByMenmo[sMnemo].IsSigned;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Helps to get the minimal value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The min value.
        /// </returns>
        public Int32 GetNumericalParameterMinValue(string sMnemo)
        {
            // An unknown mnemonic gives 0, the same as a real minimum of 0. The getters below
            // follow the same pattern with their own neutral values.
            Int32 iMinValue = 0;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    iMinValue = m_dicoParameterByMenmo[sMnemo].MinValue;
                }
            }

            return iMinValue;
        }

        /// <summary>
        /// Helps to get the maximal value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The max value.
        /// </returns>
        public Int32 GetNumericalParameterMaxValue(string sMnemo)
        {
            Int32 iMaxValue = 0;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    iMaxValue = m_dicoParameterByMenmo[sMnemo].MaxValue;
                }
            }

            return iMaxValue;
        }

        /// <summary>
        /// Helps to get the default value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The default value.
        /// </returns>
        public Int32 GetParameterDefaultValue(string sMnemo)
        {
            Int32 iDefaultValue = 0;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    iDefaultValue = m_dicoParameterByMenmo[sMnemo].DefaultValue;
                }
            }

            return iDefaultValue;
        }

        /// <summary>
        /// Helps to get the unit name.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The unit name.
        /// </returns>
        public string GetParameterUnitName(string sMnemo)
        {
            // This is the name as rebuilt by UpdateNbDecimalParameter, with the decimal suffix
            // included. An unknown mnemonic gives an empty string.
            string sUnitName = "";

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    sUnitName = m_dicoParameterByMenmo[sMnemo].UnitName;
                }
            }

            return sUnitName;
        }

        /// <summary>
        /// Helps to get the number of decimals.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The number of decimals.
        /// </returns>
        public UInt32 GetParameterNumberOfDecimal(string sMnemo)
        {
            // TransformDisplayedValueToRealValue and TransformRealValueToDisplayedValue scale by
            // this count.
            UInt32 nbDecimal = 0;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    nbDecimal = m_dicoParameterByMenmo[sMnemo].NbDecimal;
                }
            }

            return nbDecimal;
        }

        /// <summary>
        /// Helps to know if the parameter is of numerical type.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// True of the parameter is of numerical type.
        /// </returns>
        public bool IsNumericalType(string sMnemo)
        {
            bool bResult = false;

            // This check reads the cache without taking AccessLock.
            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                if (m_dicoParameterByMenmo[sMnemo].Type ==
                    Parameter.enumType.NUMERICAL_TYPE)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Helps to get the current value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The current value.
        /// </returns>
        public Int32 GetParameterCurrentValue(string sMnemo)
        {
            // For monitored parameters other than RPI and COD, this is the value last set through
            // SetParameterCurrentValue rather than a fresh native read.
            Int32 iCurrVal = 0;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    iCurrVal = m_dicoParameterByMenmo[sMnemo].CurrentValue;
                }
            }

            return iCurrVal;
        }
        /// <summary>
        /// Helps to set the current value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// The parameter's mnemonic.
        /// </param>
        /// <param name="value"> 
        /// The parameter's real value.
        /// </param>
        /// <returns>
        /// True if no error.
        /// </returns>
        public bool SetParameterCurrentValue(string sMnemo, Int32 value)
        {
            // Returns true only when the value changed and was written to the native instance or
            // the cache. Writing the value already cached returns false and does nothing.
            bool bResult = false;

            // The presence check happens before the lock is taken.
            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                lock (AccessLock)
                {
                    Parameter param = m_dicoParameterByMenmo[sMnemo];

                    UInt16 convertedValue = format16(value, param);

                    // The comparison is made on raw 16-bit forms. On a signed parameter whose
                    // cache holds 32767, asking for 40000 also clamps to 0x7FFF, so nothing is
                    // written.
                    if (convertedValue != format16(param.CurrentValue, param))
                    {
                        //According to the PAM specification in order to optimize the writing  
                        //of the value in monitored parameters we skip the consistency check. 
                        //For the not monitored we still check the consistency rules.

                        if (param.Mnemo.Equals("RPI") ||
                            !monitoredParameters.Contains(param.Mnemo) ||
                            param.Mnemo == "COD")
                        {
                            // A failed native write returns false, and no cached value is
                            // refreshed.
                            if (WrapperFunctionExecutor.WriteValues(m_pParamterMangement,
                                convertedValue, param.Mnemo))
                            {
                                List<string> parametersList = null;

                                // With consistency disabled only this parameter is refreshed.
                                // Otherwise every parameter the native side reports as changed by
                                // this write is refreshed, since consistency rules may have
                                // altered others.
                                if (ConsistencyDisabled)
                                    parametersList = new List<string>() { param.Mnemo };
                                else
                                    parametersList = GetParametersThatHaveBeenModified();
                                UpdateParametersProperties(false, parametersList);
                                bResult = true;
                            }
                        }
                        else
                        {
                            // Monitored parameters update only the cache. The stored value is the
                            // argument before format16 clamping.
                            param.CurrentValue = value;
                            List<string> parametersList = new List<string>() { param.Mnemo };

                            // The refresh that follows leaves this current value alone, because
                            // UpdateCurrentValue skips monitored parameters.
                            UpdateParametersProperties(false, parametersList);
                            bResult = true;
                        }

                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Refreshes the given mnemonics from the native instance under the lock. Names not in the
        /// cache are ignored.
        /// </summary>
        public void UpdateModifiedParameterProperties(List<string> parametersToUpdate)
        {
            lock (AccessLock)
            {
                UpdateParametersProperties(false, parametersToUpdate);
            }
        }

        /// <summary>
        /// Helps to set the current displayed value.
        /// </summary>
        /// <param name="sMnemo"> 
        /// The parameter's mnemonic.
        /// </param>
        /// <param name="sValue"> 
        /// the parameter's displayed to set.
        /// </param>
        /// <returns>
        /// True if no error.
        /// </returns>
        public bool SetParameterDispCurrentValue(string sMnemo, string sValue)
        {
            // Turns a displayed string into a real value by parameter type, then writes it. For an
            // unknown mnemonic the value stays 0, and SetParameterCurrentValue returns false.
            Int32 curValue = 0;
            bool found = false;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {

                lock (AccessLock)
                {
                    Parameter param = m_dicoParameterByMenmo[sMnemo];
                    switch (param.Type)
                    {
                        case Parameter.enumType.NUMERICAL_TYPE:
                            {
                                // Numerical and register parameters parse the string as a decimal
                                // number, scaled by their decimal count.
                                curValue = TransformDisplayedValueToRealValue(sMnemo, sValue);

                            } break;

                        case Parameter.enumType.REGISTER_TYPE:
                            {

                                curValue = TransformDisplayedValueToRealValue(sMnemo, sValue);


                            } break;

                        // List types need an exact, case-sensitive label match from
                        // PossibleValues. Any other text throws ArgumentException.
                        case Parameter.enumType.LIST_TYPE:
                        case Parameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                // find "curValue" using "var value" in possible values dictionnary
                                foreach (KeyValuePair<Int32, string> kvp in param.PossibleValues)
                                {
                                    if (kvp.Value.Equals(sValue))
                                    {
                                        curValue = kvp.Key;
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    throw (new ArgumentException("The value " + sValue +
                                        " is forbidden for the parameter " + sMnemo));
                                }
                            } break;

                        // Mixed parameters first look for a matching label, then fall back to
                        // parsing the string as a number.
                        case Parameter.enumType.MIXED_TYPE:
                            {
                                // find "curValue" using "var value" in possible values dictionnary
                                foreach (KeyValuePair<Int32, string> kvp in param.PossibleValues)
                                {
                                    if (kvp.Value.Equals(sValue))
                                    {
                                        curValue = kvp.Key;
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    curValue = TransformDisplayedValueToRealValue(sMnemo, sValue);
                                }
                            } break;

                        // For an unknown type curValue stays 0, and 0 is then passed on to the
                        // write.
                        default :
                            { // Nothing to do
                            } break;
                    }
                }

            }
            // The write runs after this method's lock is released and takes AccessLock again.
            return SetParameterCurrentValue( sMnemo, curValue );
        }

        /// <summary>
        /// Helps to get a real value from a displayed value.
        /// </summary>
        /// <param name="sMnemo">: the parameter's mnemonic</param>
        /// <param name="sDispValue">: the parameter's displayed value</param>
        /// <returns>sur parameter value</returns>
        public Int32 TransformDisplayedValueToRealValue(string sMnemo, string sDispValue)
        {
            // Scales the displayed number up by the decimal count. For example, "1.25" with 2
            // decimals gives 125.
            Int32 iCurrVal;
            decimal decVal;
            // The invariant culture requires '.' as the decimal separator. Text that is not a
            // number throws FormatException.
            decVal = Convert.ToDecimal(sDispValue, CultureInfo.InvariantCulture);
            UInt32 nDec = GetParameterNumberOfDecimal(sMnemo);
            // calcule Nb decimal
            for (int i = 0; i < nDec; i++)
            {
                decVal *= 10;
            }
            // Rounds to the nearest integer with ties to even, so "1.235" with 2 decimals gives
            // 124 and "1.225" gives 122. Results outside the Int32 range throw OverflowException.
            iCurrVal = Convert.ToInt32(decVal, CultureInfo.InvariantCulture);
            return iCurrVal;
        }

        /// <summary>
        /// Reverses the scaling. For example, 125 with 2 decimals gives "1.25", and -5 with 1
        /// decimal gives "-0.5".
        /// </summary>
        public string TransformRealValueToDisplayedValue(string sMnemo, Int32 iRealValue)
        {
            string sDispValue = string.Empty;
            decimal decVal;
            decVal = Convert.ToDecimal(iRealValue, CultureInfo.InvariantCulture);
            UInt32 nDec = GetParameterNumberOfDecimal(sMnemo);
            // calcule Nb decimal
            for (int i = 0; i < nDec; i++)
            {
                decVal /= 10;
            }
            // The invariant culture keeps '.' as the separator, which matches the parsing
            // direction.
            sDispValue = Convert.ToString(decVal, CultureInfo.InvariantCulture);
            return sDispValue;
        }

        /// <summary>
        /// Stores the caller's list object itself without locking, so later changes the caller
        /// makes to that list affect reads and writes here.
        /// </summary>
        public void SetMonitoredParameters(List<string> monitoredParameters_m)
        {
            monitoredParameters = monitoredParameters_m;
        }

        public bool GetParameterSignedStatus(string sMnemo)
        {
            bool bResult = false;
            // Gives the same answer as IsParameterSigned but without taking AccessLock.
            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                bResult = m_dicoParameterByMenmo[sMnemo].IsSigned;
            }
            return bResult;
        }

        public string GetParameterPossibleValuesDicoName(string sMnemo)
        {
            // An unknown mnemonic gives null here, not an empty string.
            string val = null;
            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                val = m_dicoParameterByMenmo[sMnemo].PossibleValuesDicoName;
            }
            return val;
        }

        /// <summary>
        /// Helps to know the possible values of the combobox content for a parameter widget.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The possible values.
        /// </returns>
        public Dictionary<Int32, string> GetParameterPossibleValues(string sMnemo)
        {
            // An unknown mnemonic gives null. Parameters that never loaded possible values keep
            // whatever the Parameter object holds.
            Dictionary<Int32, string> val = null;

            lock (AccessLock)
            {
                if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
                {
                    val = m_dicoParameterByMenmo[sMnemo].PossibleValues;
                }
            }

            return val;
        }

        /// <summary>
        /// Helps to reset the status of a parameter widget.
        /// </summary>
        public void ResetModifiedParameterStatus()
        {
            // Runs without AccessLock. Objects shared by alias keys are simply cleared twice.
            foreach (KeyValuePair<string, Parameter> kvp in m_dicoParameterByMenmo)
            {
                kvp.Value.ParameterModifiedStatus = false;
            }
        }

        /// <summary>
        /// Helps to get parameters modified till the last write operation.
        /// </summary>
        /// <returns>
        /// list of the parameters modified.
        /// </returns>
        public List<string> GetModifiedParametersAndReset()
        {
            // Lists and clears the flag under the first key met in sorted order. The alias key of
            // the same object then sees the flag already cleared, so each flagged parameter
            // appears under one key only.
            List<string> listModifiedParameters = new List<string>();

            foreach (KeyValuePair<string, Parameter> kvp in m_dicoParameterByMenmo)
            {
                if (kvp.Value.ParameterModifiedStatus)
                {
                    listModifiedParameters.Add(kvp.Key);
                    kvp.Value.ParameterModifiedStatus = false;
                }
            }

            return listModifiedParameters;
        }

        /// <summary>
        /// Helps to get parameters modified till the last write operation.
        /// </summary>
        /// <returns>
        /// list of the parameters modified.
        /// </returns>
        public List<string> GetParametersThatHaveBeenModified()
        {
            // Asks the native side which parameters the last value write changed. The list
            // includes ones changed by consistency rules.
            string retBuffer = string.Empty;

            lock (AccessLock)
            {
                IntPtr pParametersModifiedDuringWriting = IntPtr.Zero;
                pParametersModifiedDuringWriting =
                    WrapperFunctionExecutor.GetParametersModifiedDuringTheLastWritingOfParameterValue(m_pParamterMangement);

                if (pParametersModifiedDuringWriting != IntPtr.Zero)
                {
                    // The ANSI text is copied before the native buffer is released through the
                    // same instance.
                    retBuffer = Marshal.PtrToStringAnsi(pParametersModifiedDuringWriting);
                    WrapperFunctionExecutor.ReleaseStringMemory(m_pParamterMangement,
                        pParametersModifiedDuringWriting);
                }
            }

            // Parsing happens outside the lock, with trimming. An empty buffer gives one empty
            // name, which UpdateParametersProperties skips.
            return RetrieveMnemoListFromStringForPS3(retBuffer);
        }

        /// <summary>
        /// Helps to get the min value as a displayed value for parameter widget.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The displayed minimal value to display.
        /// </returns>
        public string GetParameterDisplayedMinValue(string sMnemo)
        {
            // Only numerical and mixed parameters have a displayed minimum. Every other type gives
            // an empty string.
            string dispValue = string.Empty;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                switch (m_dicoParameterByMenmo[sMnemo].Type)
                {
                    case Parameter.enumType.NUMERICAL_TYPE:
                    case Parameter.enumType.MIXED_TYPE:
                        {
                            Int32 minValue = GetNumericalParameterMinValue(sMnemo);
                            dispValue = TransformRealValueToDisplayedValue(sMnemo, minValue);
                        }
                        break;

                    case Parameter.enumType.REGISTER_TYPE:
                    case Parameter.enumType.UNKNOWN_TYPE:
                    case Parameter.enumType.LIST_TYPE:
                    case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    default:
                        {
                        } break;
                }
            }

            return dispValue;
        }

        /// <summary>
        /// Helps to get the max value as a displayed value for parameter widget.
        /// </summary>
        /// <param name="sMnemo"> 
        /// the parameter's mnemonic.
        /// </param>
        /// <returns>
        /// The displayed maximal value to display.
        /// </returns>
        public string GetParameterDisplayedMaxValue(string sMnemo)
        {
            // Follows the same pattern as the displayed minimum, applied to the cached maximum.
            string dispValue = string.Empty;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                switch (m_dicoParameterByMenmo[sMnemo].Type)
                {
                    case Parameter.enumType.NUMERICAL_TYPE:
                    case Parameter.enumType.MIXED_TYPE:
                        {
                            Int32 maxValue = GetNumericalParameterMaxValue(sMnemo);
                            UInt32 nbDec = GetParameterNumberOfDecimal(sMnemo);
                            dispValue = TransformRealValueToDisplayedValue(sMnemo, maxValue);
                        }
                        break;

                    case Parameter.enumType.REGISTER_TYPE:
                    case Parameter.enumType.UNKNOWN_TYPE:
                    case Parameter.enumType.LIST_TYPE:
                    case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    default:
                        {
                        } break;
                }
            }

            return dispValue;
        }

        public string GetParameterDisplayedDefaultValue(string sMnemo)
        {
            // List, register and unknown types show the raw default as a plain integer formatted
            // by the current culture, without decimal scaling.
            string dispValue = string.Empty;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                switch (m_dicoParameterByMenmo[sMnemo].Type)
                {
                    case Parameter.enumType.NUMERICAL_TYPE:
                    case Parameter.enumType.MIXED_TYPE:
                        {
                            Int32 defValue = GetParameterDefaultValue(sMnemo);
                            dispValue = TransformRealValueToDisplayedValue(sMnemo, defValue);
                        }
                        break;

                    case Parameter.enumType.UNKNOWN_TYPE:
                    case Parameter.enumType.LIST_TYPE:
                    case Parameter.enumType.REGISTER_TYPE:
                    case Parameter.enumType.MULTIPLE_LIST_TYPE:
                        {
                            dispValue = GetParameterDefaultValue(sMnemo).ToString();
                        } break;

                    default:
                        break;
                }
            }

            return dispValue;
        }

        public string GetParameterDisplayedValue(string sMnemo, Int32 curValue)
        {
            // Formats the value passed in, not the cached one, using the same type rules as the
            // displayed current value.
            string dispValue = string.Empty;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                switch (m_dicoParameterByMenmo[sMnemo].Type)
                {
                    case Parameter.enumType.NUMERICAL_TYPE:
                    case Parameter.enumType.MIXED_TYPE:
                        {
                            dispValue = TransformRealValueToDisplayedValue(sMnemo, curValue);
                        }
                        break;

                    case Parameter.enumType.UNKNOWN_TYPE:
                    case Parameter.enumType.LIST_TYPE:
                    case Parameter.enumType.REGISTER_TYPE:
                    case Parameter.enumType.MULTIPLE_LIST_TYPE:
                        {
                            dispValue = curValue.ToString();
                        }
                        break;

                    default:
                        break;
                }
            }

            return dispValue;
        }

        public string GetParameterDisplayedCurrentValue(string sMnemo)
        {
            // Reads the cached current value, which for monitored parameters may never have been
            // read back from the native instance.
            string dispValue = string.Empty;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                switch (m_dicoParameterByMenmo[sMnemo].Type)
                {
                    case Parameter.enumType.NUMERICAL_TYPE:
                    case Parameter.enumType.MIXED_TYPE:
                        {
                            Int32 curValue = GetParameterCurrentValue(sMnemo);
                            dispValue = TransformRealValueToDisplayedValue(sMnemo, curValue);
                        }
                        break;

                    case Parameter.enumType.UNKNOWN_TYPE:
                    case Parameter.enumType.LIST_TYPE:
                    case Parameter.enumType.REGISTER_TYPE:
                    case Parameter.enumType.MULTIPLE_LIST_TYPE:
                        {
                            dispValue = GetParameterCurrentValue(sMnemo).ToString();
                        } break;

                    default:
                        break;
                }
            }

            return dispValue;
        }

        public string getParameterUnitId(string sMnemo)
        {
            // Returns the same UnitName as GetParameterUnitName, but without the lock, and gives
            // null instead of an empty string for an unknown mnemonic.
            string unitId = null;

            if (m_dicoParameterByMenmo.ContainsKey(sMnemo))
            {
                unitId = m_dicoParameterByMenmo[sMnemo].UnitName;
            }

            return unitId;
        }

        /// <summary>
        /// Helps to disable consistency checks 
        /// </summary>
        /// <returns>
        /// True if no error occurred
        /// </returns>
        public bool DisableConsistency()
        {
            // Skips the native call when no instance exists. ConsistencyDisabled is then set to
            // the outcome, so a failed or skipped disable leaves it false.
            bool disableSuccess = false;

            lock (AccessLock)
            {
                if (m_pParamterMangement != IntPtr.Zero)
                {
                    disableSuccess = WrapperFunctionExecutor.DisableConsistency(m_pParamterMangement);
                }
            }

            ConsistencyDisabled = disableSuccess;

            return disableSuccess;
        }

        /// <summary>
        /// Helps to enable consistency checks
        /// </summary>
        /// <returns>
        /// True if no error occurred
        /// </returns>
        public bool EnableConsistency()
        {
            bool enableSuccess = false;

            lock (AccessLock)
            {
                if (m_pParamterMangement != IntPtr.Zero)
                {
                    enableSuccess = WrapperFunctionExecutor.EnableConsistency(m_pParamterMangement);
                }
            }

            // The flag is cleared even when the native enable fails or is skipped.
            ConsistencyDisabled = false;

            return enableSuccess;
        }

        #endregion

    }
}
