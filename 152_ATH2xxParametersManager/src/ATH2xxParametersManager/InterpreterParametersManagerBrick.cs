/*
 * Keeps one parameter interpreter in step with the drive's identification values. Loading reads
 * the GP library name from the brick's XML. PostInitializing runs only when a library was found:
 * it looks up each identification mnemonic's RAM value attribute, subscribes to its changes and
 * starts the interpreter. Every later change restarts it with fresh values, and Releasing
 * unsubscribes and finalizes it. ActiveInterpreter creates the interpreter on first use, so this
 * class and its subclasses share one instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ArchitectureLayer.Services;
using ATH2xxInterpreter;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace ATH2xxParametersManager
{
    /// <summary>
    /// The parameters manager of a drive whose parameters 131's interpreter describes (ATV320, ATH2xx). The
    /// brick's configuration names the interpreter's GP library (an Interpreter element, library relative to
    /// the architecture folder). Once the models are loaded, the interpreter starts with that library and the
    /// drive's identification, the RAM values of the device parameters that InitializePam takes; it starts
    /// again whenever one of them changes (an upload, a loader file, a conversion).
    /// </summary>
    public abstract class InterpreterParametersManagerBrick : ParametersManagerBrick
    {
        private const string _XML_INTERPRETER_NODE_NAME = "Interpreter";
        private const string _XML_LIBRARY_ATTRIBUTE_NAME = "library";
        private const string _VALUE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#{0}|ATB#Value";
        private const string _ERROR_INTERPRETER_NOT_STARTED = "{0} : the parameter interpreter could not start with {1}";

        /// <summary>
        /// The parameters InitializePam takes, in its order.
        /// </summary>
        private static readonly string[] _Identification = { "NCV", "VCAL", "SPN", "SFE1", "SFE2", "SFE3", "SFE4", "PWVU", "C1CT", "PN0", "PN1", "PN2", "O1CT", "O1CG", "CTVU", "PRT" };

        /// <summary>
        /// Created by the first read of ActiveInterpreter and never replaced afterwards.
        /// </summary>
        private IATH2xxInterpreter activeInterpreter;

        /// <summary>
        /// Stays null when no Interpreter element is found, which skips the subscriptions, the
        /// interpreter start and FinalizePam.
        /// </summary>
        private string gpLibrary;

        /// <summary>
        /// Holds one entry per _Identification mnemonic, in the same order, including null for a
        /// parameter the model lacks, so index i always matches mnemonic i.
        /// </summary>
        private readonly List<IAttribute> identification = new List<IAttribute>();

        public IATH2xxInterpreter ActiveInterpreter
        {
            get
            {
                if (activeInterpreter == null)
                {
                    activeInterpreter = new ATH2xxInterpreter.ATH2xxInterpreter(Kernel);
                }
                return activeInterpreter;
            }
        }

        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            base.Loading(architectureElementConfiguration);
            // When no element has this name, the list indexer returns null, so interpreter is null
            // and gpLibrary is left unset.
            XmlElement interpreter = architectureElementConfiguration.GetElementsByTagName(_XML_INTERPRETER_NODE_NAME)[0] as XmlElement;
            if (interpreter != null)
            {
                gpLibrary = interpreter.GetAttribute(_XML_LIBRARY_ATTRIBUTE_NAME);
            }
        }

        protected override void PostInitializing()
        {
            base.PostInitializing();
            if (gpLibrary != null)
            {
                foreach (string mnemonic in _Identification)
                {
                    IAttribute value = GetAttribute(string.Format(CultureInfo.InvariantCulture, _VALUE_PATH, mnemonic));
                    identification.Add(value);
                    if (value != null)
                    {
                        value.ValueChanged += OnIdentificationChanged;
                    }
                }
                StartInterpreter();
            }
        }

        protected override void Releasing()
        {
            foreach (IAttribute value in identification)
            {
                if (value != null)
                {
                    value.ValueChanged -= OnIdentificationChanged;
                }
            }
            if (gpLibrary != null)
            {
                // Runs under the same condition that started the interpreter in PostInitializing.
                ActiveInterpreter.FinalizePam();
            }
            base.Releasing();
        }

        private void StartInterpreter()
        {
            ushort[] values = new ushort[identification.Count];
            for (int index = 0; index < values.Length; index++)
            {
                // A missing attribute gives 0, so all 16 slots the call below reads are filled. A
                // value outside 0 to 65535 makes Convert.ToUInt16 throw OverflowException.
                values[index] = identification[index] != null ? Convert.ToUInt16(identification[index].AsObject(), CultureInfo.InvariantCulture) : (ushort)0;
            }
            // Kernel.DomainId goes between values[8] (C1CT) and values[9] (PN0), so the order of
            // _Identification must match this argument list.
            if (!ActiveInterpreter.InitializePam(gpLibrary, values[0], values[1], values[2], values[3], values[4], values[5], values[6], values[7], values[8],
                Kernel.DomainId, values[9], values[10], values[11], values[12], values[13], values[14], values[15]))
            {
                Kernel.ServicesManager.NotifyError(ErrorLevel.Warning, string.Format(CultureInfo.InvariantCulture, _ERROR_INTERPRETER_NOT_STARTED, PMId, gpLibrary));
            }
        }

        private void OnIdentificationChanged(object sender, IAttribute attribute)
        {
            // Any single attribute change re-reads all 16 values and restarts the interpreter, so
            // a change to three of them starts it three times.
            StartInterpreter();
        }

        public bool IsParameterSigned(string parameterId)
        {
            return ActiveInterpreter.IsParameterSigned(parameterId);
        }

        public bool EnableConsistency()
        {
            return ActiveInterpreter.EnableConsistency();
        }

        public bool DisableConsistency()
        {
            return ActiveInterpreter.DisableConsistency();
        }
    }
}
