/*
 * Implements the help manager brick: on loading it creates the provided help port, through which
 * owners register help buffers and callers ask for help data. Registration loads the help
 * parameter model through the consumed parameters-manager port and parses the help menu XML,
 * storing both in one lazily created HelpAccessor shared by every later call. GetHelpData sets the
 * accessor's language from the single language manager, resolves the localized file and help
 * context for the registered owner, and for CHM files asks a registered HelpFileService whether
 * the file is valid. Unregistering drops the accessor, after which GetHelpData returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ArchitectureLayer.Architecture;
using CommonDomain.HelpManager.Properties;
using ArchitectureLayer.Architecture.Attributes;
using ParametersManager.Architecture;
using CommonDomain.HelpManager.Descriptors;
using Collections = System.Collections.Generic;
using System.Xml;
using ArchitectureLayer.Languages;
using ArchitectureLayer.Services;




namespace CommonDomain.HelpManager.Architecture
{
    public class HelpManagerBrick : Brick
    {


        /// <summary>
        /// Must be bound before RegisterHelpBrick loads help text; if it is null, registration only
        /// raises a fatal error.
        /// </summary>
        [ConsumedPort(Common.Constants._PARAMETER_MANAGER_PORT_ID, InitializationRequired.Yes)]
        public IParametersManagerPort parameterPort;

        /// <summary>
        /// Created in Loading; external callers reach RegisterHelpBrick, UnRegisterHelp and
        /// GetHelpData only through this port.
        /// </summary>
        [ProvidedPort(Common.Constants._HELP_MANAGER_PORT_ID)]
        public IHelpManagerPort iHelpManagerPort;

        protected override void Loading(XmlDocument architectureElementConfiguration)
        {
            iHelpManagerPort = new HelpManagerPort(this);
            // The handler is empty, so raising the manual-help event through the port has no
            // effect inside this brick.
            iHelpManagerPort.HelpManualActionEvents += new Delegates.HelpManualActionHandler(iHelpManagerPort_HelpManualActionEvents);


        }

        protected override void Initializing()
        {
        }

        protected override void LoadingData(XmlElement dataElement)
        {
        }

        protected override void Releasing()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in Loading.
            iHelpManagerPort.HelpManualActionEvents -= new Delegates.HelpManualActionHandler(iHelpManagerPort_HelpManualActionEvents);
        }

        protected override void Saving(XmlElement savedDataElement)
        {
        }

        protected override void PortReleasing(string consumedPortId, IFunctionalPort releasingFunctionalPort)
        {
        }


        protected override void PortInitialized(string consumedPortId, IFunctionalPort initializedFunctionalPort)
        {
        }

        protected override void DomainInformationsListChanged(string domainId, Collections.List<string> addedInformations, Collections.List<string> removedInformations)
        {
        }


        protected override void RemoteDomainAdded(string addedRemoteDomainId, Collections.List<string> addedRemoteDomainInformationsList)
        {
        }

        protected override void RemoteDomainRemoved(string removedRemoteDomainId)
        {
        }

        public override void BeforeRelease()
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        /// <summary>
        /// Manages the context loading of the brick
        /// </summary>
        /// <param name="elementContext">XmlElement containing the brick context</param>
        protected override void OnLoadContext(XmlElement elementContext)
        {
        }

        /// <summary>
        /// Parameters are loaded before the menu, and both go into the same accessor, so a second
        /// registration adds to the existing tables; a configuration, device or language key
        /// already present makes Dictionary.Add throw.
        /// </summary>
        public void RegisterHelpBrick(IArchitectureElement owner, string HelpXmlBuffer, string HelpMenuXmlBuffer)
        {
            if (objHelpAccessor == null)
                objHelpAccessor = new HelpAccessor();
            // Set even when the help buffer is empty; a later registration overwrites it, so
            // GetHelpData looks up only the last registered owner.
            OwnerID = owner.Id;
            if (!string.IsNullOrEmpty(HelpXmlBuffer))
            {
                if (parameterPort != null)
                {
                    parameterPort.LoadModelFromResource(HelpXmlBuffer, null);
                    objHelpAccessor.InitializeHelpParameters(parameterPort.GetModel(Common.Constants._HELPMODEL_ID));
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, external entities and DTDs in the menu text are not
                    // fetched.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(HelpMenuXmlBuffer);
                    // The accessor parses this serialized text again into its own document.
                    objHelpAccessor.InitializeHelpMenu(xmlDoc.OuterXml);
                }
                else
                    Notify(ErrorLevel.FatalError, new ArgumentNullException(Common.Constants._EXCEPTION_PARAMETERPORT).Message);
            }
        }
        internal void UnRegisterHelp(IArchitectureElement owner)
        {
            // Drops the accessor whatever owner is passed, so GetHelpData returns null until help
            // is registered again.
            objHelpAccessor = null;

        }
        void iHelpManagerPort_HelpManualActionEvents(string TopicId)
        {

        }



        /// <summary>
        /// Returns null with no accessor; otherwise a four-slot array of file path, navigation
        /// type, help context and MIME type, e.g. "Dev1::Ctl::x" looks up sub-device "Dev1" under
        /// OwnerID and help context "Dev1::Ctl::&lt;current language&gt;".
        /// </summary>
        public object[] GetHelpData(string displayID)
        {
            object[] objData = new object[4];
            if (objHelpAccessor == null)
                return null;
            objHelpAccessor.SetCurrentLanguage(GetCurrentLanguageSet());
            //Here we check whether the help path is available for particular LCID
            string subDeviceId = objHelpAccessor.GetSubDeviceId(displayID);
            // Null when the sub-device or its entry for the current language is absent; the array
            // slots then stay null.
            ILocalizedInfo iLocalizedInfo = objHelpAccessor.GetSubDeviceHelpPath(OwnerID, subDeviceId);
           
                // Only a three-part id gets its last part replaced, so help contexts are keyed per
                // language.
                displayID = objHelpAccessor.ChangeSubDeviceIdByLanguage(displayID);
            

            if (iLocalizedInfo != null)
            {
                objData[0] = iLocalizedInfo.Path;
                uint navigationType;
                string helpContext = objHelpAccessor.GetHelpContext(OwnerID, displayID, out navigationType);
                objData[1] = navigationType;
                objData[2] = helpContext;
                objData[3] = iLocalizedInfo.MimeType;

            }

            // File validation runs only for CHM entries and only when the service is registered;
            // any other result is returned without a check.
            if (Kernel != null && Kernel.ServicesManager != null
                && Kernel.ServicesManager.SynchronousServiceRegistered("HelpFileService") == true
                && (iLocalizedInfo != null ? iLocalizedInfo.MimeType : null) == Common.Constants._FILE_TYPE_CHM)
            {
                string fileNotValidMessage = HelpManager.Properties.Resource.HELP_FILE_NOT_VALID;

                object[] result = kernel.ServicesManager.ExecuteInternalService("HelpFileService", new object[] { iLocalizedInfo != null ? iLocalizedInfo.Path : null });
                // A null first result selects the not-exist message instead of the not-valid one.
                if (result[0] == null)
                {
                    fileNotValidMessage = HelpManager.Properties.Resource.HELP_FILE_NOT_EXIST;
                }

                if (result[0] is bool && (bool)result[0])
                {
                    return objData;
                }
                else
                {
                    // The flag flips on every failed check, so the warning is raised on the first
                    // failure, skipped on the next, and raised again on the one after.
                    if (notifyErrorDialogDisplayed == false)
                    {
                        kernel.ServicesManager.NotifyError(ErrorLevel.Warning, fileNotValidMessage);
                        notifyErrorDialogDisplayed = true;
                    }
                    else
                    {
                        notifyErrorDialogDisplayed = false;
                    }

                    objData = null;
                }
            }

            return objData;
        }

        ParametersManager.Architecture.IParametersManagerPort extraDataParametersManager;

        HelpAccessor objHelpAccessor;
        string OwnerID;

        private string GetCurrentLanguageSet()
        {
            // Fallback used when zero or several language managers are registered.
            string currentLanguage = "1033";
            Collections.IList<ILanguagesManager> languageElements = base.kernel.ElementsProvider.GetElements<ILanguagesManager>();
            if (languageElements.Count == 1)
            {
                currentLanguage = languageElements[0].GetCurrentLanguageId();
            }
            return currentLanguage;

        }

        private void Notify(ArchitectureLayer.Services.ErrorLevel errorLevel, string message)
        {
            this.kernel.ServicesManager.NotifyError(errorLevel, message);
        }

        /// <summary>
        /// Toggled only by failed CHM checks in GetHelpData.
        /// </summary>
        bool notifyErrorDialogDisplayed = false;

    }
}
