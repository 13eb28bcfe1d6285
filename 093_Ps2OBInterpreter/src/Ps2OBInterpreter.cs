using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.IO.IsolatedStorage;
using ArchitectureLayer.Architecture;
using ATV71Dtm.Services.Common.Common;
using LibraryManager = ATH2xxInterpreter.LibraryManager;
using System.ComponentModel;

namespace Ps2OBInterpreter
{

    /// <summary>
    /// The Ps2OB (Ps2 Object Base) Interpreter.
    /// This interpreter is specialy made to work with the PS2OBWrapper.dll and the GP.dll and some configuration files.
    /// It abstracts the implementation of the GP.dll.
    /// </summary>
    public class Ps2OBInterpreter : IPs2OBInterpreter
    {
        #region Constants

        /// <summary>
        /// Default display name for a value that has no mnemonic, as parameter mnemonic,
        /// underscore, value. For example "ACC" and 3 give "ACC_3".
        /// </summary>
        private const String _DefaultEnumIdFormat = @"{0}_{1}";

        #endregion Constants
        #region Member Variables

        /// <summary>
        /// Maps each native PAM instance handle to the isolated storage file name created for it,
        /// so the file can be found again when that instance is destroyed.
        /// </summary>
        private Dictionary<IntPtr, String> m_gpDLL;                            // temporary DLL file names
        #endregion Member Variables

        #region Members

        /// <summary>
        /// Native PAM instance handle passed to every wrapper call. IntPtr.Zero means no instance
        /// exists yet or it has been finalized.
        /// </summary>
        protected IntPtr m_pParameterManagement = IntPtr.Zero;                        // "IPam *"
        private IntPtr wrapperDllHandle = IntPtr.Zero;

        protected IKernel kernel;

        #endregion Members

        #region Constructors
        public Ps2OBInterpreter(IKernel _kernel)
        {
            kernel = _kernel;

            m_gpDLL = new Dictionary<IntPtr, string>();

        }
        #endregion Constructors

