namespace AtvLogicSyncFusionHmi.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 50, 75")]
        public global::System.Drawing.Rectangle FB_rect {
            get {
                return ((global::System.Drawing.Rectangle)(this["FB_rect"]));
            }
            set {
                this["FB_rect"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT{0}")]
        public string Inputs_port_format {
            get {
                return ((string)(this["Inputs_port_format"]));
            }
            set {
                this["Inputs_port_format"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT{0}")]
        public string Outputs_port_format {
            get {
                return ((string)(this["Outputs_port_format"]));
            }
            set {
                this["Outputs_port_format"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#{0}")]
        public string Execution_number_format {
            get {
                return ((string)(this["Execution_number_format"]));
            }
            set {
                this["Execution_number_format"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color Block_number_color {
            get {
                return ((global::System.Drawing.Color)(this["Block_number_color"]));
            }
            set {
                this["Block_number_color"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color Background_color {
            get {
                return ((global::System.Drawing.Color)(this["Background_color"]));
            }
            set {
                this["Background_color"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15, -10")]
        public global::System.Drawing.Point Offset_block_number {
            get {
                return ((global::System.Drawing.Point)(this["Offset_block_number"]));
            }
            set {
                this["Offset_block_number"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int Offset_links {
            get {
                return ((int)(this["Offset_links"]));
            }
            set {
                this["Offset_links"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int Offset_step_links {
            get {
                return ((int)(this["Offset_step_links"]));
            }
            set {
                this["Offset_step_links"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 12, 12")]
        public global::System.Drawing.Rectangle Port_rect {
            get {
                return ((global::System.Drawing.Rectangle)(this["Port_rect"]));
            }
            set {
                this["Port_rect"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 50, 50")]
        public global::System.Drawing.Rectangle Input_rect {
            get {
                return ((global::System.Drawing.Rectangle)(this["Input_rect"]));
            }
            set {
                this["Input_rect"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gold")]
        public global::System.Drawing.Color FirstNodeSelectedColor {
            get {
                return ((global::System.Drawing.Color)(this["FirstNodeSelectedColor"]));
            }
            set {
                this["FirstNodeSelectedColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public global::System.Drawing.SizeF IncDecDiagSize {
            get {
                return ((global::System.Drawing.SizeF)(this["IncDecDiagSize"]));
            }
            set {
                this["IncDecDiagSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicFind")]
        public string FindDialogBox {
            get {
                return ((string)(this["FindDialogBox"]));
            }
            set {
                this["FindDialogBox"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("In")]
        public string InputFBStartName {
            get {
                return ((string)(this["InputFBStartName"]));
            }
            set {
                this["InputFBStartName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Out")]
        public string OutputFBStartName {
            get {
                return ((string)(this["OutputFBStartName"]));
            }
            set {
                this["OutputFBStartName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("B")]
        public string ClassicFBStartName {
            get {
                return ((string)(this["ClassicFBStartName"]));
            }
            set {
                this["ClassicFBStartName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelectTool")]
        public string CustomSelectToolName {
            get {
                return ((string)(this["CustomSelectToolName"]));
            }
            set {
                this["CustomSelectToolName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OrthogonalLinkTool")]
        public string BaseLinkToolName {
            get {
                return ((string)(this["BaseLinkToolName"]));
            }
            set {
                this["BaseLinkToolName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCustomPolyLineConnectorTool")]
        public string CustomLinkToolName {
            get {
                return ((string)(this["CustomLinkToolName"]));
            }
            set {
                this["CustomLinkToolName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("INPUT_")]
        public string InputTypeStartName {
            get {
                return ((string)(this["InputTypeStartName"]));
            }
            set {
                this["InputTypeStartName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("OUTPUT_")]
        public string OutputTypeStartName {
            get {
                return ((string)(this["OutputTypeStartName"]));
            }
            set {
                this["OutputTypeStartName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_line_resize_right")]
        public string Deco_line_resize_right {
            get {
                return ((string)(this["Deco_line_resize_right"]));
            }
            set {
                this["Deco_line_resize_right"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_line_resize_down")]
        public string Deco_line_resize_down {
            get {
                return ((string)(this["Deco_line_resize_down"]));
            }
            set {
                this["Deco_line_resize_down"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicFindFunctionService")]
        public string ServiceFind {
            get {
                return ((string)(this["ServiceFind"]));
            }
            set {
                this["ServiceFind"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignLeftFunctionService")]
        public string ServiceAlignLeft {
            get {
                return ((string)(this["ServiceAlignLeft"]));
            }
            set {
                this["ServiceAlignLeft"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignTopFunctionService")]
        public string ServiceAlignTop {
            get {
                return ((string)(this["ServiceAlignTop"]));
            }
            set {
                this["ServiceAlignTop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignBottomFunctionService")]
        public string ServiceAlignBottom {
            get {
                return ((string)(this["ServiceAlignBottom"]));
            }
            set {
                this["ServiceAlignBottom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignCenterFunctionService")]
        public string ServiceAlignCenter {
            get {
                return ((string)(this["ServiceAlignCenter"]));
            }
            set {
                this["ServiceAlignCenter"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignMiddleFunctionService")]
        public string ServiceAlignMiddle {
            get {
                return ((string)(this["ServiceAlignMiddle"]));
            }
            set {
                this["ServiceAlignMiddle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicHorizontalSpacingFunctionService")]
        public string ServiceHorizontalSpacing {
            get {
                return ((string)(this["ServiceHorizontalSpacing"]));
            }
            set {
                this["ServiceHorizontalSpacing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicVerticalSpacingFunctionService")]
        public string ServiceVerticalSpacing {
            get {
                return ((string)(this["ServiceVerticalSpacing"]));
            }
            set {
                this["ServiceVerticalSpacing"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAlignRightFunctionService")]
        public string ServiceAlignRight {
            get {
                return ((string)(this["ServiceAlignRight"]));
            }
            set {
                this["ServiceAlignRight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ZoomValue {
            get {
                return ((int)(this["ZoomValue"]));
            }
            set {
                this["ZoomValue"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCopyFunctionService")]
        public string ServiceCopy {
            get {
                return ((string)(this["ServiceCopy"]));
            }
            set {
                this["ServiceCopy"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPasteFunctionService")]
        public string ServicePaste {
            get {
                return ((string)(this["ServicePaste"]));
            }
            set {
                this["ServicePaste"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCutFunctionService")]
        public string ServiceCut {
            get {
                return ((string)(this["ServiceCut"]));
            }
            set {
                this["ServiceCut"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicSelectAllFunctionService")]
        public string ServiceSelectAll {
            get {
                return ((string)(this["ServiceSelectAll"]));
            }
            set {
                this["ServiceSelectAll"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("{0}#DEV#Drive#AtvLogicComFmkmodule.AtvLogicComFmkBrick")]
        public string AtvLogicBrickPath {
            get {
                return ((string)(this["AtvLogicBrickPath"]));
            }
            set {
                this["AtvLogicBrickPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCancelFunctionService")]
        public string UndoCommand {
            get {
                return ((string)(this["UndoCommand"]));
            }
            set {
                this["UndoCommand"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicZoomFunctionService")]
        public string ServiceActivateZoom {
            get {
                return ((string)(this["ServiceActivateZoom"]));
            }
            set {
                this["ServiceActivateZoom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DEV#DriveFunctions")]
        public string FunctionModelId {
            get {
                return ((string)(this["FunctionModelId"]));
            }
            set {
                this["FunctionModelId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Status.checked")]
        public string CheckedAttributePath {
            get {
                return ((string)(this["CheckedAttributePath"]));
            }
            set {
                this["CheckedAttributePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ATVLogic")]
        public string ServiceAtvLogic {
            get {
                return ((string)(this["ServiceAtvLogic"]));
            }
            set {
                this["ServiceAtvLogic"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Status.enabled")]
        public string EnabledAttributePath {
            get {
                return ((string)(this["EnabledAttributePath"]));
            }
            set {
                this["EnabledAttributePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Status.hidden")]
        public string HiddenAttributePath {
            get {
                return ((string)(this["HiddenAttributePath"]));
            }
            set {
                this["HiddenAttributePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicImportFunctionService")]
        public string ServiceImport {
            get {
                return ((string)(this["ServiceImport"]));
            }
            set {
                this["ServiceImport"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicExportFunctionService")]
        public string ServiceExport {
            get {
                return ((string)(this["ServiceExport"]));
            }
            set {
                this["ServiceExport"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicSetViewExecutionOrderFunctionService")]
        public string ServiceSetViewExecOrder {
            get {
                return ((string)(this["ServiceSetViewExecOrder"]));
            }
            set {
                this["ServiceSetViewExecOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicResetExecutionOrderFunctionService")]
        public string ServiceResetExecOrder {
            get {
                return ((string)(this["ServiceResetExecOrder"]));
            }
            set {
                this["ServiceResetExecOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCheckTheApplicationFunctionService")]
        public string ServiceCheckApplication {
            get {
                return ((string)(this["ServiceCheckApplication"]));
            }
            set {
                this["ServiceCheckApplication"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicInitRunFunctionService")]
        public string ServiceInitRun {
            get {
                return ((string)(this["ServiceInitRun"]));
            }
            set {
                this["ServiceInitRun"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPauseFunctionService")]
        public string ServicePause {
            get {
                return ((string)(this["ServicePause"]));
            }
            set {
                this["ServicePause"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicStopFunctionService")]
        public string ServiceStop {
            get {
                return ((string)(this["ServiceStop"]));
            }
            set {
                this["ServiceStop"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPowerOffFunctionService")]
        public string ServicePowerOff {
            get {
                return ((string)(this["ServicePowerOff"]));
            }
            set {
                this["ServicePowerOff"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicAtvViewFunctionService")]
        public string ServiceView {
            get {
                return ((string)(this["ServiceView"]));
            }
            set {
                this["ServiceView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicMonitorTablesFunctionService")]
        public string ServiceMonitorTable {
            get {
                return ((string)(this["ServiceMonitorTable"]));
            }
            set {
                this["ServiceMonitorTable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicEditFunctionService")]
        public string ServiceEdit {
            get {
                return ((string)(this["ServiceEdit"]));
            }
            set {
                this["ServiceEdit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicMonitorFunctionService")]
        public string ServiceMonitor {
            get {
                return ((string)(this["ServiceMonitor"]));
            }
            set {
                this["ServiceMonitor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicSimulateFunctionService")]
        public string ServiceSimulate {
            get {
                return ((string)(this["ServiceSimulate"]));
            }
            set {
                this["ServiceSimulate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPassWordFunctionService")]
        public string ServicePassword {
            get {
                return ((string)(this["ServicePassword"]));
            }
            set {
                this["ServicePassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicConfigureFunctionService")]
        public string ServiceConfigure {
            get {
                return ((string)(this["ServiceConfigure"]));
            }
            set {
                this["ServiceConfigure"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPreferencesFunctionService")]
        public string ServicePreferences {
            get {
                return ((string)(this["ServicePreferences"]));
            }
            set {
                this["ServicePreferences"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Import / Export")]
        public string ServiceImportExport {
            get {
                return ((string)(this["ServiceImportExport"]));
            }
            set {
                this["ServiceImportExport"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Simulation")]
        public string ServiceSimulation {
            get {
                return ((string)(this["ServiceSimulation"]));
            }
            set {
                this["ServiceSimulation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Mode")]
        public string ServiceMode {
            get {
                return ((string)(this["ServiceMode"]));
            }
            set {
                this["ServiceMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Monitoring")]
        public string ServiceMonitoring {
            get {
                return ((string)(this["ServiceMonitoring"]));
            }
            set {
                this["ServiceMonitoring"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Edition")]
        public string ServiceEdition {
            get {
                return ((string)(this["ServiceEdition"]));
            }
            set {
                this["ServiceEdition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ATV")]
        public string ServiceAtv {
            get {
                return ((string)(this["ServiceAtv"]));
            }
            set {
                this["ServiceAtv"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("90")]
        public float PageXMargin {
            get {
                return ((float)(this["PageXMargin"]));
            }
            set {
                this["PageXMargin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public float PageYMargin {
            get {
                return ((float)(this["PageYMargin"]));
            }
            set {
                this["PageYMargin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12.5")]
        public float PageSquare {
            get {
                return ((float)(this["PageSquare"]));
            }
            set {
                this["PageSquare"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_rec_up")]
        public string Deco_Rectangle_Up {
            get {
                return ((string)(this["Deco_Rectangle_Up"]));
            }
            set {
                this["Deco_Rectangle_Up"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_rec_down")]
        public string Deco_Rectangle_Down {
            get {
                return ((string)(this["Deco_Rectangle_Down"]));
            }
            set {
                this["Deco_Rectangle_Down"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_rec_left")]
        public string Deco_Rectangle_Left {
            get {
                return ((string)(this["Deco_Rectangle_Left"]));
            }
            set {
                this["Deco_Rectangle_Left"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Deco_rec_right")]
        public string Deco_Rectangle_Right {
            get {
                return ((string)(this["Deco_Rectangle_Right"]));
            }
            set {
                this["Deco_Rectangle_Right"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("btnUpdateMonitor")]
        public string UpdateMonitorButton {
            get {
                return ((string)(this["UpdateMonitorButton"]));
            }
            set {
                this["UpdateMonitorButton"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicPasswordDialogBox")]
        public string PasswordDialogBoxName {
            get {
                return ((string)(this["PasswordDialogBoxName"]));
            }
            set {
                this["PasswordDialogBoxName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int MonitorCodeCol {
            get {
                return ((int)(this["MonitorCodeCol"]));
            }
            set {
                this["MonitorCodeCol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MonitorLabelCol {
            get {
                return ((int)(this["MonitorLabelCol"]));
            }
            set {
                this["MonitorLabelCol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int MonitorValueCol {
            get {
                return ((int)(this["MonitorValueCol"]));
            }
            set {
                this["MonitorValueCol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MonitorComCol {
            get {
                return ((int)(this["MonitorComCol"]));
            }
            set {
                this["MonitorComCol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicSetViewExecutionOrderFunctionService")]
        public string SetExecutionOrder {
            get {
                return ((string)(this["SetExecutionOrder"]));
            }
            set {
                this["SetExecutionOrder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AtvLogicCancelFunctionService")]
        public string ServiceCancel {
            get {
                return ((string)(this["ServiceCancel"]));
            }
            set {
                this["ServiceCancel"] = value;
            }
        }
    }
}
