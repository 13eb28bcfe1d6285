/*
 * Binds drive parameters (TOUT, IPP, OMA1 to OMA6, OCA1 to OCA6 and IOSA) to the panel's controls,
 * all under the ATV320 drive parameter brick. LinkInterface links or unlinks every control
 * according to linkState. BuildLayout subscribes to a user-control attribute and to the ETHM
 * attribute, sets both group boxes' enabled state from ETHM, and replaces the OCA and OMA labels
 * with each parameter's ShortLabel. DestroyLayout removes both subscriptions. The fields pmBrick
 * and controlParametersAttribute are shared between these steps, so BuildLayout must run before
 * UpdateShortLabels or DestroyLayout can reach the brick.
 */
using System;
using System.Windows.Forms;
using GUILibraryInterfaces.Common;
using static GUILibraryInterfaces.Common.PropertyModel;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Parameters;

namespace EthernetBoardPanel
{
	/// <summary>
	/// Summary description for ModbusSettingPanel.
	/// </summary>
	public partial class ModbusSettingPanel : EthernetGenericPanel.EthernetGenericPanel
	{
		#region Attribute

		/// <summary>
		/// The same prefix is also written out literally in every path string in LinkInterface and
		/// controlParametersAttribute_ValueChanged, so changing it here does not change those.
		/// </summary>
		private const string BRICK_PATH = "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel";
		/// <summary>
		/// Relative to pmBrick. BuildLayout and DestroyLayout both resolve it, so the handler is
		/// detached from the same attribute it was attached to.
		/// </summary>
		private const string ETHM_ATTRIBUTE_PATH = "MDL#DeviceParameters|CFG#RAM|PRM#ETHM|ATB#Value";
		/// <summary>
		/// Stays null until BuildLayout finds the brick; UpdateShortLabels dereferences it without
		/// a check.
		/// </summary>
		private ParametersManagerBrick pmBrick;

	    /// <summary>
	    /// Index i holds the control for OMA(i+1), which matches the i + 1 used when the parameter
	    /// paths are formatted.
	    /// </summary>
	    private readonly NumericUpDown[] nupCodeOMA;
        private readonly NumericUpDown[] nupCodeOCA;
	    /// <summary>
	    /// Kept so that DestroyLayout can detach the handler. It stays null if the kernel, the
	    /// domain, the brick or the attribute is missing.
	    /// </summary>
	    private IAttribute controlParametersAttribute;

        #endregion

		#region Constructor
		/// <summary>
		///	Constructor
		/// </summary>
		public ModbusSettingPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The arrays are built after InitializeComponent because the nup_ fields are null
            // until it has run.
            nupCodeOMA = new[]
			    {
			        nup_OMA1, nup_OMA2, nup_OMA3, nup_OMA4, nup_OMA5, nup_OMA6
			    };

            nupCodeOCA = new[]
			    {
			        nup_OCA1, nup_OCA2, nup_OCA3, nup_OCA4, nup_OCA5, nup_OCA6
			    };
        }
		#endregion

        #region Protected Function

