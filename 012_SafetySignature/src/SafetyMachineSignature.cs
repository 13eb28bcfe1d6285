namespace SafetySignature
{
    /// <summary>
    /// The machine's safety signature that the wizard pages fill, section by section, and that the
    /// report serializes. One instance is shared by the pages and the report.
    /// </summary>
    public class SafetyMachineSignature
    {
        private static SafetyMachineSignature instance;

        public static SafetyMachineSignature GetSafetyMachineSignatureInstance()
        {
            if (instance == null)
            {
                instance = new SafetyMachineSignature();
            }
            return instance;
        }

        public SafetyMachineSignatureGeneralInformation GeneralInformation { get; set; }

        public SafetyMachineSignatureSTOAInfo STOAInfo { get; set; }

        public SafetyMachineSignatureSS1AInfo SS1AInfo { get; set; }

        public SafetyMachineSignatureGDLAInfo GDLAInfo { get; set; }

        public SafetyMachineSignatureTestInfo TestInfo { get; set; }
    }

    /// <summary>
    /// The machine and its drive, from the drive's safety information.
    /// </summary>
    public class SafetyMachineSignatureGeneralInformation
    {
        public bool AddToSignature { get; set; }
        public string Date { get; set; }
        public string DeviceType { get; set; }
        public string DeviceReference { get; set; }
        public string DeviceSerilaNumber { get; set; }
        public string MachineName { get; set; }
        public string CompanyName { get; set; }
        public string EnduserName { get; set; }
        public string Comments { get; set; }
    }

    /// <summary>
    /// The safe torque off function: its activation.
    /// </summary>
    public class SafetyMachineSignatureSTOAInfo
    {
        public bool AddToSignature { get; set; }
        public string ImagePath { get; set; }
        public string Comments { get; set; }
        public string ActivationValue { get; set; }
    }

    /// <summary>
    /// The safe stop 1 function: its activation, trip threshold and standstill level.
    /// </summary>
    public class SafetyMachineSignatureSS1AInfo
    {
        public bool AddToSignature { get; set; }
        public string ImagePath { get; set; }
        public string Comments { get; set; }
        public string Activation { get; set; }
        public string TripThreshold { get; set; }
        public string StandStillLevel { get; set; }
    }

    /// <summary>
    /// The guard door locking function: its activation and delays.
    /// </summary>
    public class SafetyMachineSignatureGDLAInfo
    {
        public bool AddToSignature { get; set; }
        public string ImagePath { get; set; }
        public string Comments { get; set; }
        public string Activation { get; set; }
        public string GDLLongDelay { get; set; }
        public string GDLShortDelay { get; set; }
    }

    /// <summary>
    /// Whether the validation tests were done.
    /// </summary>
    public class SafetyMachineSignatureTestInfo
    {
        public bool AddToSignature { get; set; }
        public bool IsTestDone { get; set; }
    }
}
