namespace AtvLogicMain.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AtvLogicMain.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} not implemented.
        /// </summary>
        internal static string _functionNotImplementedMessage {
            get {
                return ResourceManager.GetString("_functionNotImplementedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Analog.
        /// </summary>
        internal static string Analogic {
            get {
                return ResourceManager.GetString("Analogic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your atv logic diagram is not valid. 
        ///Do not have empty diagram.
        ///Do not have "not connected" input point.
        ///Do not have two links which concerned the same input..
        /// </summary>
        internal static string AtvLogicDiagramInvalid {
            get {
                return ResourceManager.GetString("AtvLogicDiagramInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporting failed..
        /// </summary>
        internal static string AtvLogicExportFailedMessage {
            get {
                return ResourceManager.GetString("AtvLogicExportFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export
        /// </summary>
        internal static string AtvLogicExportFailedTitle {
            get {
                return ResourceManager.GetString("AtvLogicExportFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporting success.
        /// </summary>
        internal static string AtvLogicExportSuccessMessage {
            get {
                return ResourceManager.GetString("AtvLogicExportSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export
        /// </summary>
        internal static string AtvLogicExportSuccessTitle {
            get {
                return ResourceManager.GetString("AtvLogicExportSuccessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The selected file is corrupted..
        /// </summary>
        internal static string AtvLogicFileCorruptedMessage {
            get {
                return ResourceManager.GetString("AtvLogicFileCorruptedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Applications (*.vdp)|*.vdp|All Files (*.*)|*.*.
        /// </summary>
        internal static string AtvLogicImportExport_FileFilter {
            get {
                return ResourceManager.GetString("AtvLogicImportExport_FileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Directory not found : {0}.
        /// </summary>
        internal static string AtvLogicImportExportFailedInvalidDirectory {
            get {
                return ResourceManager.GetString("AtvLogicImportExportFailedInvalidDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Could not find file {0}..
        /// </summary>
        internal static string AtvLogicImportExportFailedInvalidPath {
            get {
                return ResourceManager.GetString("AtvLogicImportExportFailedInvalidPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à File {0} path is too long.
        /// </summary>
        internal static string AtvLogicImportExportFailedPathTooLong {
            get {
                return ResourceManager.GetString("AtvLogicImportExportFailedPathTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Access to the file is denied {0}..
        /// </summary>
        internal static string AtvLogicImportExportFailedUnauthorizedAccess {
            get {
                return ResourceManager.GetString("AtvLogicImportExportFailedUnauthorizedAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The import procedure has fail, file is corrupted..
        /// </summary>
        internal static string AtvLogicImportFailedMessage {
            get {
                return ResourceManager.GetString("AtvLogicImportFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import.
        /// </summary>
        internal static string AtvLogicImportFailedTitle {
            get {
                return ResourceManager.GetString("AtvLogicImportFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Your atv logic diagram is not valid.
        /// </summary>
        internal static string AtvLogicInvalid {
            get {
                return ResourceManager.GetString("AtvLogicInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AUX.
        /// </summary>
        internal static string AuxTask {
            get {
                return ResourceManager.GetString("AuxTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export impossible, Cannot export the current application. This function does not support port with different data type. Please use the Filter Block, Convert Block or Double Convert Block to make the port identical..
        /// </summary>
        internal static string CannotExportMessage {
            get {
                return ResourceManager.GetString("CannotExportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Program Size : {0}.
        /// </summary>
        internal static string CompilationApplicationSize {
            get {
                return ResourceManager.GetString("CompilationApplicationSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duration (AUX) : {0} us.
        /// </summary>
        internal static string CompilationDurationAux {
            get {
                return ResourceManager.GetString("CompilationDurationAux", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duration (PRE/POST) : {0}.
        /// </summary>
        internal static string CompilationDurationPrePost {
            get {
                return ResourceManager.GetString("CompilationDurationPrePost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compilation FAILED {0} .
        /// </summary>
        internal static string CompilationFailed {
            get {
                return ResourceManager.GetString("CompilationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compilation SUCCESSFUL {0}.
        /// </summary>
        internal static string CompilationLabelSuccess {
            get {
                return ResourceManager.GetString("CompilationLabelSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No error.
        /// </summary>
        internal static string CompilationNoError {
            get {
                return ResourceManager.GetString("CompilationNoError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à No warning.
        /// </summary>
        internal static string CompilationNoWarning {
            get {
                return ResourceManager.GetString("CompilationNoWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RAM Utilization : {0}.
        /// </summary>
        internal static string CompilationRam {
            get {
                return ResourceManager.GetString("CompilationRam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à About the application.
        /// </summary>
        internal static string CompileReportAbout {
            get {
                return ResourceManager.GetString("CompileReportAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à About the compilation.
        /// </summary>
        internal static string CompileReportAboutComp {
            get {
                return ResourceManager.GetString("CompileReportAboutComp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Independant function available.
        /// </summary>
        internal static string CompileReportAvailable {
            get {
                return ResourceManager.GetString("CompileReportAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error :.
        /// </summary>
        internal static string CompileReportError {
            get {
                return ResourceManager.GetString("CompileReportError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à General.
        /// </summary>
        internal static string CompileReportTab1Title {
            get {
                return ResourceManager.GetString("CompileReportTab1Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compilation results.
        /// </summary>
        internal static string CompileReportTitle {
            get {
                return ResourceManager.GetString("CompileReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Independant function used.
        /// </summary>
        internal static string CompileReportUsed {
            get {
                return ResourceManager.GetString("CompileReportUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Warning :.
        /// </summary>
        internal static string CompileReportWarning {
            get {
                return ResourceManager.GetString("CompileReportWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à General.
        /// </summary>
        internal static string ConfAppliTab1 {
            get {
                return ResourceManager.GetString("ConfAppliTab1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Execution order.
        /// </summary>
        internal static string ConfExecutOrderTitle {
            get {
                return ResourceManager.GetString("ConfExecutOrderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cpu execution time AUX.
        /// </summary>
        internal static string ConfUserPrefAuxCpuTime {
            get {
                return ResourceManager.GetString("ConfUserPrefAuxCpuTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Functions.
        /// </summary>
        internal static string ConfUserPrefCheckReport {
            get {
                return ResourceManager.GetString("ConfUserPrefCheckReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Display comments.
        /// </summary>
        internal static string ConfUserPrefDisplayComments {
            get {
                return ResourceManager.GetString("ConfUserPrefDisplayComments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Display grid.
        /// </summary>
        internal static string ConfUserPrefDisplayGrid {
            get {
                return ResourceManager.GetString("ConfUserPrefDisplayGrid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Display numbers.
        /// </summary>
        internal static string ConfUserPrefDisplayNumbers {
            get {
                return ResourceManager.GetString("ConfUserPrefDisplayNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Check.
        /// </summary>
        internal static string ConfUserPrefFunctions {
            get {
                return ResourceManager.GetString("ConfUserPrefFunctions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Memory used.
        /// </summary>
        internal static string ConfUserPrefMemoryUsed {
            get {
                return ResourceManager.GetString("ConfUserPrefMemoryUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cpu execution time POST.
        /// </summary>
        internal static string ConfUserPrefPostCpuTime {
            get {
                return ResourceManager.GetString("ConfUserPrefPostCpuTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cpu execution time PRE.
        /// </summary>
        internal static string ConfUserPrefPreCpuTime {
            get {
                return ResourceManager.GetString("ConfUserPrefPreCpuTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Size.
        /// </summary>
        internal static string ConfUserPrefSize {
            get {
                return ResourceManager.GetString("ConfUserPrefSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Preferences.
        /// </summary>
        internal static string ConfUserPrefTitle {
            get {
                return ResourceManager.GetString("ConfUserPrefTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Workspace.
        /// </summary>
        internal static string ConfUserPrefWorkspace {
            get {
                return ResourceManager.GetString("ConfUserPrefWorkspace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom.
        /// </summary>
        internal static string ConfUserPrefZoom {
            get {
                return ResourceManager.GetString("ConfUserPrefZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zoom autohide.
        /// </summary>
        internal static string ConfUserPrefZoomAutoHide {
            get {
                return ResourceManager.GetString("ConfUserPrefZoomAutoHide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual port configuration.
        /// </summary>
        internal static string ConfVirtualPort {
            get {
                return ResourceManager.GetString("ConfVirtualPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DataType.
        /// </summary>
        internal static string ConfVirtualPortDataType {
            get {
                return ResourceManager.GetString("ConfVirtualPortDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parameters.
        /// </summary>
        internal static string ConfVirtualPortParameter {
            get {
                return ResourceManager.GetString("ConfVirtualPortParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Port.
        /// </summary>
        internal static string ConfVirtualPortPort {
            get {
                return ResourceManager.GetString("ConfVirtualPortPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual port configuration.
        /// </summary>
        internal static string ConfVirtualPortTitle {
            get {
                return ResourceManager.GetString("ConfVirtualPortTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Virtual number.
        /// </summary>
        internal static string ConfVirtualPortVirtualNumber {
            get {
                return ResourceManager.GetString("ConfVirtualPortVirtualNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The atv logic application is valid..
        /// </summary>
        internal static string CorrectAtvLogicDiagram {
            get {
                return ResourceManager.GetString("CorrectAtvLogicDiagram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporting performed..
        /// </summary>
        internal static string CorrectDiagramExport {
            get {
                return ResourceManager.GetString("CorrectDiagramExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (System.Drawing.Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap DefaultFB {
            get {
                object obj = ResourceManager.GetObject("DefaultFB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Discrete.
        /// </summary>
        internal static string Discrete {
            get {
                return ResourceManager.GetString("Discrete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The project does not contains any functions..
        /// </summary>
        internal static string EmptyProjectMessage {
            get {
                return ResourceManager.GetString("EmptyProjectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Logical project edition.
        /// </summary>
        internal static string EmptyProjectMessage_Title {
            get {
                return ResourceManager.GetString("EmptyProjectMessage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        internal static string ErrorMessageTitle {
            get {
                return ResourceManager.GetString("ErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Export fail.
        /// </summary>
        internal static string Exception_AtvlogicExport_Failed {
            get {
                return ResourceManager.GetString("Exception_AtvlogicExport_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The config file is read only : {0}..
        /// </summary>
        internal static string Exception_SaveConfig_FileReadOnly {
            get {
                return ResourceManager.GetString("Exception_SaveConfig_FileReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The execution order defined will now be default sorted. Continue ?.
        /// </summary>
        internal static string ExecutionOrderResetMessage {
            get {
                return ResourceManager.GetString("ExecutionOrderResetMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Execution order reset.
        /// </summary>
        internal static string ExecutionOrderResetTitle {
            get {
                return ResourceManager.GetString("ExecutionOrderResetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Failed logic compilation.
        /// </summary>
        internal static string FailedCompilationTitle {
            get {
                return ResourceManager.GetString("FailedCompilationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The file Vipa.data is readonly : {0}..
        /// </summary>
        internal static string FileIsReadOnly {
            get {
                return ResourceManager.GetString("FileIsReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap find_next {
            get {
                object obj = ResourceManager.GetObject("find_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The import procedure failed, file does not exists or is corrupted..
        /// </summary>
        internal static string ImportFailed_Message {
            get {
                return ResourceManager.GetString("ImportFailed_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import failed.
        /// </summary>
        internal static string ImportFailed_Title {
            get {
                return ResourceManager.GetString("ImportFailed_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible to assign type.
        ///Parameter invalid on function &apos;{0}&apos;..
        /// </summary>
        internal static string InvalidInputPortParameterMessage {
            get {
                return ResourceManager.GetString("InvalidInputPortParameterMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible to assign type.
        ///Parameter invalid on function &apos;{0}&apos;..
        /// </summary>
        internal static string InvalidOutputPortParameterMessage {
            get {
                return ResourceManager.GetString("InvalidOutputPortParameterMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name.
        /// </summary>
        internal static string NotImplemented {
            get {
                return ResourceManager.GetString("NotImplemented", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function parameters are not complete. Please check red colored font and complete. {0}.
        /// </summary>
        internal static string ParametersAssignmentIncompleteMessage {
            get {
                return ResourceManager.GetString("ParametersAssignmentIncompleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à POST.
        /// </summary>
        internal static string PostTask {
            get {
                return ResourceManager.GetString("PostTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PRE.
        /// </summary>
        internal static string PreTask {
            get {
                return ResourceManager.GetString("PreTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à You have entered the same number as a previously defined.
        ///Please choose another number or exit the Virtual Port Dialog Box by pressing &apos;Cancel&apos;..
        /// </summary>
        internal static string SameNumberUsedTwice {
            get {
                return ResourceManager.GetString("SameNumberUsedTwice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Untitled.
        /// </summary>
        internal static string Setting_Untitled_FileName {
            get {
                return ResourceManager.GetString("Setting_Untitled_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The number of virtual port has been exceeded, delete some virtual port..
        /// </summary>
        internal static string VirtualPortExceededMessage {
            get {
                return ResourceManager.GetString("VirtualPortExceededMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible to modify identifier back to old, the Virtual Port has been deleted in Virtual Port configuration..
        /// </summary>
        internal static string VirtualPortIdInvalid {
            get {
                return ResourceManager.GetString("VirtualPortIdInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application password
        /// </summary>
        internal static string PasswordConfigureTitle {
            get {
                return ResourceManager.GetString("PasswordConfigureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirm password :
        /// </summary>
        internal static string PasswordConfirmLabel {
            get {
                return ResourceManager.GetString("PasswordConfirmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Password
        /// </summary>
        internal static string PasswordEnterTitle {
            get {
                return ResourceManager.GetString("PasswordEnterTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Incorrect password.
        /// </summary>
        internal static string PasswordIncorrect {
            get {
                return ResourceManager.GetString("PasswordIncorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The password is not a number from 1 to 65535.
        /// </summary>
        internal static string PasswordInvalid {
            get {
                return ResourceManager.GetString("PasswordInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Password :
        /// </summary>
        internal static string PasswordLabel {
            get {
                return ResourceManager.GetString("PasswordLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The two passwords are different.
        /// </summary>
        internal static string PasswordMismatch {
            get {
                return ResourceManager.GetString("PasswordMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The application is protected by a password.
        /// </summary>
        internal static string PasswordProtectedMessage {
            get {
                return ResourceManager.GetString("PasswordProtectedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A number from 1 to 65535 (empty: no password).
        /// </summary>
        internal static string PasswordRange {
            get {
                return ResourceManager.GetString("PasswordRange", resourceCulture);
            }
        }
    }
}