        #region Implementation of IPs2OBInterpreter
        /// <summary>
        /// Casts a unsigned short to integer. The conversion is made regarding the the isSigned parameter 
        /// (when true, returns the signed value of the unsigned, when false, returns the plain cast)
        /// </summary>
        /// <param name="value">the value to cast</param>
        /// <param name="isSigned">the isSigned argument</param>
        /// <returns>the integer converted from the unsigned short</returns>
        public int unformat16(ushort value, bool isSigned)
        {
            // A signed parameter reinterprets the 16 bits as a short. For example 0xFFFF gives -1
            // and 0x8000 gives -32768.
            if (isSigned)
            {
                return (short)value;
            }

            // An unsigned parameter is widened without a sign, so 0xFFFF stays 65535.
            return value;
        }
        /// <summary>
        /// Casts an integer to an unsigned shirt converting it regarding the the isSigned parameter 
        /// (when signed value is true : make sure the value is in the limits of the signed type then cast it) :
        /// when SignedValue is false : then cast the value, eliminating overflow (and eliminating all bits of the integer but
        /// the last 16 ones
        /// </summary>
        /// <param name="value">the value to cast</param>
        /// <param name="isSigned">the isSigned argument</param>
        /// <returns>the unsigned converted from the integer signed regularised</returns>
        public ushort format16(int value, bool isSigned)
        {
            // signed short
            if (isSigned)
            {
                // Signed values are clamped rather than wrapped. For example -40000 becomes
                // 0x8000, the bit pattern of -32768.
                if (value < short.MinValue)
                {
                    return unchecked((ushort)short.MinValue);
                }

                // For example 40000 is clamped to 32767 (0x7FFF).
                if (value > short.MaxValue)
                {
                    return (ushort)short.MaxValue;
                }

                // An in-range negative value keeps its 16-bit two's complement pattern, so -1
                // becomes 0xFFFF. On the unsigned path the high bits are dropped, so 70000 becomes
                // 4464.
                return (ushort)value;
            }

            // unsigned short
            return (ushort)value;
        }
        /// <summary>
        /// Remove all GP Files From IsolatedStorage
        /// </summary>
        private void CleanInstanceGP()
        {
            // Uses the same user and assembly scoped store as CreateInstanceGP, and deletes every
            // file in it, not only the ones this instance created.
            IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
            String[] strFilesNames = isoFile.GetFileNames("*");
            foreach (string fileName in strFilesNames)
            {
                // A delete failure is logged and skipped so that one undeletable file does not
                // stop the rest of the cleanup.
                try
                {
                    isoFile.DeleteFile(fileName);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.ToString());
                }
            }

        }
        /// <summary>
        /// Create an instance of the PAM.
        /// When the data folder is zipped, the gp.dll and libexpat.dll are extracted to the IsolatedStorage.
        /// Otherwise the gp.dll is copied to a temporary IsolatedStorage file that will be the "GP.dll" sceen by the PAM.
        /// </summary>
        /// <param name="gpDllPath">the gp.dll file path</param>
        /// <param name="gpFilePath">the .gp file path</param>
        /// <returns>the instance of the PAM</returns>
        private IntPtr CreateInstanceGP(string gpDllPath, string gpFilePath)
        {
            IntPtr instanceGP = IntPtr.Zero;
            String[] gpTemporaryGPDLLFile = null;
            String[] gpTemporaryGPExpatDLLFile = null;

            string gpFolderPath = Path.GetDirectoryName(gpDllPath);
            // gpFilePath is reused to hold the libexpat.dll path beside the gp.dll, so the value
            // passed in is not read by this method.
            gpFilePath = gpFolderPath + @"\libexpat.dll";

            string fullGPDllPath = kernel != null ? kernel.GetFullAbsoluteDataPath(null, gpDllPath) : gpDllPath;

            // zipped data
            if (kernel != null && kernel.FilesManager.DataFolderZipped)
            {
                // When an extracted entry exists, element 0 is used as the path to load. Element
                // 1, when present, is the name recorded for deletion in DestroyInstanceGP.
                gpTemporaryGPDLLFile = kernel.FilesManager.ExtractFileToIsoLatedStorage(fullGPDllPath);
                gpTemporaryGPExpatDLLFile = kernel.FilesManager.ExtractFileToIsoLatedStorage(gpFilePath,"libexpat.dll");

                if (gpTemporaryGPDLLFile != null && gpTemporaryGPDLLFile.Length > 0)
                {
                    gpDllPath = gpTemporaryGPDLLFile[0];
                }

                if (gpTemporaryGPExpatDLLFile != null && gpTemporaryGPExpatDLLFile.Length > 0)
                {
                    gpFolderPath = Path.GetDirectoryName(gpTemporaryGPExpatDLLFile[0]);
                }

                // libexpat.dll was not extracted but lies beside the gp.dll
                if (gpTemporaryGPExpatDLLFile!=null&&gpTemporaryGPExpatDLLFile[0] == null && File.Exists(Path.GetDirectoryName(gpDllPath) + @"\libexpat.dll"))
                {
                    // Falls back to the gp.dll folder so the native side can still find
                    // libexpat.dll there.
                    gpFolderPath = Path.GetDirectoryName(gpDllPath);
                }

                // The second argument is the folder in which the native library looks for
                // libexpat.dll.
                instanceGP = Wrapper.pam_create_instance(gpDllPath, gpFolderPath);	//send the gp.dll path and the tmp gp file path

                if (instanceGP != IntPtr.Zero)
                {
                    // The temporary name is recorded only for a valid handle and only when
                    // extraction returned a second element. Otherwise no file is deleted when this
                    // instance is destroyed.
                    if (gpTemporaryGPDLLFile != null && gpTemporaryGPDLLFile.Length > 1)
                    {
                        m_gpDLL.Add(instanceGP, gpTemporaryGPDLLFile[1]);
                    }
                }
            }

                // NOT zipped data, still isolated storage temp file to simulate configfiles as .zip
            else
            {
                IsolatedStorageFile isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
                string gpTempFileName = Path.GetRandomFileName();
                IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(gpTempFileName, FileMode.Create, isoFile);    //creates a GP file in the storage

                // Reads the store's private m_FullPath field through reflection to get a physical
                // path the native loader can open. This depends on the framework's internal field
                // name and throws if that field is absent.
                string root_dir = isoStream.GetType().GetField("m_FullPath", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue(isoStream).ToString();

                FileStream filestreamGp = new FileStream(fullGPDllPath, FileMode.Open, FileAccess.Read, FileShare.Read); //opens the GP file we want to use
                // The whole gp.dll is copied through one buffer with a single Read call. int.Parse
                // throws if the length exceeds int.MaxValue.
                Byte[] buffer = new Byte[filestreamGp.Length];
                filestreamGp.Read(buffer, 0, int.Parse(filestreamGp.Length.ToString()));	// Copy the data (from the GP.dll)
                isoStream.Write(buffer, 0, int.Parse(filestreamGp.Length.ToString()));	// Write the data (in the GP file.dll)
                isoStream.Close();							//Closes My Commpnents
                filestreamGp.Close();						//Closes My Commpnents

                // The native side loads the isolated storage copy, not the file in the data
                // folder.
                instanceGP = Wrapper.pam_create_instance(root_dir, gpFolderPath);
                if (instanceGP != IntPtr.Zero)
                {
                    // The random file name is kept so that CleanInstanceGP or DestroyInstanceGP
                    // can remove it.
                    m_gpDLL.Add(instanceGP, gpTempFileName);
                }

            }
            return instanceGP;
        }
        /// <summary>
        /// Destroy a PAM instance.
        /// </summary>
        /// <param name="pParamterManagement">the PAM instance</param>
        private void DestroyInstanceGP(IntPtr pParamterManagement)
        {
            try
            {
                // Temporary files are deleted only in zipped mode and only for handles recorded in
                // m_gpDLL. libexpat.dll is always deleted under its fixed name.
                if (kernel != null && kernel.FilesManager.DataFolderZipped && m_gpDLL.ContainsKey(pParamterManagement))
                {
                    string fileGpDll = m_gpDLL[pParamterManagement];
                    kernel.FilesManager.DeleteIsolatedStorageFile(fileGpDll);
                    kernel.FilesManager.DeleteIsolatedStorageFile(@"libexpat.dll");
                }

                // works for both kernel.FileManager. zipped or not since the IsolatedStorage has only been used on zipped
                Wrapper.pam_destroy_instance(pParamterManagement);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
            finally
            {
                // in any case, cleans the member of temporary isolated storage GP dll created filename
                m_gpDLL.Remove(pParamterManagement);
                // This clears only the local copy of the handle. FinalizePam resets the field
                // itself.
                pParamterManagement = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Load the Device Description into the GP.dll . 
        /// To be used we must have create a PAM instance before.
        /// </summary>
        /// <param name="xmlPath">the path of the xml file</param>
        /// <returns>true if success, otherwise false</returns>
        private bool LoadDeviceDescription(string xmlPath)
        {
            bool bIsSuccess = true;
            string fileBuffer;

            if (kernel != null && kernel.FilesManager.DataFolderZipped)
            {
                fileBuffer = kernel.FilesManager.BuildStringReader(xmlPath);
            }
            else
            {
                fileBuffer = File.ReadAllText(xmlPath);
            }

            // The length passed is the string's character count, not a byte count.
            bIsSuccess = Wrapper.load_device_description(m_pParameterManagement, fileBuffer, fileBuffer.Length);

            return bIsSuccess;
        }
        /// <summary>
        /// Initialize the PAM for the RV12 passed in parameter.
        /// </summary>
        /// <param name="gpFilePath"></param>
        /// <param name="gpDllPath"></param>
        /// <returns></returns>
        public bool InitializePam(string gpFilePath, string gpDllPath)
        {
            bool bResult = false;
            bool bReturn = false;

            // Compute full path for Pam wrapper library (the gp.dll modified)
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            // CodeBase is a file URI, so its path is unescaped to turn sequences such as %20 back
            // into characters before it is used as a directory.
            string path = Uri.UnescapeDataString(uri.Path);
            var pam_wrapper_path = Path.GetDirectoryName(path) + @"\PS2OBWrapper.dll";

            string fullGPDllPath = Path.GetDirectoryName(path) + @"\" + gpDllPath;
            string fullGPExpatDllPath = Path.GetDirectoryName(fullGPDllPath) + @"\libexpat.dll";

            // Integrity check for the gp.dll, the libexpat.dll and the wrapper
            //Test if IT IS zipped or not
            if (kernel != null && kernel.FilesManager.DataFolderZipped)
            {
                // zipped file
                String[] extractedFile = kernel.FilesManager.ExtractFileToIsoLatedStorage(fullGPDllPath);
                if (extractedFile != null && extractedFile.Length > 0)
                {
                    fullGPDllPath = extractedFile[0];
                }

                extractedFile = kernel.FilesManager.ExtractFileToIsoLatedStorage(fullGPExpatDllPath);
                fullGPExpatDllPath = extractedFile[0];
            }

            // All three files must match one of the accepted hash keys. The && chain stops at the
            // first mismatch, and the wrapper library is loaded only after all three have passed.
            bResult = ChecksumValidator.ValidateChecksum(fullGPDllPath, ChecksumManager.PossibleOHashKeys);
            bResult = bResult && ChecksumValidator.ValidateChecksum(fullGPExpatDllPath, ChecksumManager.PossibleOHashKeys);
            bResult = bResult && ChecksumValidator.ValidateChecksum(pam_wrapper_path, ChecksumManager.PossibleOHashKeys);

            if (bResult)
            {
                wrapperDllHandle = LibraryManager.LibraryLoader(pam_wrapper_path);
            }

            if (!bResult)
            {
                // A failed check returns false before any file is cleaned up or any native
                // instance is created.
                return bResult;
            }

            if (kernel != null)
            {
                gpFilePath = kernel.GetFullAbsoluteDataPath(null, gpFilePath);
            }


            // Empties the isolated store before creating the instance so that files left from
            // earlier runs do not pile up.
            CleanInstanceGP();

            //Create a Param Manager Instance
            if ((m_pParameterManagement = CreateInstanceGP(gpDllPath, gpFilePath)) != IntPtr.Zero)
            {
                //Load the GP Into your Param Manager
                if (LoadDeviceDescription(gpFilePath))
                {
                    bResult = true;
                }
            }
            else
            {
                // A zero handle throws instead of returning false, so callers must handle both
                // outcomes.
                throw new ArgumentException("The PAM has not been instanciated Correctly");
            }

            //To test if exception are not throw
            if (!bResult)
            {
                // A failed description load releases the instance. FinalizePam also sets kernel to
                // null, after which the zipped-data branches are no longer taken.
                FinalizePam();
            }
            else
            {
                bReturn = true;
            }
            return bReturn;
        }
        /// <summary>
        /// Finalize the PAM properly.
        /// </summary>
        public void FinalizePam()
        {
            DestroyInstanceGP(m_pParameterManagement);
            m_pParameterManagement = IntPtr.Zero;
            // With kernel set to null, later calls treat the data folder as not zipped.
            kernel = null;

            if(wrapperDllHandle!= IntPtr.Zero)
            {
                LibraryManager.LibraryUnLoader(wrapperDllHandle);
                wrapperDllHandle = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Reads a parameter with its logical address.
        /// </summary>
        /// <param name="parameterValue">a uint passed by ref to deal back the value of the parameter</param>
        /// <param name="parameterAddress">the logical address of the parameter</param>
        /// <returns>true if the action succeeded, false otherwise</returns>
        public bool read_value32(ref uint parameterValue, ushort parameterAddress)
        {
            bool bIsSuccess = false;

            bIsSuccess = Wrapper.read_value32(m_pParameterManagement, ref parameterValue, parameterAddress);
            return bIsSuccess;
        }
        /// <summary>
        /// Writes a value for a parameter with its logical address
        /// </summary>
        /// <param name="parameterValue">the value of the parameter</param>
        /// <param name="parameterAddress">the logical adress of the parameter</param>
        /// <returns>true if the action succeeded, false otherwise</returns>
        public bool write_value32(uint parameterValue, ushort parameterAddress)
        {
            bool bIsSuccess = false;
            bIsSuccess = Wrapper.write_value32(m_pParameterManagement, parameterValue, parameterAddress);
            return bIsSuccess;
        }
        /// <summary>
        /// Resets the Altivar 71 n its factory settings
        /// </summary>
        /// <returns>true if the action succeeded, false otherwise</returns>
        public bool ResetToFactorySettings()
        {
            bool bIsSuccess = false;

            bIsSuccess = Wrapper.back_to_factory_settings(m_pParameterManagement);

            return bIsSuccess;
        }
        /// <summary>
        /// Enquires the use of the signed value types or not.
        /// </summary>
        /// <param name="parameterAddress">the logical address of the parameter</param>
        /// <returns>true if the parameter can be signed</returns>
        public bool IsSigned(ushort parameterAddress)
        {
            bool bIsSigned = false;

            Wrapper.is_signed(m_pParameterManagement, ref bIsSigned, parameterAddress);
            return bIsSigned;
        }
        /// <summary>
        /// Gets the current value of a numerical parameter with its logical address
        /// </summary>
        /// <param name="parameterAddress">the logical address of the parameter</param>
        /// <returns>the current value</returns>
        public int GetParameterCurrentValue(ushort parameterAddress)
        {
            uint value = 0;

            read_value32(ref value, parameterAddress);
            // The cast reinterprets the 32 bits, so 0xFFFFFFFF becomes -1.
            return (int)value;
        }
        /// <summary>
        /// Gets the current displayed vlaue of a parameter.
        /// </summary>
        /// <returns>the value as string</returns>
        public string GetParameterDisplayedCurrentValue(ushort parameterAddress)
        {
            string DisplayedCurrentValue = String.Empty;
            Int32 currentValue = -1;

            // Each call asks the native library for the type, and the value is then read again
            // inside each branch.
            switch (GetParameterType(parameterAddress))
            {
                case Parameter.enumType.NUMERICAL_TYPE:
                    // get current value
                    currentValue = GetParameterCurrentValue(parameterAddress);

                    // transform with the numofdecimal 
                    DisplayedCurrentValue = TransformRealValueToDisplayedValue(parameterAddress, currentValue);
                    break;

                case Parameter.enumType.MIXED_TYPE:
                    currentValue = GetParameterCurrentValue(parameterAddress);

                    {
                        string sEnumDicoName = string.Empty;
                        DisplayedCurrentValue = GetEnumMnemonic(currentValue, parameterAddress, ref sEnumDicoName);
                        // For a mixed parameter, a value that has a list mnemonic is shown by that
                        // name. Any other value is shown as a number scaled by the parameter's
                        // decimal count.
                        if (String.IsNullOrEmpty(DisplayedCurrentValue))
                        {
                            DisplayedCurrentValue = TransformRealValueToDisplayedValue(parameterAddress, currentValue);

                        }
                    }
                    break;

                case Parameter.enumType.LIST_TYPE:
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    currentValue = GetParameterCurrentValue(parameterAddress);
                    {
                        string sEnumDicoName = string.Empty;
                        DisplayedCurrentValue = GetEnumMnemonic(currentValue, parameterAddress, ref sEnumDicoName);
                    }

                    break;

                case Parameter.enumType.UNKNOWN_TYPE:
                case Parameter.enumType.REGISTER_TYPE:
                    // set the raw value
                    DisplayedCurrentValue = ((GetParameterCurrentValue(parameterAddress))).ToString();
                    break;
            }

            return DisplayedCurrentValue;


        }
        /// <summary>
        /// Gets the Minumum Value of a parameter.
        /// </summary>
        /// <returns>the minimum value</returns>
        public int GetNumericalParameterMinValue(ushort parameterAddress)
        {
            uint minimum = 0;
            uint maximum = 0;
            // Both bounds are fetched but only the minimum is returned. The cast to int turns
            // unsigned values above int.MaxValue negative.
            Wrapper.get_range32(m_pParameterManagement, ref minimum, ref maximum, parameterAddress);

            return (int)minimum;
        }
        /// <summary>
        /// Gets the displayed Minumum Value of a parameter.
        /// </summary>
        /// <returns>the minimum value, as string</returns>
        public string GetParameterDisplayedMinValue(ushort parameterAddress)
        {
            string DisplayedMinValue = String.Empty;

            switch (GetParameterType(parameterAddress))
            {
                case Parameter.enumType.NUMERICAL_TYPE:
                case Parameter.enumType.MIXED_TYPE:
                    int MinValue = GetNumericalParameterMinValue(parameterAddress);
                    // transform with the numofdecimal and then displays it
                    DisplayedMinValue = TransformRealValueToDisplayedValue(parameterAddress, MinValue);

                    break;

                // Any type not handled above, including LIST_TYPE, leaves the displayed minimum
                // empty.
                case Parameter.enumType.UNKNOWN_TYPE:
                    break;
                case Parameter.enumType.REGISTER_TYPE:
                    break;
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    break;
            }


            return DisplayedMinValue;

        }
        /// <summary>
        /// Gets the maximum vlaue of the parameter
        /// </summary>
        /// <returns>the maximum value that where seted in the xml file</returns>
        public int GetNumericalParameterMaxValue(ushort parameterAddress)
        {
            uint minimum = 0;
            uint maximum = 0;
            Wrapper.get_range32(m_pParameterManagement, ref minimum, ref maximum, parameterAddress);

            return (int)maximum;
        }
        /// <summary>
        /// Gets the maximum displayed value of the parameter
        /// </summary>
        /// <returns>the maximum value, as string</returns>
        public string GetParameterDisplayedMaxValue(ushort parameterAddress)
        {

            string DisplayedMaxValue = String.Empty;

            switch (GetParameterType(parameterAddress))
            {
                case Parameter.enumType.NUMERICAL_TYPE:
                case Parameter.enumType.MIXED_TYPE:

                    int MaxValue = GetNumericalParameterMaxValue(parameterAddress);
                    DisplayedMaxValue = this.TransformRealValueToDisplayedValue(parameterAddress, MaxValue);

                    break;

                // Any type not handled above, including LIST_TYPE, leaves the displayed maximum
                // empty.
                case Parameter.enumType.UNKNOWN_TYPE:
                    break;
                case Parameter.enumType.REGISTER_TYPE:
                    break;
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    break;
            }


            return DisplayedMaxValue;
        }

        public Parameter.enumType GetParameterType(ushort modbusAddress)
        {
            Parameter.enumType type = Parameter.enumType.UNKNOWN_TYPE;
            int iType = 0;
            int safetyType = 0;
            int storageType = 0;

            // If the native call fails, the type stays UNKNOWN_TYPE. On success, the native
            // integer is cast directly, so its numbering must match Parameter.enumType.
            if (Wrapper.get_types(m_pParameterManagement, ref iType, ref safetyType, ref storageType, modbusAddress))
            {
                type = (Parameter.enumType)iType;
            }

            return type;

        }
        /// <summary>
        /// Gets the Number Of Decimal for a parameter.
        /// </summary>
        /// <returns>the number of decimals</returns>
        public int GetParameterNumberOfDecimal(ushort parameterAddress)
        {
            int numberOfDecimals = 0;
            Wrapper.get_number_of_decimals(m_pParameterManagement, ref numberOfDecimals, parameterAddress);

            return numberOfDecimals;
        }
        /// <summary>
        /// Gets the Default value of a numerical parameter.
        /// </summary>
        /// <returns>the default value (when success) </returns>
        public UInt16 GetNumericalParameterDefaultValue(UInt16 parameterAddress)
        {
            ushort defaultValue = 0;
            bool hasDefaultValue = false;

            // hasDefaultValue is not checked. When the native side writes nothing, the returned
            // default is 0.
            Wrapper.get_default_value(m_pParameterManagement, ref hasDefaultValue, ref defaultValue, parameterAddress);
            return defaultValue;
        }
        /// <summary>
        /// Gets the Default displayed value of a parameter.
        /// </summary>
        /// <returns>the default value (when success) </returns>
        public String GetParameterDisplayedDefaultValue(ushort parameterAddress)
        {
            string displayedDefaultValue = String.Empty;
            Int32 DefaultValue = -1;

            switch (GetParameterType(parameterAddress))
            {
                case Parameter.enumType.NUMERICAL_TYPE:
                    // The default is 16 bits wide and is widened here according to the
                    // parameter's sign, so 0xFFFF is displayed as -1 for a signed parameter.
                    DefaultValue = unformat16(GetNumericalParameterDefaultValue(parameterAddress), IsSigned(parameterAddress));

                    // transform with the numofdecimal and then displays it
                    displayedDefaultValue = TransformRealValueToDisplayedValue(parameterAddress, DefaultValue);

                    break;

                case Parameter.enumType.MIXED_TYPE:
                    DefaultValue = unformat16(GetNumericalParameterDefaultValue(parameterAddress), IsSigned(parameterAddress));
                    {
                        string sEnumDicoName = string.Empty;
                        displayedDefaultValue = GetEnumMnemonic(DefaultValue, parameterAddress, ref sEnumDicoName);

                        if (String.IsNullOrEmpty(displayedDefaultValue))
                        {
                            displayedDefaultValue = TransformRealValueToDisplayedValue(parameterAddress, DefaultValue);
                        }
                    }
                    break;

                case Parameter.enumType.LIST_TYPE:
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    DefaultValue = unformat16(GetNumericalParameterDefaultValue(parameterAddress), IsSigned(parameterAddress));
                    {
                        string sEnumDicoName = string.Empty;
                        displayedDefaultValue = GetEnumMnemonic(DefaultValue, parameterAddress, ref sEnumDicoName);
                    }
                    break;

                case Parameter.enumType.UNKNOWN_TYPE:
                case Parameter.enumType.REGISTER_TYPE:
                    // set the raw value
                    displayedDefaultValue = GetNumericalParameterDefaultValue(parameterAddress).ToString();
                    break;
            }

            return displayedDefaultValue;



        }
        /// <summary>
        /// Gets the possible values of a parameter
        /// </summary>
        /// <returns>A Dictionary with Int32 for the Actual Values and strings
        /// as the displayed possible values of the parameter. </returns>
        public Dictionary<Int32, string> GetParameterPossibleValues(ushort parameterAddress)
        {
            Dictionary<Int32, string> dicoValues = new Dictionary<Int32, string>();
            int nvalues = 0;
            string sDicoName = string.Empty;

            if (getParameterAuthorizedValues(parameterAddress, ref dicoValues, ref nvalues, ref sDicoName))
            {
                // The loop runs over a copy of the keys, because assigning to the dictionary while
                // enumerating its own Keys throws.
                foreach (int iValue in new List<int>(dicoValues.Keys))
                {
                    if (String.IsNullOrEmpty(dicoValues[iValue]))
                    {
                        // gets default name (param mnemonic + value)
                        try
                        {
                            // For example, parameter "ACC" with an unnamed value 3 gets the name
                            // "ACC_3".
                            dicoValues[iValue] = String.Format(CultureInfo.InvariantCulture, _DefaultEnumIdFormat, Wrapper.get_mnemonic(m_pParameterManagement, parameterAddress), iValue);
                        }
                        catch (Exception)
                        {
                            // well, the default value is... empty
                        }
                    }
                }
            }

            return dicoValues;
        }
        /// <summary>
        /// Private method to get the Authorized values
        /// </summary>
        /// <param name="parameterAddress"></param>
        /// <param name="dicoValues"></param>
        /// <returns></returns>
        private bool getParameterAuthorizedValues(ushort parameterAddress, ref Dictionary<Int32, string> dicoValues, ref int nvalues, ref string sDicoName)
        {
            bool bIsSuccess = false;
            switch (GetParameterType(parameterAddress))
            {
                case Parameter.enumType.LIST_TYPE:
                case Parameter.enumType.MULTIPLE_LIST_TYPE:
                    var nMnemonic = 0;
                    if (Wrapper.get_number_of_list_mnemonics(m_pParameterManagement, ref nMnemonic, parameterAddress))
                    {
                        // Indices run from 0 to nMnemonic-1. Indices the native side rejects are
                        // skipped. Dictionary.Add throws if two indices yield the same value.
                        for (var index = 0; index < nMnemonic; index++)
                        {
                            uint value = 0;
                            var result = Wrapper.is_authorised_value(m_pParameterManagement, index, ref value, parameterAddress);
                            if (result)
                            {
                                string mnemo = GetEnumMnemonic((int)value, parameterAddress, ref sDicoName);

                                dicoValues.Add((int)value, mnemo);
                            }
                        }

                        bIsSuccess = true;
                    }
                    break;

                case Parameter.enumType.MIXED_TYPE:
                    if (Wrapper.get_number_of_mixed_mnemonics(m_pParameterManagement, ref nvalues, parameterAddress))
                    {
                        ushort specificMixedValue = 0;
                        // Each mixed entry's value is converted according to the parameter's sign
                        // before it becomes a key.
                        for (var index = 0; index < nvalues; index++)
                        {
                            specificMixedValue = 0;
                            string mnemo = Wrapper.get_one_mixed_specific_value(m_pParameterManagement, ref specificMixedValue, index, parameterAddress);
                            AddUnformat16sharpToDico(specificMixedValue, parameterAddress, mnemo, ref sDicoName, ref dicoValues);
                        }

                        bIsSuccess = true;
                        
                    }
                    break;
                default:
                    break;

            }

            // When no list prefix was found, the dictionary name falls back to the parameter's own
            // mnemonic.
            if (String.IsNullOrEmpty(sDicoName))
            {
                sDicoName = Wrapper.get_mnemonic(m_pParameterManagement, parameterAddress);
            }

            return (bIsSuccess);
        }

        /// <summary>
        /// Add to dico the converted regarding the signed parameter
        /// </summary>
        /// <param name="specific_value"></param>
        /// <param name="parameterAddress"></param>
        /// <param name="mnemo"></param>
        /// <param name="sDicoName"></param>
        /// <param name="dicoValues"></param>
        private void AddUnformat16sharpToDico(ushort specific_value, ushort parameterAddress, string mnemo, ref string sDicoName, ref Dictionary<Int32, string> dicoValues)
        {
            // mnemonic is prepended with mnemonic list name + '#' when list name is not "LIST_ENUMS"
            int pos = mnemo.IndexOf('#');
            // Only a '#' after the first character marks a list name prefix. For example "LST#ABC"
            // sets the dictionary name to "LST" and adds "ABC".
            if (pos > 0)
            {
                sDicoName = mnemo.Substring(0, pos);
                // strip first part
            }

            // The key honours the sign, so 0xFFFF becomes -1 for a signed parameter. A duplicate
            // key throws from Dictionary.Add.
            dicoValues.Add(unformat16(specific_value, IsSigned(parameterAddress)), mnemo.Substring(pos + 1));
        }
        /// <summary>
        /// Gets the string value of the specific IENUMS enums linked to a parameter
        /// </summary>
        /// <param name="iIndex">the index of the enum</param>
        /// <param name="usLogicalAddress">the address of the parameter</param>
        /// <returns>the string corresponding to the mnemonic that gnt representing the IENUMS value</returns>
        public String GetEnumMnemonic(Int32 iIndex, ushort usLogicalAddress, ref string sDicoName)
        {
            String sEnum = string.Empty;
            string mnemoVal = Wrapper.get_one_list_mnemonic(m_pParameterManagement, iIndex, usLogicalAddress);

            if (mnemoVal != null)
            {
                // mnemonic is prepended with mnemonic list name + '#' when list name is not "LIST_ENUMS"
                int pos = mnemoVal.IndexOf('#');
                // A '#' at position 0 is not treated as a prefix separator, so such a mnemonic is
                // kept whole or compared with the parameter name.
                if (pos > 0)
                {
                    sDicoName = mnemoVal.Substring(0, pos);
                    sEnum = mnemoVal.Substring(pos + 1); // strip first part
                }
                else if (!mnemoVal.Equals(Wrapper.get_mnemonic(m_pParameterManagement, usLogicalAddress)))   // do not return parameter name single values
                {
                    sEnum = mnemoVal;
                }
            }

            return sEnum;
        }

        /// <summary>
        /// Gets the string value of the specific IENUMS enums linked to a parameter
        /// </summary>
        /// <param name="iIndex">the index of the enum</param>
        /// <param name="usLogicalAddress">the address of the parameter</param>
        /// <returns>the string corresponding to the mnemonic that gnt representing the IENUMS value</returns>
        public String GetEnumMnemonicPadded(Int32 iIndex, ushort usLogicalAddress, ref string sDicoName)
        {
            string sEnumChecked = GetEnumMnemonic(iIndex, usLogicalAddress, ref sDicoName);
            // Unlike GetEnumMnemonic, this never returns an empty name. It falls back to
            // mnemonic_value, such as "ACC_3".
            if (String.IsNullOrEmpty(sEnumChecked))
            {
                // gets default name (param mnemonic + value)
                sEnumChecked = String.Format(CultureInfo.InvariantCulture, _DefaultEnumIdFormat, Wrapper.get_mnemonic(m_pParameterManagement, usLogicalAddress), iIndex);
            }

            return sEnumChecked;
        }
        /// <summary>
        /// Transforms the Displayed value into a Real value. Uses the NumOfDecimal.
        /// </summary>
        /// <returns>the Real value</returns>
        public int TransformDisplayedValueToRealValue(ushort modbusAddress, string sDispValue)
        {
            int iRealValue = 0;
            // The input is parsed with the invariant culture, so a point is the decimal separator.
            // Non-numeric text throws FormatException.
            decimal decVal = Convert.ToDecimal(sDispValue, CultureInfo.InvariantCulture);
            uint iNumOfDecimal = (uint)GetParameterNumberOfDecimal(modbusAddress);

            // For example "12.5" with 1 decimal becomes 125.0, and "0.05" with 2 decimals becomes
            // 5.
            for (int i = 0; i < iNumOfDecimal; i++)
            {
                decVal *= 10;
            }

            // Fractions left over after scaling round to the nearest even integer, so 122.5
            // becomes 122 and 123.5 becomes 124. A value outside the int range throws
            // OverflowException.
            iRealValue = Convert.ToInt32(decVal, CultureInfo.InvariantCulture);

            return iRealValue;
        }
        /// <summary>
        /// Transforms the Real value into a Displayed value. Uses the NumOfDecimal.
        /// </summary>
        /// <param name="iRealValue"></param>
        public string TransformRealValueToDisplayedValue(ushort modbusAddress, int iRealValue)
        {
            String sDispValue = String.Empty;
            decimal decVal = Convert.ToDecimal(iRealValue, CultureInfo.InvariantCulture); ;
            uint iNumOfDecimal = (uint)GetParameterNumberOfDecimal(modbusAddress);

            // For example 125 with 1 decimal displays "12.5", and -5 with 2 decimals displays
            // "-0.05".
            for (int i = 0; i < iNumOfDecimal; i++)
            {
                decVal /= 10;
            }
            sDispValue = Convert.ToString(decVal, CultureInfo.InvariantCulture);

            return sDispValue;
        }

        public bool EnableConsistency()
        {
            // Passes straight through to the native instance. It requires InitializePam to have
            // succeeded first.
            return Wrapper.enable_consistency(m_pParameterManagement);
        }

        public bool DisableConsistency()
        {
            return Wrapper.disable_consistency(m_pParameterManagement);
        }
        #endregion Implementation of IPs2OBInterpreter

    }
}
