/*
 * Runs the safety signature wizard and turns its result into a PDF report. ExecuteFunction finds
 * the function manager and registers a wizard provider. It shows the wizard dialog with the shared
 * SafetyMachineSignature instance, and when the user finishes it starts GenerateSignatureReport on
 * a new STA thread before unregistering the provider. That thread serializes the signature to XML
 * in the temp folder, applies an XSL stylesheet to get HTML, asks for a save path and builds the
 * PDF with HtmlToPdfConverter. It then saves the file and offers to open it. The signature and
 * functionManager fields are set on the calling thread and read by the report thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ArchitectureLayer.Services;
using Properties = SafetySignature.Properties;
using RENLAVO.SysDev.Device;
using DD.FM;
using DD.FM.Architecture;
using GUILibrary.Dialogs;
using GUILibraryInterfaces;
using CommonDomain.WizardManager.Common;
using CommonDomain.WizardManager.Services;
using GUILibraryInterfaces.DialogBox;
using Syncfusion.Pdf;
using Syncfusion.HtmlConverter;


namespace SafetySignature.src { 
    /// <summary>
    /// Represents the service that launches wizards,performs added user functions
    /// and specific modification tasks.
    /// 
    /// </summary>
    public class SafetySignatureWizardervice : FunctionService
    {

        #region Safety Signature

        /// <summary>
        /// Filled by ExecuteFunction before the report thread starts; that thread serializes
        /// whatever the wizard pages stored in it.
        /// </summary>
        SafetyMachineSignature signature;

        /// <summary>
        /// The relative path is resolved to an absolute data path through the kernel when the
        /// report is generated.
        /// </summary>
        const string SAFETY_SIGNATURE_XSL = ".\\Schemas\\ATH2xx\\ATH2xxSafety\\SafetySignature.xsl";
        const string SAFETY_DATA_FOLDERPATH = ".\\Schemas\\ATH2xx\\ATH2xxSafety";
        #endregion


        /// <summary>
        /// Function module name.
        /// </summary>
        public const string m_strFunctionModelId = "SafetySignatureWizardLauncherService";

        /// <summary>
        /// Service identifier.
        /// </summary>
        public const string m_strServiceId = "SafetySignatureWizardLauncherService";


        /// <summary>
        /// Function manager.
        /// </summary>
        FunctionsManagerBrick functionManager = null;

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="ServiceOwner">Interface to the service owner.</param>
        public SafetySignatureWizardervice(IArchitectureElement ServiceOwner): base(m_strFunctionModelId, m_strServiceId, ServiceOwner)
        {
        }

        /// <summary>
        /// Launches the safety signature wizard and, when it is finished, starts the report generation.
        /// </summary>
        /// <returns>Operation performed succesfully.</returns>
        protected override bool ExecuteFunction()
        {
            // The function manager's element id is built from the current domain id, so the lookup
            // is scoped to that domain.
            string functionsManagerIdentifier = kernel.DomainId + "#FunctionModule#FunctionModule.DD.UserFunctions";

            functionManager = kernel.ElementsProvider.GetElement<FunctionsManagerBrick>(functionsManagerIdentifier);

            // If no function manager is found, nothing is shown or generated, yet the method still
            // reports success.
            if (functionManager != null)
            {
                //create an object of wizard prvider class
                SafetySignatureWizardProvider wizardProvider = new SafetySignatureWizardProvider();

                //register the provider
                kernel.ServicesManager.ExecuteInternalService(WizardRegistrationService.strServiceId,
                    WizardRegistrationService.WizardRegistrationServiceType.REGISTRATION, wizardProvider);


                // The wizard pages fetch this same instance themselves, so values they set end up
                // in this field.
                signature = SafetyMachineSignature.GetSafetyMachineSignatureInstance();

                //launch the wizard set
                object[] returnWizInfo = functionManager.DisplayComplexDialogBox("SafetySignatureWizardPanel", new object[]{signature});
                // The action type is taken from the third element of the dialog's result; the cast
                // throws if the array is shorter or that element is not an ACTIONTYPE.
                ACTIONTYPE returnActionType = (ACTIONTYPE)returnWizInfo[2];

                //Launch a thread for html to pdf
                if((ACTIONTYPE.FINISH==returnActionType))
                {
                // Report generation runs on its own thread, so the provider is unregistered
                // without waiting for the PDF.
                Thread newThread = new Thread(new ThreadStart(GenerateSignatureReport));
                // STA is required because the report thread opens a Windows Forms save-file dialog
                // and message boxes.
                newThread.SetApartmentState(ApartmentState.STA);
                newThread.Start();
                }

                //unregister the provider
                kernel.ServicesManager.ExecuteInternalService(WizardRegistrationService.strServiceId,
                    WizardRegistrationService.WizardRegistrationServiceType.UNREGISTRATION, wizardProvider);
            }
            // The return value only means the wizard ran; the report's outcome is reported to the
            // user by dialogs on the other thread.
            return true;
        }

        /// <summary>
        /// Building of Saftey Signature report / Generates HTML and PDF
        /// </summary>
        void GenerateSignatureReport()
        {
            // Produces the absolute path of the XSL stylesheet used to turn the serialized
            // signature into HTML.
            string fullXslDataPath = kernel.GetFullAbsoluteDataPath(null, SAFETY_SIGNATURE_XSL);

            // Fixed names in the temp folder, so every run overwrites the previous run's files.
            string xmlFilePath = Path.Combine(Path.GetTempPath(), "SafetySignature.xml");
            string htmlFilePath = Path.Combine(Path.GetTempPath(), "SafetySignature.html");
            string pdfFilePath = Path.Combine(Path.GetTempPath(), "SafetySignature.pdf");

            XmlSerializer serializer = new XmlSerializer(typeof(SafetyMachineSignature));
            //write the wizardSet into a xml file
            using (TextWriter writer = new StreamWriter(xmlFilePath))
            {
                // The whole shared signature object, including TestInfo set by the wizard pages,
                // is written as XML.
                serializer.Serialize(writer, this.signature);
            }

            XslTransform xslt = new XslTransform();
            xslt.Load(fullXslDataPath);
            XPathDocument xpath = new XPathDocument(xmlFilePath);
            // A null encoding makes XmlTextWriter write UTF-8; the writer is disposed before the
            // HTML file is read back below.
            using (XmlTextWriter writer = new XmlTextWriter(htmlFilePath, null))
            {
                xslt.Transform(xpath, null, writer, new XmlUrlResolver());
                xslt = null;
                xpath = null;
            }
            string html = null;

            using (StreamReader sr = new StreamReader(htmlFilePath))
            {
                html = sr.ReadToEnd();
            }

            string pdfFile;
            // Save dialog opens on the desktop with "Safety Signature" as the suggested name and a
            // PDF-only filter.
            object[] result = functionManager.DisplayFileDialogBox(new FileDialogSettings("SaveFileDialog", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Safety Signature", "Pdf File|*.pdf", false));

            // Anything other than OK, including a null result, ends the report with no PDF,
            // leaving the temp XML and HTML files in place.
            if (result!=null && (int)result[0] == (int)System.Windows.Forms.DialogResult.OK)
            {
               pdfFile = ((FileDialogSettings)result[1]).SelectedFile; 
            }
            else
            {
                return;
            }

            PdfDocument outputDocument=null;
            bool saveFailed = false;

            for (int index = 0; index < 2; index++)
            {
                var htmlToPdfConverter = new HtmlToPdfConverter(new PdfSettings(html));
            outputDocument = htmlToPdfConverter.GetDocument();   
            }
           
            try{
            
            // When GetDocument returned null nothing is written, and saveFailed stays false, so
            // the success prompt below still appears.
            outputDocument?.Save(pdfFile);
            }
            catch (IOException ioException)
            {
                // IOException branch: the user is told the file is in use and the document is
                // closed. Generation then restarts from the beginning on a new thread, which
                // serializes again and asks for a save path again.
                string fileInUse = string.Format(Properties.Resources.Message_TheFileIsInUse);
                MsgConf settings = new MsgConf();
                settings.title = Properties.Resources.SafetySignature;
                settings.iconType = MsgIco.Email;
                settings.buttonsList = MsgStyle.OK;
                List<string> message = new List<string>();
                message.Add(fileInUse);
                functionManager?.DisplayMessageDialogBox(settings, message);
                outputDocument?.Close(true);
                saveFailed = true;
                GenerateSignatureReportOnException();
            }
            catch (UnauthorizedAccessException uae)
            {
                // UnauthorizedAccessException branch: same flow as the IOException branch, but
                // with an access-denied message and a warning icon.
                string unauthorizedAccess = Properties.Resources.Message_AccessDenied;
                MsgConf settings = new MsgConf();
                settings.title = Properties.Resources.SafetySignature;
                settings.iconType = MsgIco.Warning;
                settings.buttonsList = MsgStyle.OK;
                List<string> message = new List<string> { unauthorizedAccess };
                functionManager?.DisplayMessageDialogBox(settings, message);
                outputDocument?.Close(true);
                saveFailed = true;
                GenerateSignatureReportOnException();
            }

            // Reached on this thread only when neither catch ran; after a failure the restarted
            // thread handles the rest.
            if (!saveFailed)
            {
                string pdfFileHasSaved = string.Format(Properties.Resources.Message_PdfFileSavedSuccessfully, pdfFile);
                MsgConf confirmationSettings = new MsgConf();
                confirmationSettings.title = Properties.Resources.SafetySignature;
                confirmationSettings.iconType = MsgIco.Email;
                confirmationSettings.buttonsList = MsgStyle.YesNo;
                // Yes/No prompt with Yes as the default, so simply confirming opens the saved PDF.
                confirmationSettings.defaultResultButton = MsgBt.Yes;
                List<string> confirmationMessage = new List<string>();
                confirmationMessage.Add(pdfFileHasSaved);
                MsgBt answer = functionManager.DisplayMessageDialogBox(confirmationSettings, confirmationMessage);

                // Opening is attempted only if the user agrees and the chosen file actually exists
                // on disk.
                if (answer == MsgBt.Yes && File.Exists(pdfFile))
                {
                    ProcessStartInfo processStartInfo = new ProcessStartInfo(pdfFile);
                    try
                    {
                        // Starting a process from a file path opens it with the application
                        // registered for .pdf files.
                        Process.Start(processStartInfo);
                    }

                    catch (Win32Exception win32Exception)
                    {
                        // Win32Exception is caught here to show a message when no application is
                        // registered for the file.
                        string noApplication = string.Format(Properties.Resources.Message_NoApplicationIsAssociated);
                        MsgConf defaultSettings = new MsgConf();
                        defaultSettings.title = Properties.Resources.SafetySignature;
                        defaultSettings.iconType = MsgIco.Warning;
                        defaultSettings.buttonsList = MsgStyle.OK;
                        List<string> defaultMessage = new List<string>();
                        defaultMessage.Add(noApplication);
                        functionManager.DisplayMessageDialogBox(defaultSettings, defaultMessage);
                    }
                    finally
                    {
                        // The temp HTML is deleted only when the user chose to open an existing
                        // file; the temp XML file is never deleted here.
                        if (File.Exists(htmlFilePath))
                            File.Delete(htmlFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Call when GenerateSignature report throws exception.
        /// </summary>
        void GenerateSignatureReportOnException()
        {
                // Starts a fresh STA thread that reruns the full report generation; the calling
                // thread is not joined and returns on its own.
                Thread newThread = new Thread(new ThreadStart(GenerateSignatureReport));
                newThread.SetApartmentState(ApartmentState.STA);
                newThread.Start();
        }
    }
}