        /// <summary>
        /// The same method links or unlinks, depending on linkState, which is passed on to every
        /// Link call. The base class is linked first.
        /// </summary>
        public override  void LinkInterface(bool linkState)
		{
			base.LinkInterface(linkState);
			// Passes three paths for the one parameter: its Value, MinValue and MaxValue
			// attributes.
			LinkNumericUpDown(linkState, nup_TOUT,
                "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#Value",
                "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#MinValue",
                "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#TOUT|ATB#MaxValue");
            // The bound of 6 matches the length of both arrays. For example, i = 0 produces the
            // OMA1 and OCA1 paths.
            for (var i = 0; i < 6; i++)
            {
                LinkNumericUpDown(linkState, nupCodeOMA[i],
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value", i + 1),
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#MinValue", i + 1),
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#MaxValue", i + 1));
                LinkNumericUpDown(linkState, nupCodeOCA[i],
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value", i + 1),
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#MinValue", i + 1),
                    string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#MaxValue", i + 1));
                // Lock status comes from the Value attribute's ReadOnly property. It receives no
                // linkState, so it runs on unlink as well as on link.
                LinkNumericUpDownLockStatus(nupCodeOMA[i], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value|PPT#ReadOnly", i + 1));
                LinkNumericUpDownLockStatus(nupCodeOCA[i], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value|PPT#ReadOnly", i + 1));
            }

            LinkCheckBox(linkState, cb_IO, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value");
            // The checkbox's enabled state follows the IOSA ReadOnly property, separately from its
            // value binding on the line above.
            LinkCheckBoxEnableState(cb_IO, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value|PPT#ReadOnly");

            // The {0} placeholder is left in the path on purpose; LinkIPAddressControlLib is given
            // the pattern, not one formatted parameter.
            LinkIPAddressControlLib(linkState, ipc_IPP, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IPP{0}|ATB#Value");
		}
				
		/// <summary>
		/// Only forwards to the base class; the panel adds no handling of its own.
		/// </summary>
		protected override void ThreadSafeNotificationLinkedDataHasChanged(object objectId, object newValue)
		{
			base.ThreadSafeNotificationLinkedDataHasChanged(objectId, newValue);
        }

        /// <summary>
        /// The control-parameter subscription happens first. If the brick is then missing, the
        /// method returns early, so ETHM is not watched and the labels keep their designer text.
        /// </summary>
        protected override void BuildLayout()
        {
            CheckForControlParameterAttributeValue();

            pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(BRICK_PATH);
            if (pmBrick == null)
                return;

            // GetElement returns object, so the type check keeps only an IAttribute result.
            object objEthmAttribute = pmBrick.GetElement(ETHM_ATTRIBUTE_PATH);
            IAttribute ethmAttribute = null;
            if (objEthmAttribute is IAttribute)
            {
                ethmAttribute = objEthmAttribute as IAttribute;
            }


            if (ethmAttribute != null)
            {
                // The handler is attached here and detached again in DestroyLayout.
                ethmAttribute.ValueChanged += ETHMAttribute_ValueChanged;
                // Applied once straight away so that the groups match the current ETHM value
                // before any change event arrives.
                ToggleControlEnabledState(ethmAttribute);
            }
            UpdateShortLabels();
        }


        /// <summary>
        /// The brick path is the domain id with the fixed suffix appended. Each call adds one
        /// handler, and DestroyLayout removes one.
        /// </summary>
        private void CheckForControlParameterAttributeValue()
        {
            const string userControlPath = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#UserControlParameters";
            const string controlParameterBrickPath = "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
            if (kernel != null && kernel.DomainId != null)
            {
                var controlParameters = kernel.ElementsProvider.GetElement(kernel.DomainId + controlParameterBrickPath) as ParametersManagerBrick;
                if (controlParameters != null)
                {
                    controlParametersAttribute = controlParameters.GetElement(userControlPath) as IAttribute;
                    if (controlParametersAttribute != null)
                    {
                        controlParametersAttribute.ValueChanged += controlParametersAttribute_ValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// When the user-control attribute changes, the ReadOnly locks of the OMA and OCA fields
        /// and of the IOSA checkbox are evaluated again. The value links are not touched.
        /// </summary>
        void controlParametersAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            for (var i = 0; i < 6; i++)
            {
                LinkNumericUpDownLockStatus(nupCodeOMA[i], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OMA{0}|ATB#Value|PPT#ReadOnly", i + 1));
                LinkNumericUpDownLockStatus(nupCodeOCA[i], string.Format("ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#OCA{0}|ATB#Value|PPT#ReadOnly", i + 1));
            }

            LinkCheckBoxEnableState(cb_IO, "ATV320#DEV#Drive#DeviceModule.CD.ParameterModel|MDL#DeviceParameters|CFG#RAM|PRM#IOSA|ATB#Value|PPT#ReadOnly");
        }

        private delegate void UpdateShortLabelsDelegate();
        private void UpdateShortLabels()
        {
            // Label text must be set on the thread that created the control. Invoke runs the same
            // method there synchronously, and this call then returns.
            if (InvokeRequired)
            {
                UpdateShortLabelsDelegate d = UpdateShortLabels;
                Invoke(d);
                return;
            }

            
            //OCA shortlabels
            const int nbrOCA = 6;
            var ocaShortLabels = new string[nbrOCA];
            // Assumes that the DeviceParameters model and its RAM configuration both exist;
            // neither lookup result is checked for null.
            var rootConfig = pmBrick.GetModel("DeviceParameters").GetConfiguration("RAM");

            // The loop is 1-based to build the names, and each label is stored at i - 1. For
            // example, the ShortLabel of OCA3 goes to ocaShortLabels[2] and then to oca3Label.
            for (var i = 1; i <= nbrOCA; i++)
            {
                IParameter param = rootConfig.GetParameter("OCA" + i);
                if (param == null)
                    continue;
                IAttribute shortLabelAtt = param.GetAttribute("ShortLabel");
                if (shortLabelAtt == null)
                    continue;
                string label = shortLabelAtt.AsString();
                ocaShortLabels[i - 1] = label;
            }

            // A missing or empty short label leaves the designer text from resources in place.
            if (!string.IsNullOrEmpty(ocaShortLabels[0]))
                oca1Label.Text = ocaShortLabels[0];
            if (!string.IsNullOrEmpty(ocaShortLabels[1]))
                oca2Label.Text = ocaShortLabels[1];
            if (!string.IsNullOrEmpty(ocaShortLabels[2]))
                oca3Label.Text = ocaShortLabels[2];
            if (!string.IsNullOrEmpty(ocaShortLabels[3]))
                oca4Label.Text = ocaShortLabels[3];
            if (!string.IsNullOrEmpty(ocaShortLabels[4]))
                oca5Label.Text = ocaShortLabels[4];
            if (!string.IsNullOrEmpty(ocaShortLabels[5]))
                oca6Label.Text = ocaShortLabels[5];

            //OMA shortlabels
            const int nbrOMA = 6;
            var omaShortLabels = new string[nbrOMA];
            // Same pattern as the OCA block: a missing parameter or a missing ShortLabel attribute
            // skips that slot and leaves its entry null.
            for (var i = 1; i <= nbrOMA; i++)
            {
                IParameter param = rootConfig.GetParameter("OMA" + i);
                if (param == null)
                    continue;
                IAttribute shortLabelAtt = param.GetAttribute("ShortLabel");
                if (shortLabelAtt == null)
                    continue;
                string label = shortLabelAtt.AsString();
                omaShortLabels[i - 1] = label;
            }

            if (!string.IsNullOrEmpty(omaShortLabels[0]))
                oma1Label.Text = omaShortLabels[0];
            if (!string.IsNullOrEmpty(omaShortLabels[1]))
                oma2Label.Text = omaShortLabels[1];
            if (!string.IsNullOrEmpty(omaShortLabels[2]))
                oma3Label.Text = omaShortLabels[2];
            if (!string.IsNullOrEmpty(omaShortLabels[3]))
                oma4Label.Text = omaShortLabels[3];
            if (!string.IsNullOrEmpty(omaShortLabels[4]))
                oma5Label.Text = omaShortLabels[4];
            if (!string.IsNullOrEmpty(omaShortLabels[5]))
                oma6Label.Text = omaShortLabels[5];

        }


		#endregion

		#region Private Function

        /// <summary>
        /// Receives the changed ETHM attribute and applies its new value to the groups.
        /// </summary>
        void ETHMAttribute_ValueChanged(object sender, IAttribute attribute)
        {
            ToggleControlEnabledState(attribute);
        }

        private void ToggleControlEnabledState(IAttribute attribute)
        {
            short state;
            // The value is turned into text and parsed as a short, and only exactly 1 disables
            // both groups. For example, "1" disables them, while "0", "2" or a non-numeric value
            // enables them.
            if (short.TryParse(attribute.AsObject().ToString(), out state) && state == 1)
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
            }
            else
            {
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
            }
        }

        /// <summary>
        /// A checked IOSA box disables all twelve OCA and OMA fields, and an unchecked box enables
        /// them. The group box state set by ETHM is not changed here.
        /// </summary>
        private void UpdateEnableIoScanStateThrouCheckbox()
        {
            if (cb_IO.Checked)
            {
                nup_OCA1.Enabled = false;
                nup_OCA2.Enabled = false;
                nup_OCA3.Enabled = false;
                nup_OCA4.Enabled = false;
                nup_OCA5.Enabled = false;
                nup_OCA6.Enabled = false;
                nup_OMA1.Enabled = false;
                nup_OMA2.Enabled = false;
                nup_OMA3.Enabled = false;
                nup_OMA4.Enabled = false;
                nup_OMA5.Enabled = false;
                nup_OMA6.Enabled = false;
            }
            else
            {
                nup_OCA1.Enabled = true;
                nup_OCA2.Enabled = true;
                nup_OCA3.Enabled = true;
                nup_OCA4.Enabled = true;
                nup_OCA5.Enabled = true;
                nup_OCA6.Enabled = true;
                nup_OMA1.Enabled = true;
                nup_OMA2.Enabled = true;
                nup_OMA3.Enabled = true;
                nup_OMA4.Enabled = true;
                nup_OMA5.Enabled = true;
                nup_OMA6.Enabled = true;
            }
        }


	    /// <summary>
	    /// The ETHM attribute is looked up again through pmBrick rather than stored. If BuildLayout
	    /// returned early, pmBrick is null and only the user-control handler is removed.
	    /// </summary>
	    public override void DestroyLayout()
		{
		    // The user-control and Ethernet mode subscriptions are removed here; the panel must
		    // not be reused after this without calling BuildLayout again.
		    if (controlParametersAttribute != null)
                controlParametersAttribute.ValueChanged -= controlParametersAttribute_ValueChanged;
            if (pmBrick != null)
            {
                // The as cast yields null for a result that is not an attribute, and in that case
                // nothing is detached.
                var ethmAttribute = pmBrick.GetElement(ETHM_ATTRIBUTE_PATH) as IAttribute;
                if (ethmAttribute != null)
                    ethmAttribute.ValueChanged -= ETHMAttribute_ValueChanged;
            }
		}
		#endregion
	}
}
