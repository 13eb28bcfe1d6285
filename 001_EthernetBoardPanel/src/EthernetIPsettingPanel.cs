/*
 * Provides a WinForms settings panel whose twelve numeric editors, six OMA and six OCA, sit in one
 * group box and are bound to parameters of a drive parameter tree. The constructor builds the
 * designer controls and then gathers the editors into two ordered arrays. LinkInterface uses those
 * arrays to bind each editor to value, minimum and maximum attribute paths. BuildLayout finds the
 * parameters brick through the kernel, ties the group box's enabled state to the ETHM attribute,
 * and replaces label captions with ShortLabel texts. DestroyLayout uses the same brick field and
 * path to detach the ETHM handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EthernetGenericPanel;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace EthernetBoardPanel
{
    /// <summary>
    /// User control for the Ethernet communication settings panel
    /// </summary>
    public class EthernetIPsettingPanel : EthernetGenericPanel.EthernetGenericPanel
    {
        #region Component Designer Members
        /// <summary>
        /// Enabling or disabling this group box through ToggleControlEnabledState also makes every
        /// editor and label inside it usable or unusable, because WinForms children are only usable
        /// while their parent is enabled.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown nup_OMA6;
        private System.Windows.Forms.Label oca1Label;
        private System.Windows.Forms.NumericUpDown nup_OMA5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nup_OMA4;
        private System.Windows.Forms.Label oca2Label;
        private System.Windows.Forms.NumericUpDown nup_OMA3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown nup_OMA2;
        private System.Windows.Forms.Label oca3Label;
        private System.Windows.Forms.NumericUpDown nup_OMA1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label oca4Label;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown nup_OCA6;
        private System.Windows.Forms.Label oca5Label;
        private System.Windows.Forms.NumericUpDown nup_OCA5;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown nup_OCA4;
        private System.Windows.Forms.Label oca6Label;
        private System.Windows.Forms.NumericUpDown nup_OCA3;
        private System.Windows.Forms.NumericUpDown nup_OCA2;
        private System.Windows.Forms.NumericUpDown nup_OCA1;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label oma1Label;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label oma2Label;
        private System.Windows.Forms.Label oma6Label;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label oma3Label;
        private System.Windows.Forms.Label oma5Label;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label oma4Label;

        /// <summary>
        /// Texts and layout come from the resource file through ApplyResources. Each NumericUpDown
        /// gets its Maximum between BeginInit and EndInit. The int array {65535,0,0,0} is a decimal
        /// with low bits 65535 and scale 0, so the editor's upper limit is 65535.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetIPsettingPanel));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.nup_OMA6 = new System.Windows.Forms.NumericUpDown();
            this.oca1Label = new System.Windows.Forms.Label();
            this.nup_OMA5 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nup_OMA4 = new System.Windows.Forms.NumericUpDown();
            this.oca2Label = new System.Windows.Forms.Label();
            this.nup_OMA3 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.nup_OMA2 = new System.Windows.Forms.NumericUpDown();
            this.oca3Label = new System.Windows.Forms.Label();
            this.nup_OMA1 = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.oca4Label = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.nup_OCA6 = new System.Windows.Forms.NumericUpDown();
            this.oca5Label = new System.Windows.Forms.Label();
            this.nup_OCA5 = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.nup_OCA4 = new System.Windows.Forms.NumericUpDown();
            this.oca6Label = new System.Windows.Forms.Label();
            this.nup_OCA3 = new System.Windows.Forms.NumericUpDown();
            this.nup_OCA2 = new System.Windows.Forms.NumericUpDown();
            this.nup_OCA1 = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.oma1Label = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.oma2Label = new System.Windows.Forms.Label();
            this.oma6Label = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.oma3Label = new System.Windows.Forms.Label();
            this.oma5Label = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.oma4Label = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.nup_OMA6);
            this.groupBox2.Controls.Add(this.oca1Label);
            this.groupBox2.Controls.Add(this.nup_OMA5);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.nup_OMA4);
            this.groupBox2.Controls.Add(this.oca2Label);
            this.groupBox2.Controls.Add(this.nup_OMA3);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.nup_OMA2);
            this.groupBox2.Controls.Add(this.oca3Label);
            this.groupBox2.Controls.Add(this.nup_OMA1);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.oca4Label);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.nup_OCA6);
            this.groupBox2.Controls.Add(this.oca5Label);
            this.groupBox2.Controls.Add(this.nup_OCA5);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.nup_OCA4);
            this.groupBox2.Controls.Add(this.oca6Label);
            this.groupBox2.Controls.Add(this.nup_OCA3);
            this.groupBox2.Controls.Add(this.nup_OCA2);
            this.groupBox2.Controls.Add(this.nup_OCA1);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.oma1Label);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.oma2Label);
            this.groupBox2.Controls.Add(this.oma6Label);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.oma3Label);
            this.groupBox2.Controls.Add(this.oma5Label);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.oma4Label);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Blue;
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // nup_OMA6
            // 
            resources.ApplyResources(this.nup_OMA6, "nup_OMA6");
            this.nup_OMA6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA6.Name = "nup_OMA6";
            // 
            // oca1Label
            // 
            resources.ApplyResources(this.oca1Label, "oca1Label");
            this.oca1Label.Name = "oca1Label";
            // 
            // nup_OMA5
            // 
            resources.ApplyResources(this.nup_OMA5, "nup_OMA5");
            this.nup_OMA5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA5.Name = "nup_OMA5";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // nup_OMA4
            // 
            resources.ApplyResources(this.nup_OMA4, "nup_OMA4");
            this.nup_OMA4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA4.Name = "nup_OMA4";
            // 
            // oca2Label
            // 
            resources.ApplyResources(this.oca2Label, "oca2Label");
            this.oca2Label.Name = "oca2Label";
            // 
            // nup_OMA3
            // 
            resources.ApplyResources(this.nup_OMA3, "nup_OMA3");
            this.nup_OMA3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA3.Name = "nup_OMA3";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // nup_OMA2
            // 
            resources.ApplyResources(this.nup_OMA2, "nup_OMA2");
            this.nup_OMA2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA2.Name = "nup_OMA2";
            // 
            // oca3Label
            // 
            resources.ApplyResources(this.oca3Label, "oca3Label");
            this.oca3Label.Name = "oca3Label";
            // 
            // nup_OMA1
            // 
            resources.ApplyResources(this.nup_OMA1, "nup_OMA1");
            this.nup_OMA1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OMA1.Name = "nup_OMA1";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // oca4Label
            // 
            resources.ApplyResources(this.oca4Label, "oca4Label");
            this.oca4Label.Name = "oca4Label";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // nup_OCA6
            // 
            resources.ApplyResources(this.nup_OCA6, "nup_OCA6");
            this.nup_OCA6.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA6.Name = "nup_OCA6";
            // 
            // oca5Label
            // 
            resources.ApplyResources(this.oca5Label, "oca5Label");
            this.oca5Label.Name = "oca5Label";
            // 
            // nup_OCA5
            // 
            resources.ApplyResources(this.nup_OCA5, "nup_OCA5");
            this.nup_OCA5.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA5.Name = "nup_OCA5";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // nup_OCA4
            // 
            resources.ApplyResources(this.nup_OCA4, "nup_OCA4");
            this.nup_OCA4.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA4.Name = "nup_OCA4";
            // 
            // oca6Label
            // 
            resources.ApplyResources(this.oca6Label, "oca6Label");
            this.oca6Label.Name = "oca6Label";
            // 
            // nup_OCA3
            // 
            resources.ApplyResources(this.nup_OCA3, "nup_OCA3");
            this.nup_OCA3.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA3.Name = "nup_OCA3";
            // 
            // nup_OCA2
            // 
            resources.ApplyResources(this.nup_OCA2, "nup_OCA2");
            this.nup_OCA2.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA2.Name = "nup_OCA2";
            // 
            // nup_OCA1
            // 
            resources.ApplyResources(this.nup_OCA1, "nup_OCA1");
            this.nup_OCA1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nup_OCA1.Name = "nup_OCA1";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.ForeColor = System.Drawing.Color.Blue;
            this.label41.Name = "label41";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // oma1Label
            // 
            resources.ApplyResources(this.oma1Label, "oma1Label");
            this.oma1Label.Name = "oma1Label";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // oma2Label
            // 
            resources.ApplyResources(this.oma2Label, "oma2Label");
            this.oma2Label.Name = "oma2Label";
            // 
            // oma6Label
            // 
            resources.ApplyResources(this.oma6Label, "oma6Label");
            this.oma6Label.Name = "oma6Label";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // oma3Label
            // 
            resources.ApplyResources(this.oma3Label, "oma3Label");
            this.oma3Label.Name = "oma3Label";
            // 
            // oma5Label
            // 
            resources.ApplyResources(this.oma5Label, "oma5Label");
            this.oma5Label.Name = "oma5Label";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // oma4Label
            // 
            resources.ApplyResources(this.oma4Label, "oma4Label");
            this.oma4Label.Name = "oma4Label";
            // 
            // EthernetIPsettingPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox2);
            this.Name = "EthernetIPsettingPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.NoOperation;
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OMA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nup_OCA1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Events of Interfaces
        private object enableWebEmail = new object();

        #endregion

        #region Members

        /// <summary>
        /// Path to the ATV Brick in the tree
        /// </summary>
        private const String BRICK_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";

        /// <summary>
        /// Resolved relative to pmBrick by both BuildLayout and DestroyLayout, so the same
        /// attribute is subscribed and later unsubscribed.
        /// </summary>
        private const String ETHM_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value";

        /// <summary>
        /// Set in BuildLayout. If the kernel lookup returns null, no ETHM subscription is made and
        /// the labels keep their resource text.
        /// </summary>
        private ParametersManagerBrick pmBrick;

        /// <summary>
        /// Index 0 to 5 must stay in order OMA1 to OMA6, because LinkInterface builds each
        /// parameter name from the index plus one.
        /// </summary>
        readonly NumericUpDown[] nupCodeOMA;
        readonly NumericUpDown[] nupCodeOCA;

        #endregion

        #region Constructor

        /// <summary>
        /// The arrays are filled only after InitializeComponent, because the editor fields are null
        /// until then.
        /// </summary>
        public EthernetIPsettingPanel()
        {
            this.InitializeComponent();
            this.nupCodeOMA = new[] { this.nup_OMA1, this.nup_OMA2, this.nup_OMA3, this.nup_OMA4, this.nup_OMA5, this.nup_OMA6 };
            this.nupCodeOCA = new[] { this.nup_OCA1, this.nup_OCA2, this.nup_OCA3, this.nup_OCA4, this.nup_OCA5, this.nup_OCA6 };
        }

        #endregion

        #region Public methods

        /// <summary>
        /// For index i it links the OMA and OCA editor numbered i+1, passing linkState through
        /// unchanged. For example, i=0 uses the PRM#OMA1 and PRM#OCA1 paths. The prefix of each
        /// path repeats BRICK_PATH, so the two must change together.
        /// </summary>
        public override void LinkInterface(bool linkState)
        {
            base.LinkInterface(linkState);
            // The bound 6 matches the length of both editor arrays.
            for (var i = 0; i < 6; i++)
            {
                this.LinkNumericUpDown(
                    linkState,
                    this.nupCodeOMA[i],
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA" + (i + 1) + "|ATB#Value",
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA" + (i + 1) + "|ATB#MinValue",
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA" + (i + 1) + "|ATB#MaxValue"
                    );

                this.LinkNumericUpDown(
                    linkState,
                    this.nupCodeOCA[i],
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA" + (i + 1) + "|ATB#Value",
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA" + (i + 1) + "|ATB#MinValue",
                    "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA" + (i + 1) + "|ATB#MaxValue"
                    );
            }
        }

        #endregion

        #region Protected overrides

        protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        #endregion

        #region Protected overrides

        /// <summary>
        /// Construct the layout : link with kernel and call the base BuildLayout
        /// </summary>
        protected override void BuildLayout()
        {
            // All twelve editors are re-enabled first. Whether they can actually be used still
            // depends on groupBox2, which is set just after from ETHM.
            this.UpdateEnableIoScanState();

            this.pmBrick = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH);

            if (this.pmBrick != null)
            {
                var ethmAttribute = this.pmBrick.GetElement(ETHM_ATTRIBUTE_PATH) as IAttribute;
                if (ethmAttribute != null)
                {
                    // The handler is attached, and then the current value is applied at once, so
                    // the group box is right before any change is raised.
                    ethmAttribute.ValueChanged += this.ETHMAttribute_ValueChanged;
                    this.ToggleControlEnabledState(ethmAttribute);
                }
            }

            // UpdateShortLabels dereferences pmBrick without its own check, so it is only called
            // when the brick was found.
            if (this.pmBrick != null)
                this.UpdateShortLabels();
        }

        /// <summary>
        /// Detaches the ETHM handler that BuildLayout attached, so a rebuilt layout does not add
        /// a second subscription and the attribute does not keep this panel alive.
        /// </summary>
        public override void DestroyLayout()
        {
            if (this.pmBrick != null)
            {
                // The attribute is fetched again through the same path rather than stored, then
                // the handler is removed before the base teardown runs.
                var ethmAttribute = this.pmBrick.GetElement(ETHM_ATTRIBUTE_PATH) as IAttribute;
                if (ethmAttribute != null)
                    ethmAttribute.ValueChanged -= this.ETHMAttribute_ValueChanged;
            }
            base.DestroyLayout();
        }

        /// <summary>
        /// If called off the UI thread, it re-enters itself synchronously through Invoke and
        /// returns. It reads the ShortLabel attribute of OCA1 to OCA6, then of OMA1 to OMA6, from
        /// the RAM configuration of the DeviceParameters model.
        /// </summary>
        private void UpdateShortLabels()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateShortLabelsDelegate(this.UpdateShortLabels));
                return;
            }

            var oca = new string[6];
            var oma = new string[6];
            var configuration = this.pmBrick.GetModel("DeviceParameters").GetConfiguration("RAM");

            // Parameter numbers 1 to 6 are stored at index i-1. For example, OCA3 goes to oca[2]
            // and then to oca3Label.
            for (var i = 1; i <= 6; i++)
            {
                var parameter = configuration.GetParameter("OCA" + i);

                if (parameter != null)
                {
                    var attribute = parameter.GetAttribute("ShortLabel");
                    if (attribute != null)
                    {
                        var shortLabel = attribute.AsString();
                        oca[i - 1] = shortLabel;
                    }
                }
            }

            // A missing parameter, a missing attribute or an empty text leaves the slot null or
            // empty, so that label keeps its resource caption.
            if (!string.IsNullOrEmpty(oca[0]))
                this.oca1Label.Text = oca[0];

            if (!string.IsNullOrEmpty(oca[1]))
                this.oca2Label.Text = oca[1];

            if (!string.IsNullOrEmpty(oca[2]))
                this.oca3Label.Text = oca[2];

            if (!string.IsNullOrEmpty(oca[3]))
                this.oca4Label.Text = oca[3];

            if (!string.IsNullOrEmpty(oca[4]))
                this.oca5Label.Text = oca[4];

            if (!string.IsNullOrEmpty(oca[5]))
                this.oca6Label.Text = oca[5];

            // This repeats the OCA pass for the OMA parameters, filling oma[] the same way.
            for (var i = 1; i <= 6; i++)
            {
                var parameter = configuration.GetParameter("OMA" + i);

                if (parameter != null)
                {
                    var attribute = parameter.GetAttribute("ShortLabel");
                    if (attribute != null)
                    {
                        var shortLabel = attribute.AsString();
                        oma[i - 1] = shortLabel;
                    }
                }
            }

            // Same rule as for the OCA labels: only a non-empty short label replaces the caption.
            if (!string.IsNullOrEmpty(oma[0]))
                this.oma1Label.Text = oma[0];

            if (!string.IsNullOrEmpty(oma[1]))
                this.oma2Label.Text = oma[1];

            if (!string.IsNullOrEmpty(oma[2]))
                this.oma3Label.Text = oma[2];

            if (!string.IsNullOrEmpty(oma[3]))
                this.oma4Label.Text = oma[3];

            if (!string.IsNullOrEmpty(oma[4]))
                this.oma5Label.Text = oma[4];

            if (!string.IsNullOrEmpty(oma[5]))
                this.oma6Label.Text = oma[5];
        }

        /// <summary>
        /// Parameterless signature used by Invoke to re-run UpdateShortLabels on the UI thread.
        /// </summary>
        private delegate void UpdateShortLabelsDelegate();

        #endregion

        /// <summary>
        /// Raised for every ETHM change after BuildLayout subscribes. It re-evaluates the enabled
        /// state from the new attribute value.
        /// </summary>
        void ETHMAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            this.ToggleControlEnabledState(attribute);
        }

        /// <summary>
        /// Toggles the control's enabled state
        /// </summary>
        void ToggleControlEnabledState(IAttribute attribute)
        {
            // The value is turned into text and parsed as a short. Only a result of exactly 0
            // disables the group box. "0" disables it, while "1", a non-numeric text or an
            // out-of-range "70000" all enable it.
            short value;
            if (short.TryParse(attribute.AsObject().ToString(), out value)
                && value == 0)
            {
                this.groupBox2.Enabled = false;
            }
            else
            {
                this.groupBox2.Enabled = true;
            }
        }

        private const int ENABLE_WEB_MASK = 0x0001;


        #region Private Methods

        /// <summary>
        /// Sets every OCA and OMA editor to enabled, with no condition. BuildLayout calls it before
        /// applying the ETHM state.
        /// </summary>
        private void UpdateEnableIoScanState()
        {
            this.nup_OCA1.Enabled = true;
            this.nup_OCA2.Enabled = true;
            this.nup_OCA3.Enabled = true;
            this.nup_OCA4.Enabled = true;
            this.nup_OCA5.Enabled = true;
            this.nup_OCA6.Enabled = true;
            this.nup_OMA1.Enabled = true;
            this.nup_OMA2.Enabled = true;
            this.nup_OMA3.Enabled = true;
            this.nup_OMA4.Enabled = true;
            this.nup_OMA5.Enabled = true;
            this.nup_OMA6.Enabled = true;
        }

        #endregion
    }
}
