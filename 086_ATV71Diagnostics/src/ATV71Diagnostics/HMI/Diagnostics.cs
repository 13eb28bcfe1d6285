namespace ATV71Diagnostics.HMI {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Diagnostics {
        
        private DiagnosticsIOTest iOTestField;
        
        private DiagnosticsThyristorTest thyristorTestField;
        
        private DiagnosticsTransistorTest transistorTestField;
        
        private DiagnosticsCurrentRating currentRatingField;
        
        private DiagnosticsLICTest lICTestField;
        
        private DiagnosticsBusVoltageRating busVoltageRatingField;
        
        private DiagnosticsBrakingResistance brakingResistanceField;
        
        private string outPut_LabelField;
        
        private string inputs_LabelField;
        
        private string testFailed_LabelField;
        
        private string testPassed_LabelField;
        
        private string result_LabelField;
        
        private string description_LabelField;
        
        private string testNotLaunched_LabelField;
        
        private string cannotLaunchTest_LabelField;

        public DiagnosticsIOTest IOTest
        {
            get
            {
                return this.iOTestField;
            }
            set
            {
                this.iOTestField = value;
            }
        }
        
        public DiagnosticsThyristorTest ThyristorTest
        {
            get
            {
                return this.thyristorTestField;
            }
            set
            {
                this.thyristorTestField = value;
            }
        }
        
        public DiagnosticsTransistorTest TransistorTest
        {
            get
            {
                return this.transistorTestField;
            }
            set
            {
                this.transistorTestField = value;
            }
        }
        
        public DiagnosticsCurrentRating CurrentRating
        {
            get
            {
                return this.currentRatingField;
            }
            set
            {
                this.currentRatingField = value;
            }
        }
        
        public DiagnosticsLICTest LICTest
        {
            get
            {
                return this.lICTestField;
            }
            set
            {
                this.lICTestField = value;
            }
        }
        
        public DiagnosticsBusVoltageRating BusVoltageRating
        {
            get
            {
                return this.busVoltageRatingField;
            }
            set
            {
                this.busVoltageRatingField = value;
            }
        }
        
        public DiagnosticsBrakingResistance BrakingResistance
        {
            get
            {
                return this.brakingResistanceField;
            }
            set
            {
                this.brakingResistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OutPut_Label
        {
            get
            {
                return this.outPut_LabelField;
            }
            set
            {
                this.outPut_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Inputs_Label
        {
            get
            {
                return this.inputs_LabelField;
            }
            set
            {
                this.inputs_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TestFailed_Label
        {
            get
            {
                return this.testFailed_LabelField;
            }
            set
            {
                this.testFailed_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TestPassed_Label
        {
            get
            {
                return this.testPassed_LabelField;
            }
            set
            {
                this.testPassed_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Result_Label
        {
            get
            {
                return this.result_LabelField;
            }
            set
            {
                this.result_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description_Label
        {
            get
            {
                return this.description_LabelField;
            }
            set
            {
                this.description_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TestNotLaunched_Label
        {
            get
            {
                return this.testNotLaunched_LabelField;
            }
            set
            {
                this.testNotLaunched_LabelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CannotLaunchTest_Label
        {
            get
            {
                return this.cannotLaunchTest_LabelField;
            }
            set
            {
                this.cannotLaunchTest_LabelField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsIOTest {
        
        private string result_labelField;
        
        private string labelField;
        
        private string resultField;
        
        private string twentyFourVolt_resultField;
        
        private string twentyFourVolt_descriptionField;
        
        private string pWR_resultField;
        
        private string pWR_descriptionField;
        
        private string lI1_resultField;
        
        private string lI1_descriptionField;
        
        private string lI2_resultField;
        
        private string lI2_descriptionField;
        
        private string lI3_resultField;
        
        private string lI3_descriptionField;
        
        private string lI4_resultField;
        
        private string lI4_descriptionField;
        
        private string lI5_resultField;
        
        private string lI5_descriptionField;
        
        private string lI6_resultField;
        
        private string lI6_descriptionField;
        
        private string r1_resultField;
        
        private string r1_descriptionField;
        
        private string r2_resultField;
        
        private string r2_descriptionField;
        
        private string tenVolt_resultField;
        
        private string tenVolt_descriptionField;
        
        private string aI1_resultField;
        
        private string aI1_descriptionField;
        
        private string aI2_resultField;
        
        private string aI2_descriptionField;
        
        private string aO1_resultField;
        
        private string aO1_descriptionField;
        
        private string caliberationTest_resultField;
        
        private string caliberationTest_descriptionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label
        {
            get
            {
                return this.result_labelField;
            }
            set
            {
                this.result_labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TwentyFourVolt_result
        {
            get
            {
                return this.twentyFourVolt_resultField;
            }
            set
            {
                this.twentyFourVolt_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TwentyFourVolt_description
        {
            get
            {
                return this.twentyFourVolt_descriptionField;
            }
            set
            {
                this.twentyFourVolt_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PWR_result
        {
            get
            {
                return this.pWR_resultField;
            }
            set
            {
                this.pWR_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PWR_description
        {
            get
            {
                return this.pWR_descriptionField;
            }
            set
            {
                this.pWR_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI1_result
        {
            get
            {
                return this.lI1_resultField;
            }
            set
            {
                this.lI1_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI1_description
        {
            get
            {
                return this.lI1_descriptionField;
            }
            set
            {
                this.lI1_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI2_result
        {
            get
            {
                return this.lI2_resultField;
            }
            set
            {
                this.lI2_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI2_description
        {
            get
            {
                return this.lI2_descriptionField;
            }
            set
            {
                this.lI2_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI3_result
        {
            get
            {
                return this.lI3_resultField;
            }
            set
            {
                this.lI3_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI3_description
        {
            get
            {
                return this.lI3_descriptionField;
            }
            set
            {
                this.lI3_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI4_result
        {
            get
            {
                return this.lI4_resultField;
            }
            set
            {
                this.lI4_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI4_description
        {
            get
            {
                return this.lI4_descriptionField;
            }
            set
            {
                this.lI4_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI5_result
        {
            get
            {
                return this.lI5_resultField;
            }
            set
            {
                this.lI5_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI5_description
        {
            get
            {
                return this.lI5_descriptionField;
            }
            set
            {
                this.lI5_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI6_result
        {
            get
            {
                return this.lI6_resultField;
            }
            set
            {
                this.lI6_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LI6_description
        {
            get
            {
                return this.lI6_descriptionField;
            }
            set
            {
                this.lI6_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string R1_result
        {
            get
            {
                return this.r1_resultField;
            }
            set
            {
                this.r1_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string R1_description
        {
            get
            {
                return this.r1_descriptionField;
            }
            set
            {
                this.r1_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string R2_result
        {
            get
            {
                return this.r2_resultField;
            }
            set
            {
                this.r2_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string R2_description
        {
            get
            {
                return this.r2_descriptionField;
            }
            set
            {
                this.r2_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TenVolt_result
        {
            get
            {
                return this.tenVolt_resultField;
            }
            set
            {
                this.tenVolt_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TenVolt_description
        {
            get
            {
                return this.tenVolt_descriptionField;
            }
            set
            {
                this.tenVolt_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AI1_result
        {
            get
            {
                return this.aI1_resultField;
            }
            set
            {
                this.aI1_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AI1_description
        {
            get
            {
                return this.aI1_descriptionField;
            }
            set
            {
                this.aI1_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AI2_result
        {
            get
            {
                return this.aI2_resultField;
            }
            set
            {
                this.aI2_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AI2_description
        {
            get
            {
                return this.aI2_descriptionField;
            }
            set
            {
                this.aI2_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AO1_result
        {
            get
            {
                return this.aO1_resultField;
            }
            set
            {
                this.aO1_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AO1_description
        {
            get
            {
                return this.aO1_descriptionField;
            }
            set
            {
                this.aO1_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CaliberationTest_result
        {
            get
            {
                return this.caliberationTest_resultField;
            }
            set
            {
                this.caliberationTest_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CaliberationTest_description
        {
            get
            {
                return this.caliberationTest_descriptionField;
            }
            set
            {
                this.caliberationTest_descriptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsThyristorTest {
        
        private string result_labelField;
        
        private string labelField;
        
        private string resultField;
        
        private string thyristor1_resultField;
        
        private string thyristor1_descriptionField;
        
        private string thyristor2_resultField;
        
        private string thyristor2_descriptionField;
        
        private string thyristor3_resultField;
        
        private string thyristor3_descriptionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label
        {
            get
            {
                return this.result_labelField;
            }
            set
            {
                this.result_labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor1_result
        {
            get
            {
                return this.thyristor1_resultField;
            }
            set
            {
                this.thyristor1_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor1_description
        {
            get
            {
                return this.thyristor1_descriptionField;
            }
            set
            {
                this.thyristor1_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor2_result
        {
            get
            {
                return this.thyristor2_resultField;
            }
            set
            {
                this.thyristor2_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor2_description
        {
            get
            {
                return this.thyristor2_descriptionField;
            }
            set
            {
                this.thyristor2_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor3_result
        {
            get
            {
                return this.thyristor3_resultField;
            }
            set
            {
                this.thyristor3_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Thyristor3_description
        {
            get
            {
                return this.thyristor3_descriptionField;
            }
            set
            {
                this.thyristor3_descriptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsTransistorTest {
        
        private string result_labelField;
        
        private string labelField;
        
        private string resultField;
        
        private string trans1Open_resultField;
        
        private string trans1Open_descriptionField;
        
        private string trans1ShortCircut_resultField;
        
        private string trans1ShortCircut_descriptionField;
        
        private string trans2Open_resultField;
        
        private string trans2Open_descriptionField;
        
        private string trans2ShortCircut_resultField;
        
        private string trans2ShortCircut_descriptionField;
        
        private string trans3Open_resultField;
        
        private string trans3Open_descriptionField;
        
        private string trans3ShortCircut_resultField;
        
        private string trans3ShortCircut_descriptionField;
        
        private string trans4Open_resultField;
        
        private string trans4Open_descriptionField;
        
        private string trans4ShortCircut_resultField;
        
        private string trans4ShortCircut_descriptionField;
        
        private string trans5Open_resultField;
        
        private string trans5Open_descriptionField;
        
        private string trans5ShortCircut_resultField;
        
        private string trans5ShortCircut_descriptionField;
        
        private string trans6Open_resultField;
        
        private string trans6Open_descriptionField;
        
        private string trans6ShortCircut_resultField;
        
        private string trans6ShortCircut_descriptionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label
        {
            get
            {
                return this.result_labelField;
            }
            set
            {
                this.result_labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans1Open_result
        {
            get
            {
                return this.trans1Open_resultField;
            }
            set
            {
                this.trans1Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans1Open_description
        {
            get
            {
                return this.trans1Open_descriptionField;
            }
            set
            {
                this.trans1Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans1ShortCircut_result
        {
            get
            {
                return this.trans1ShortCircut_resultField;
            }
            set
            {
                this.trans1ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans1ShortCircut_description
        {
            get
            {
                return this.trans1ShortCircut_descriptionField;
            }
            set
            {
                this.trans1ShortCircut_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans2Open_result
        {
            get
            {
                return this.trans2Open_resultField;
            }
            set
            {
                this.trans2Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans2Open_description
        {
            get
            {
                return this.trans2Open_descriptionField;
            }
            set
            {
                this.trans2Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans2ShortCircut_result
        {
            get
            {
                return this.trans2ShortCircut_resultField;
            }
            set
            {
                this.trans2ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans2ShortCircut_description
        {
            get
            {
                return this.trans2ShortCircut_descriptionField;
            }
            set
            {
                this.trans2ShortCircut_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans3Open_result
        {
            get
            {
                return this.trans3Open_resultField;
            }
            set
            {
                this.trans3Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans3Open_description
        {
            get
            {
                return this.trans3Open_descriptionField;
            }
            set
            {
                this.trans3Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans3ShortCircut_result
        {
            get
            {
                return this.trans3ShortCircut_resultField;
            }
            set
            {
                this.trans3ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans3ShortCircut_description
        {
            get
            {
                return this.trans3ShortCircut_descriptionField;
            }
            set
            {
                this.trans3ShortCircut_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans4Open_result
        {
            get
            {
                return this.trans4Open_resultField;
            }
            set
            {
                this.trans4Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans4Open_description
        {
            get
            {
                return this.trans4Open_descriptionField;
            }
            set
            {
                this.trans4Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans4ShortCircut_result
        {
            get
            {
                return this.trans4ShortCircut_resultField;
            }
            set
            {
                this.trans4ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans4ShortCircut_description
        {
            get
            {
                return this.trans4ShortCircut_descriptionField;
            }
            set
            {
                this.trans4ShortCircut_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans5Open_result
        {
            get
            {
                return this.trans5Open_resultField;
            }
            set
            {
                this.trans5Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans5Open_description
        {
            get
            {
                return this.trans5Open_descriptionField;
            }
            set
            {
                this.trans5Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans5ShortCircut_result
        {
            get
            {
                return this.trans5ShortCircut_resultField;
            }
            set
            {
                this.trans5ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans5ShortCircut_description
        {
            get
            {
                return this.trans5ShortCircut_descriptionField;
            }
            set
            {
                this.trans5ShortCircut_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans6Open_result
        {
            get
            {
                return this.trans6Open_resultField;
            }
            set
            {
                this.trans6Open_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans6Open_description
        {
            get
            {
                return this.trans6Open_descriptionField;
            }
            set
            {
                this.trans6Open_descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans6ShortCircut_result
        {
            get
            {
                return this.trans6ShortCircut_resultField;
            }
            set
            {
                this.trans6ShortCircut_resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Trans6ShortCircut_description
        {
            get
            {
                return this.trans6ShortCircut_descriptionField;
            }
            set
            {
                this.trans6ShortCircut_descriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRating {
        
        private DiagnosticsCurrentRatingIPUW iPUWField;
        
        private DiagnosticsCurrentRatingIPVW iPVWField;
        
        private DiagnosticsCurrentRatingIPWW iPWWField;
        
        private DiagnosticsCurrentRatingIPUR iPURField;
        
        private DiagnosticsCurrentRatingIPVR iPVRField;
        
        private DiagnosticsCurrentRatingIPWR iPWRField;
        
        private string result_labelField;
        
        private string labelField;
        
        private string resultField;
        
        private string iPUW_longlabelField;
        
        private string iPUW_valueField;
        
        private string iPVW_longlabelField;
        
        private string iPVW_valueField;
        
        private string iPWW_longlabelField;
        
        private string iPWW_valueField;
        
        private string iPUR_longlabelField;
        
        private string iPUR_valueField;
        
        private string iPVR_longlabelField;
        
        private string iPVR_valueField;
        
        private string iPWR_longlabelField;
        
        private string iPWR_valueField;
        
        public DiagnosticsCurrentRatingIPUW IPUW
        {
            get
            {
                return this.iPUWField;
            }
            set
            {
                this.iPUWField = value;
            }
        }
        
        public DiagnosticsCurrentRatingIPVW IPVW
        {
            get
            {
                return this.iPVWField;
            }
            set
            {
                this.iPVWField = value;
            }
        }
        
        public DiagnosticsCurrentRatingIPWW IPWW
        {
            get
            {
                return this.iPWWField;
            }
            set
            {
                this.iPWWField = value;
            }
        }
        
        public DiagnosticsCurrentRatingIPUR IPUR
        {
            get
            {
                return this.iPURField;
            }
            set
            {
                this.iPURField = value;
            }
        }
        
        public DiagnosticsCurrentRatingIPVR IPVR
        {
            get
            {
                return this.iPVRField;
            }
            set
            {
                this.iPVRField = value;
            }
        }
        
        public DiagnosticsCurrentRatingIPWR IPWR
        {
            get
            {
                return this.iPWRField;
            }
            set
            {
                this.iPWRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label
        {
            get
            {
                return this.result_labelField;
            }
            set
            {
                this.result_labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPUW_longlabel
        {
            get
            {
                return this.iPUW_longlabelField;
            }
            set
            {
                this.iPUW_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPUW_value
        {
            get
            {
                return this.iPUW_valueField;
            }
            set
            {
                this.iPUW_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPVW_longlabel
        {
            get
            {
                return this.iPVW_longlabelField;
            }
            set
            {
                this.iPVW_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPVW_value
        {
            get
            {
                return this.iPVW_valueField;
            }
            set
            {
                this.iPVW_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPWW_longlabel
        {
            get
            {
                return this.iPWW_longlabelField;
            }
            set
            {
                this.iPWW_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPWW_value
        {
            get
            {
                return this.iPWW_valueField;
            }
            set
            {
                this.iPWW_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPUR_longlabel
        {
            get
            {
                return this.iPUR_longlabelField;
            }
            set
            {
                this.iPUR_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPUR_value
        {
            get
            {
                return this.iPUR_valueField;
            }
            set
            {
                this.iPUR_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPVR_longlabel
        {
            get
            {
                return this.iPVR_longlabelField;
            }
            set
            {
                this.iPVR_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPVR_value
        {
            get
            {
                return this.iPVR_valueField;
            }
            set
            {
                this.iPVR_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPWR_longlabel
        {
            get
            {
                return this.iPWR_longlabelField;
            }
            set
            {
                this.iPWR_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IPWR_value
        {
            get
            {
                return this.iPWR_valueField;
            }
            set
            {
                this.iPWR_valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPUW {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPVW {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPWW {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPUR {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPVR {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsCurrentRatingIPWR {
        
        private string longlabelField;
        
        private string valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string longlabel
        {
            get
            {
                return this.longlabelField;
            }
            set
            {
                this.longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class DiagnosticsLICTest {
        
        private string result_labelField;
        
        private string labelField;
        
        private string resultField;
        
        private string bLIC_longlabelField;
        
        private string bLIC_valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result_label
        {
            get
            {
                return this.result_labelField;
            }
            set
            {
                this.result_labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string label
        {
            get
            {
                return this.labelField;
            }
            set
            {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BLIC_longlabel
        {
            get
            {
                return this.bLIC_longlabelField;
            }
            set
            {
                this.bLIC_longlabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BLIC_value
        {
            get
            {
                return this.bLIC_valueField;
            }
            set
            {
                this.bLIC_valueField = value;
            }
        }
    }
}
