using System;

namespace ATH2xxFactorySettings
{
    /// <summary>
    /// The parameters the factory settings concern, as the user chose them (the bits are those of FRY).
    /// </summary>
    public class ATH2xxFactorySettingOption
    {
        [Flags]
        public enum eConcernedParameters
        {
            cpAllParameters = 1,
            cpDriveConf = 2,
            cpMotorControl = 8,
            cpCommunication = 16,
            cpDisplayConf = 128
        }

        private eConcernedParameters cpConcernedParameters = eConcernedParameters.cpAllParameters;

        public eConcernedParameters CpConcernedParameters
        {
            get { return cpConcernedParameters; }
            set { cpConcernedParameters = value; }
        }
    }
}
