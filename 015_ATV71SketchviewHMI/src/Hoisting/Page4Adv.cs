/*
 * Implements a hoisting wizard page that keeps the rated motor power (NPR) consistent with the
 * rated voltage (UNS), the rated current (NCR) and a cosine phi spinner, and enables the fluxing
 * assignment (FLI) only for one fluxing (FLU) code. The page infrastructure feeds each parameter
 * value through SetControlValue, which recomputes NPR, records the first UNS, NCR and NPR values,
 * and back-calculates cosine phi once all three have been seen. On every UNS, NCR or NPR update it
 * also narrows the spinner's range from the parameter bounds reported by the presenter. While the
 * page is active, Validated events on UNS, NCR and the spinner recompute NPR. OnSetActive attaches
 * those handlers and DestroyLayout detaches them. Spinner writes are marshalled onto the UI thread
 * with BeginInvoke.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATV71SketchviewHMIControls.CustomControls;

using ATV71SketchviewCommon;
using HMIDeviceLibrary.Wizard;

namespace ATV71SketchviewHMI.Hoisting
{
    public class Page4Adv : Sketchview
    {
        #region Constants

        /// <summary>
        /// FLU enumeration code that enables the FLI control; SetControlValue compares the code
        /// mapped from FLU's value against this string.
        /// </summary>
        private const string FLUNotContinuousCode = "FNC";

        #endregion

        #region Fields

        /// <summary>
        /// Raw strings as received, unit text included; they are parsed only after all three have
        /// arrived, for the one-time cosine phi back-calculation.
        /// </summary>
        private string nprIntialValue = string.Empty;
        private string ncrInitialValue = string.Empty;
        private string unsInitialValue = string.Empty;

        /// <summary>
        /// These flags are set only inside SetControlValue and nothing in this class clears them,
        /// so once cosPhiInitialized is true the back-calculation never runs again for this
        /// instance.
        /// </summary>
        private bool cosPhiInitialized = false;
        private bool nprInitialized = false;
        private bool ncrInitialized = false;
        private bool unsInitialized = false;

        #endregion

        #region Delegates

        /// <summary>
        /// One signature shared by the value, minimum and maximum setters, so each setter can
        /// re-post itself to the UI thread.
        /// </summary>
        private delegate void UpdateNumericUpDownValueDelegate(NumericUpDown numericUpDown, decimal value);

        #endregion

        #region Delegates Objects

        /// <summary>
        /// Created once in the constructor so BeginInvoke reuses the same delegate instances
        /// instead of building new ones on each cross-thread call.
        /// </summary>
        private readonly UpdateNumericUpDownValueDelegate updateNumericUpDownValueDelegate;
        private readonly UpdateNumericUpDownValueDelegate updateNumericUpDownMinValueDelegate;
        private readonly UpdateNumericUpDownValueDelegate updateNumericUpDownMaxValueDelegate;

        #endregion

        /// <summary>
        /// The delegates bind to the private setters only after InitializeComponent has created
        /// numCosinePhi and the other controls.
        /// </summary>
        public Page4Adv()
        {
            InitializeComponent();
            updateNumericUpDownValueDelegate = UpdateNumericUpDownValue;
            updateNumericUpDownMinValueDelegate = UpdateNumericUpDownMinValue;
            updateNumericUpDownMaxValueDelegate = UpdateNumericUpDownMaxValue;
        }

        public override void OnSetContext(string context)
        {
            base.OnSetContext(context);

            Title = Properties.Resources.AdvancedSettings;
            Description = Properties.Resources.Hoisting_Page4AdvDescription;

            // layoutBuilt comes from the base class; parameter binding and event wiring happen
            // only on the first context set, while the title, description, image and group names
            // are reassigned on every call.
            if (!layoutBuilt)
            {
                BindLinkedParameterNames(Controls);
                BindEventHanders(Controls);
                PopulateSketchViewControlsList(Controls);
            }
            Image = Properties.Resources.PID_Icon;

            // Each parameter control takes its group box's caption as GroupName, so the three
            // nominal power controls and the three fluxing controls are grouped under the visible
            // headings.
            unsSketchviewUserControl.GroupName = grpNominalPower.Text;
            ncrSketchviewUserControl.GroupName = grpNominalPower.Text;
            nprSketchviewUserControl.GroupName = grpNominalPower.Text;

            cttSketchviewUserControl.GroupName = grpMotorFluxing.Text;
            fluSketchviewUserControl.GroupName = grpMotorFluxing.Text;
            fliSketchviewUserControl.GroupName = grpMotorFluxing.Text;
        }

        public override void OnSetActive(CancelEventArgs e)
        {
            //Select label to fix focus issue
            lblNominalPowerInfo.Select();

            base.OnSetActive(e);

            // NPR is derived from UNS, NCR and cosine phi, so its editor is disabled on each
            // activation and the user changes it only indirectly.
            CancelButtonEnable = false;

            nprSketchviewUserControl.ValueControlEnabled = false;

            // These subscriptions are matched by the removals in DestroyLayout.
            unsSketchviewUserControl.Validated += OnDependentControlValidated;
            ncrSketchviewUserControl.Validated += OnDependentControlValidated;
            numCosinePhi.Validated += OnDependentControlValidated;

            // update wizard progress
            Sketchview loadConfigPage = Wizard.Pages[0] as Sketchview;
            // Progress total depends on the ClosedLoopActive value stored by the first wizard
            // page: all pages when it is true, one fewer otherwise. For example, with 6 pages and
            // this page's parent at index 3, progress becomes 4 of 6, or 4 of 5 without closed
            // loop.
            if (loadConfigPage != null)
            {
                object active = loadConfigPage.GetCustomValue("ClosedLoopActive");
                object activeValue = active;
                // If the value is missing or not a bool, progress is left unchanged.
                if (active != null && activeValue is bool)
                {
                    bool isClosedLoopActive = (bool)activeValue;
                    WizardPage parent = GetParentPage();
                    if (parent != null)
                    {
                        int currentpage = Wizard.Pages.IndexOf(parent) + 1;
                        SetProgress(currentpage, (isClosedLoopActive ? Wizard.Pages.Count : (Wizard.Pages.Count - 1)));
                    }
                }
            }
        }

        public override void SetControlValue(SketchviewControlInfo controlInfo)
        {
            base.SetControlValue(controlInfo);

            if (controlInfo != null && controlInfo.Value != null)
            {
                string controlId = controlInfo.Id;

                // A UNS or NCR update recomputes NPR from the controls' current values rather than
                // from controlInfo.Value. For example, NCR 10, UNS 400 and cosine phi 0.85 give
                // 10*400*1.7321*0.85*0.85/1000 ≈ 5.0056, shown as 5.01. If either value does not
                // parse, NPR is left unchanged.
                if (string.Equals(controlId, unsSketchviewUserControl.Name) || string.Equals(controlId, ncrSketchviewUserControl.Name))
                {
                    string uns = Utilities.GetValueWithoutUnit(unsSketchviewUserControl.Value.ToString());
                    string ncr = Utilities.GetValueWithoutUnit(ncrSketchviewUserControl.Value.ToString());

                    float unsValue;
                    float ncrValue;

                    if (float.TryParse(uns, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out unsValue) &&
                        float.TryParse(ncr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out ncrValue))
                    {
                        nprSketchviewUserControl.Value = CalculateNPR(ncrValue, unsValue, (float)numCosinePhi.Value);
                        // Passes null EventArgs, so the shared validation path must tolerate a
                        // null e.
                        OnSketchviewControl_Validated(nprSketchviewUserControl, null);
                    }

                    // The cosine phi spinner is editable only while the UNS editor is.
                    UpdateControlEnabled(numCosinePhi, unsSketchviewUserControl.ValueControlEnabled);

                    if (string.Equals(controlId, unsSketchviewUserControl.Name))
                    {
                        // Only the UNS and NCR branches record initial values here; NPR is
                        // recorded in the next branch.
                        unsInitialValue = controlInfo.Value.ToString();
                        unsInitialized = true;
                    }
                    else if (string.Equals(controlId, ncrSketchviewUserControl.Name))
                    {
                        ncrInitialValue = controlInfo.Value.ToString();
                        ncrInitialized = true;
                    }
                }
                else if (string.Equals(controlId, nprSketchviewUserControl.Name) || string.Equals(controlId, cttSketchviewUserControl.Name))
                {
                    // An update to either NPR or CTT disables both editors.
                    nprSketchviewUserControl.ValueControlEnabled = false;
                    cttSketchviewUserControl.ValueControlEnabled = false;
                    if (string.Equals(controlId, nprSketchviewUserControl.Name))
                    {
                        nprIntialValue = controlInfo.Value.ToString();
                        nprInitialized = true;
                    }
                }
                else if (string.Equals(controlId, fluSketchviewUserControl.Name))
                {
                    // FLU's raw value is mapped to its enumeration code through the parameter
                    // code, and FLI is enabled only when that code equals FLUNotContinuousCode.
                    string fluEnumerationAsString = GetCodeOfEnumeration(controlInfo.ParameterCode, controlInfo.Value.ToString());
                    UpdateControlEnabled(fliSketchviewUserControl, string.Equals(fluEnumerationAsString, FLUNotContinuousCode));
                }
                else if (string.Equals(controlId, fliSketchviewUserControl.Name))
                {
                    // When FLI itself is updated, FLU's current value is re-checked and FLI's own
                    // enabled flag is respected, so an FLI reported as disabled stays disabled
                    // even when the FLU code matches.
                    string fluEnumerationAsString = GetCodeOfEnumeration(fluSketchviewUserControl.LinkedParameterName, fluSketchviewUserControl.Value.ToString());
                    UpdateControlEnabled(fliSketchviewUserControl, string.Equals(fluEnumerationAsString, FLUNotContinuousCode) && controlInfo.ValueControlEnabled);
                }
            }
            // Runs whenever controlInfo is not null, even if Value is null, so the spinner range
            // is refreshed for every UNS, NCR or NPR update.
            if (controlInfo != null)
            {
                if (string.Equals(controlInfo.Id, ncrSketchviewUserControl.Name) ||
                    string.Equals(controlInfo.Id, unsSketchviewUserControl.Name) ||
                    string.Equals(controlInfo.Id, nprSketchviewUserControl.Name))
                {
                    // Back-calculates cosine phi from the first values seen. For example, NPR
                    // 5.01, UNS 400 and NCR 10 give 5010/(400*10*1.7321*0.85) ≈ 0.8507. The result
                    // must lie inside the spinner's current Minimum to Maximum, because
                    // NumericUpDown rejects values outside that range.
                    if (ncrInitialized && nprInitialized && unsInitialized && !cosPhiInitialized)
                    {
                        string ncr = Utilities.GetValueWithoutUnit(ncrInitialValue);
                        string npr = Utilities.GetValueWithoutUnit(nprIntialValue);
                        string uns = Utilities.GetValueWithoutUnit(unsInitialValue);

                        float ncrValue;
                        float nprValue;
                        float unsValue;

                        if (float.TryParse(ncr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out ncrValue) &&
                            float.TryParse(npr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out nprValue) &&
                            float.TryParse(uns, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out unsValue))
                        {
                            // Cosine Phi = [(NPR * 1000) / (UNS * NCR * √3 * 0.85)]
                            double cosPhi = nprValue * 1000 / (unsValue * ncrValue * Math.Sqrt(3) * 0.85);
                            // cosPhiInitialized is set only on a successful parse, so a failed
                            // parse leaves the calculation to be retried on the next UNS, NCR or
                            // NPR update.
                            UpdateNumericUpDownValue(numCosinePhi, (decimal)cosPhi);
                            cosPhiInitialized = true;
                        }
                    }

                    // Cosine Phi = [(NPR * 1000) / (UNS * NCR * √3 * 0.85)]
                    string ncrMinValue = hmiPresenter.SendPerformActionRequest("GetMinimumEditModeValue", new SketchviewControlInfo { ParameterCode = ncrSketchviewUserControl.LinkedParameterName }) as string;
                    string ncrMaxValue = hmiPresenter.SendPerformActionRequest("GetMaximumEditModeValue", new SketchviewControlInfo { ParameterCode = ncrSketchviewUserControl.LinkedParameterName }) as string;

                    string unsMinValue = hmiPresenter.SendPerformActionRequest("GetMinimumEditModeValue", new SketchviewControlInfo { ParameterCode = unsSketchviewUserControl.LinkedParameterName }) as string;
                    string unsMaxValue = hmiPresenter.SendPerformActionRequest("GetMaximumEditModeValue", new SketchviewControlInfo { ParameterCode = unsSketchviewUserControl.LinkedParameterName }) as string;

                    string nprMinValue = hmiPresenter.SendPerformActionRequest("GetMinimumEditModeValue", new SketchviewControlInfo { ParameterCode = nprSketchviewUserControl.LinkedParameterName }) as string;
                    string nprMaxValue = hmiPresenter.SendPerformActionRequest("GetMaximumEditModeValue", new SketchviewControlInfo { ParameterCode = nprSketchviewUserControl.LinkedParameterName }) as string;

                    float ncrFloatMinValue;
                    float ncrFloatMaxValue;

                    float unsFloatMinValue;
                    float unsFloatMaxValue;

                    float nprFloatMinValue;
                    float nprFloatMaxValue;

                    // If any bound is missing or does not parse, the spinner keeps its previous
                    // range.
                    if (!string.IsNullOrEmpty(ncrMinValue) && !string.IsNullOrEmpty(ncrMaxValue) && !string.IsNullOrEmpty(unsMinValue) &&
                       !string.IsNullOrEmpty(unsMaxValue) && !string.IsNullOrEmpty(nprMinValue) && !string.IsNullOrEmpty(nprMaxValue) &&
                        float.TryParse(ncrMinValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out ncrFloatMinValue) &&
                        float.TryParse(ncrMaxValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out ncrFloatMaxValue) &&
                        float.TryParse(unsMinValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out unsFloatMinValue) &&
                        float.TryParse(unsMaxValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out unsFloatMaxValue) &&
                        float.TryParse(nprMinValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out nprFloatMinValue) &&
                        float.TryParse(nprMaxValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out nprFloatMaxValue)
                        )
                    {
                        // The lowest cosine phi pairs the smallest NPR with the largest NCR and
                        // UNS; the highest pairs the largest NPR with the smallest NCR and UNS.
                        double cosphiminValue = nprFloatMinValue * 1000 / (ncrFloatMaxValue * unsFloatMaxValue * Math.Sqrt(3) * 0.85);
                        double cosmaxValue = nprFloatMaxValue * 1000 / (ncrFloatMinValue * unsFloatMinValue * Math.Sqrt(3) * 0.85);
                        // Minimum is written before Maximum.
                        UpdateNumericUpDownMinValue(numCosinePhi, (decimal)cosphiminValue);
                        UpdateNumericUpDownMaxValue(numCosinePhi, (decimal)cosmaxValue);

                        // After the range changes, the current spinner value is pulled back to the
                        // nearer bound if it now falls outside.
                        if (numCosinePhi.Value < numCosinePhi.Minimum)
                        {
                            UpdateNumericUpDownValue(numCosinePhi, numCosinePhi.Minimum);
                        }
                        else if (numCosinePhi.Value > numCosinePhi.Maximum)
                        {
                            UpdateNumericUpDownValue(numCosinePhi, numCosinePhi.Maximum);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the handlers attached in OnSetActive before the base class tears the layout
        /// down.
        /// </summary>
        public override void DestroyLayout()
        {
            unsSketchviewUserControl.Validated -= OnDependentControlValidated;
            ncrSketchviewUserControl.Validated -= OnDependentControlValidated;
            numCosinePhi.Validated -= OnDependentControlValidated;
            base.DestroyLayout();
        }

        /// <summary>
        /// Called off the UI thread, it posts itself asynchronously with BeginInvoke and returns at
        /// once, so the new value is applied only later on the UI thread.
        /// </summary>
        private void UpdateNumericUpDownValue(NumericUpDown numericUpDown, decimal value)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(updateNumericUpDownValueDelegate, new object[] { numericUpDown, value });
            }
            else
            {
                numericUpDown.Value = value;
            }
        }

        /// <summary>
        /// Same marshalling pattern as UpdateNumericUpDownValue, applied to Maximum.
        /// </summary>
        private void UpdateNumericUpDownMaxValue(NumericUpDown numericUpDown, decimal maximum)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(updateNumericUpDownMaxValueDelegate, new object[] { numericUpDown, maximum });
            }
            else
            {
                numericUpDown.Maximum = maximum;
            }
        }

        /// <summary>
        /// Same marshalling pattern as UpdateNumericUpDownValue, applied to Minimum.
        /// </summary>
        private void UpdateNumericUpDownMinValue(NumericUpDown numericUpDown, decimal minimum)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(updateNumericUpDownMinValueDelegate, new object[] { numericUpDown, minimum });
            }
            else
            {
                numericUpDown.Minimum = minimum;
            }
        }

        /// <summary>
        /// This method is used to calculate NPR(Rated Motor Power)
        /// </summary>
        /// <returns>NPR</returns>
        private double CalculateNPR(float ncr, float uns, float cosinePhi)
        {
            // NPR = NCR * UNS * √3 * 0.85 * cosPhi / 1000, rounded to two decimals. This is the
            // inverse of the cosine phi formula in SetControlValue, so both must keep the same
            // 0.85 factor.
            double npr = (ncr * uns * Math.Sqrt(3) * 0.85 * cosinePhi) / 1000;
            npr = Math.Round(npr, 2);
            return npr;
        }

        /// <summary>
        /// This event is Used to calculate NPR(Rated Motor Power)
        /// </summary>
        /// <param name="sender">Null or Control</param>
        /// <param name="e">Null or EventArgs</param>

        private void OnDependentControlValidated(object sender, EventArgs e)
        {
            // Uses the controls' current values. If UNS or NCR does not parse, NPR keeps its old
            // value, but validation of the NPR control below still runs.
            string uns = Utilities.GetValueWithoutUnit(unsSketchviewUserControl.Value.ToString());
            string ncr = Utilities.GetValueWithoutUnit(ncrSketchviewUserControl.Value.ToString());

            float unsValue;
            float ncrValue;

            if (float.TryParse(uns, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out unsValue) &&
                float.TryParse(ncr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out ncrValue))
            {
                nprSketchviewUserControl.Value = CalculateNPR(ncrValue, unsValue, (float)numCosinePhi.Value);
            }

            OnSketchviewControl_Validated(nprSketchviewUserControl, e);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer creates it, and it is disposed only when
            // managed disposal is requested.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page4Adv));
            this.grpNominalPower = new System.Windows.Forms.GroupBox();
            this.nprSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numCosinePhi = new System.Windows.Forms.NumericUpDown();
            this.lblCosinePhi = new System.Windows.Forms.Label();
            this.ncrSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.unsSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.cPanelNPR = new ATV71SketchviewHMIControls.CustomControls.CurvedPanel();
            this.picBulb = new System.Windows.Forms.PictureBox();
            this.picFormula = new System.Windows.Forms.PictureBox();
            this.lblNominalPowerInfo = new System.Windows.Forms.Label();
            this.grpMotorFluxing = new System.Windows.Forms.GroupBox();
            this.fluSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.cttSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.fliSketchviewUserControl = new ATV71SketchviewHMIControls.SketchviewUserControl();
            this.lblMotorFluxingInfo = new System.Windows.Forms.Label();
            this.lblMotorFluxingNote = new System.Windows.Forms.Label();
            this.grpNominalPower.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCosinePhi)).BeginInit();
            this.cPanelNPR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBulb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFormula)).BeginInit();
            this.grpMotorFluxing.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpNominalPower
            // 
            this.grpNominalPower.Controls.Add(this.tableLayoutPanel1);
            this.grpNominalPower.Controls.Add(this.nprSketchviewUserControl);
            this.grpNominalPower.Controls.Add(this.ncrSketchviewUserControl);
            this.grpNominalPower.Controls.Add(this.unsSketchviewUserControl);
            this.grpNominalPower.Controls.Add(this.cPanelNPR);
            this.grpNominalPower.Controls.Add(this.lblNominalPowerInfo);
            resources.ApplyResources(this.grpNominalPower, "grpNominalPower");
            this.grpNominalPower.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpNominalPower.Name = "grpNominalPower";
            this.grpNominalPower.TabStop = false;
            // 
            // nprSketchviewUserControl
            // 
            this.nprSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("nprSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.nprSketchviewUserControl, "nprSketchviewUserControl");
            this.nprSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.nprSketchviewUserControl.GroupName = null;
            this.nprSketchviewUserControl.LabelText = "Rated motor power [NPR]";
            this.nprSketchviewUserControl.LabelWidth = 200F;
            this.nprSketchviewUserControl.LinkedParameterName = "NPR";
            this.nprSketchviewUserControl.Name = "nprSketchviewUserControl";
            this.nprSketchviewUserControl.TabStop = false;
            this.nprSketchviewUserControl.Value = "";
            this.nprSketchviewUserControl.ValueControlEnabled = true;
            this.nprSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.UserInputText;
            this.nprSketchviewUserControl.ValueControlWidth = 70F;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.numCosinePhi, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCosinePhi, 0, 0);
            this.tableLayoutPanel1.ForeColor = System.Drawing.Color.Black;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // numCosinePhi
            // 
            this.numCosinePhi.DecimalPlaces = 4;
            resources.ApplyResources(this.numCosinePhi, "numCosinePhi");
            this.numCosinePhi.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numCosinePhi.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCosinePhi.Name = "numCosinePhi";
            // 
            // lblCosinePhi
            // 
            resources.ApplyResources(this.lblCosinePhi, "lblCosinePhi");
            this.lblCosinePhi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCosinePhi.Name = "lblCosinePhi";
            // 
            // ncrSketchviewUserControl
            // 
            this.ncrSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("ncrSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.ncrSketchviewUserControl, "ncrSketchviewUserControl");
            this.ncrSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.ncrSketchviewUserControl.GroupName = null;
            this.ncrSketchviewUserControl.LabelText = "Rated motor current [NCR]";
            this.ncrSketchviewUserControl.LabelWidth = 180F;
            this.ncrSketchviewUserControl.LinkedParameterName = "NCR";
            this.ncrSketchviewUserControl.Name = "ncrSketchviewUserControl";
            this.ncrSketchviewUserControl.Value = "";
            this.ncrSketchviewUserControl.ValueControlEnabled = true;
            this.ncrSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.UserInputText;
            this.ncrSketchviewUserControl.ValueControlWidth = 70F;
            // 
            // unsSketchviewUserControl
            // 
            this.unsSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("unsSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.unsSketchviewUserControl, "unsSketchviewUserControl");
            this.unsSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.unsSketchviewUserControl.GroupName = null;
            this.unsSketchviewUserControl.LabelText = "Rated motor voltage [UNS]";
            this.unsSketchviewUserControl.LabelWidth = 180F;
            this.unsSketchviewUserControl.LinkedParameterName = "UNS";
            this.unsSketchviewUserControl.Name = "unsSketchviewUserControl";
            this.unsSketchviewUserControl.Value = "";
            this.unsSketchviewUserControl.ValueControlEnabled = true;
            this.unsSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.UserInputText;
            this.unsSketchviewUserControl.ValueControlWidth = 70F;
            // 
            // cPanelNPR
            // 
            this.cPanelNPR.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cPanelNPR, "cPanelNPR");
            this.cPanelNPR.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(180)))), ((int)(((byte)(230)))));
            this.cPanelNPR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanelNPR.BorderWidth = 2;
            this.cPanelNPR.Controls.Add(this.picBulb);
            this.cPanelNPR.Controls.Add(this.picFormula);
            this.cPanelNPR.Curvature = 3;
            this.cPanelNPR.Name = "cPanelNPR";
            this.cPanelNPR.PrimaryBackColor = System.Drawing.Color.Empty;
            this.cPanelNPR.SecondaryBackColor = System.Drawing.Color.Empty;
            // 
            // picBulb
            // 
            this.picBulb.Image = global::ATV71SketchviewHMI.Properties.Resources.Formula;
            resources.ApplyResources(this.picBulb, "picBulb");
            this.picBulb.Name = "picBulb";
            this.picBulb.TabStop = false;
            // 
            // picFormula
            // 
            this.picFormula.Image = global::ATV71SketchviewHMI.Properties.Resources.Bulb;
            resources.ApplyResources(this.picFormula, "picFormula");
            this.picFormula.Name = "picFormula";
            this.picFormula.TabStop = false;
            // 
            // lblNominalPowerInfo
            // 
            resources.ApplyResources(this.lblNominalPowerInfo, "lblNominalPowerInfo");
            this.lblNominalPowerInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNominalPowerInfo.Name = "lblNominalPowerInfo";
            // 
            // grpMotorFluxing
            // 
            this.grpMotorFluxing.Controls.Add(this.fluSketchviewUserControl);
            this.grpMotorFluxing.Controls.Add(this.cttSketchviewUserControl);
            this.grpMotorFluxing.Controls.Add(this.fliSketchviewUserControl);
            this.grpMotorFluxing.Controls.Add(this.lblMotorFluxingInfo);
            this.grpMotorFluxing.Controls.Add(this.lblMotorFluxingNote);
            resources.ApplyResources(this.grpMotorFluxing, "grpMotorFluxing");
            this.grpMotorFluxing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(149)))), ((int)(((byte)(48)))));
            this.grpMotorFluxing.Name = "grpMotorFluxing";
            this.grpMotorFluxing.TabStop = false;
            // 
            // fluSketchviewUserControl
            // 
            this.fluSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("fluSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.fluSketchviewUserControl, "fluSketchviewUserControl");
            this.fluSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.fluSketchviewUserControl.GroupName = null;
            this.fluSketchviewUserControl.LabelText = "Motor fluxing [FLU]";
            this.fluSketchviewUserControl.LabelWidth = 180F;
            this.fluSketchviewUserControl.LinkedParameterName = "FLU";
            this.fluSketchviewUserControl.Name = "fluSketchviewUserControl";
            this.fluSketchviewUserControl.Value = "";
            this.fluSketchviewUserControl.ValueControlEnabled = true;
            this.fluSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.Enumeration;
            this.fluSketchviewUserControl.ValueControlWidth = 85F;
            // 
            // cttSketchviewUserControl
            // 
            this.cttSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("cttSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.cttSketchviewUserControl, "cttSketchviewUserControl");
            this.cttSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.cttSketchviewUserControl.GroupName = null;
            this.cttSketchviewUserControl.LabelText = "Motor control type [CTT]";
            this.cttSketchviewUserControl.LabelWidth = 180F;
            this.cttSketchviewUserControl.LinkedParameterName = "CTT";
            this.cttSketchviewUserControl.Name = "cttSketchviewUserControl";
            this.cttSketchviewUserControl.Value = "";
            this.cttSketchviewUserControl.ValueControlEnabled = true;
            this.cttSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.Enumeration;
            this.cttSketchviewUserControl.ValueControlWidth = 85F;
            // 
            // fliSketchviewUserControl
            // 
            this.fliSketchviewUserControl.EnumItems = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("fliSketchviewUserControl.EnumItems")));
            resources.ApplyResources(this.fliSketchviewUserControl, "fliSketchviewUserControl");
            this.fliSketchviewUserControl.ForeColor = System.Drawing.Color.Black;
            this.fliSketchviewUserControl.GroupName = null;
            this.fliSketchviewUserControl.LabelText = "Fluxing assignment [FLI]";
            this.fliSketchviewUserControl.LabelWidth = 180F;
            this.fliSketchviewUserControl.LinkedParameterName = "FLI";
            this.fliSketchviewUserControl.Name = "fliSketchviewUserControl";
            this.fliSketchviewUserControl.Value = "";
            this.fliSketchviewUserControl.ValueControlEnabled = true;
            this.fliSketchviewUserControl.ValueControlType = ATV71SketchviewCommon.ValueControlType.Enumeration;
            this.fliSketchviewUserControl.ValueControlWidth = 85F;
            // 
            // lblMotorFluxingInfo
            // 
            resources.ApplyResources(this.lblMotorFluxingInfo, "lblMotorFluxingInfo");
            this.lblMotorFluxingInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMotorFluxingInfo.Name = "lblMotorFluxingInfo";
            // 
            // lblMotorFluxingNote
            // 
            resources.ApplyResources(this.lblMotorFluxingNote, "lblMotorFluxingNote");
            this.lblMotorFluxingNote.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMotorFluxingNote.Name = "lblMotorFluxingNote";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.grpMotorFluxing);
            this.Controls.Add(this.grpNominalPower);
            this.Name = "Page4Adv";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Set;
            this.grpNominalPower.ResumeLayout(false);
            this.grpNominalPower.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCosinePhi)).EndInit();
            this.cPanelNPR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBulb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFormula)).EndInit();
            this.grpMotorFluxing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Designer Fields

        /// <summary>
        /// Designer-created controls; numCosinePhi starts with 4 decimal places and Maximum 1, and
        /// that range is replaced at run time once the parameter bounds are known.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpNominalPower;
        private System.Windows.Forms.Label lblNominalPowerInfo;
        private System.Windows.Forms.GroupBox grpMotorFluxing;
        private System.Windows.Forms.Label lblMotorFluxingInfo;
        private System.Windows.Forms.Label lblMotorFluxingNote;
        private ATV71SketchviewHMIControls.CustomControls.CurvedPanel cPanelNPR;
        private System.Windows.Forms.PictureBox picFormula;
        private System.Windows.Forms.PictureBox picBulb;
        private ATV71SketchviewHMIControls.SketchviewUserControl ncrSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl unsSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl nprSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl fluSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl cttSketchviewUserControl;
        private ATV71SketchviewHMIControls.SketchviewUserControl fliSketchviewUserControl;
        private System.Windows.Forms.Label lblCosinePhi;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.NumericUpDown numCosinePhi;

        #endregion

    }
}
