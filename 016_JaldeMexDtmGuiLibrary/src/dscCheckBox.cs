using System;

namespace JaldeMex.DtmGuiLibrary
{
   public partial class dscCheckBox : System.Windows.Forms.CheckBox, IDtmSubControl
   {
      private System.ComponentModel.IContainer components;

      // private properties
      private IParameterData _iParameterData;
      private String dscId = null;
      private IBoolValue _iBoolValue;
      private IDtmControlIconStatus iDtmIconStatus;
      event DtmControlEventHandler OnControlEvent;
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      // private properties
      /// <summary>
      /// DTM GUI library for parameter communication of a control
      /// </summary>
      private IParameterData iParameterData
      {
         set { _iParameterData = value; _iBoolValue = null; }
         get { return _iParameterData; }
      }


      /// <summary>
      /// Identifier specific to each instance of control in the host form
      /// </summary>
      [System.ComponentModel.Category("DtmSubControl")]
      [System.ComponentModel.Description("DtmSubControl ID")]
      [System.ComponentModel.Browsable(true)]
      public virtual String DscId
      {
         set { dscId = value; }
         get { return dscId; }
      }

      /// <summary>
      /// IBoolValue interface
      /// </summary>
      public IBoolValue iBoolValue
      {
         get
         {
            // Fetched once, on first access after a parameter is connected, and kept from then on.
            if (iParameterData != null && _iBoolValue == null)
               _iBoolValue = iParameterData.GetBoolValueInterface();
            return _iBoolValue;
         }
      }

      public dscCheckBox()
      {
         InitializeComponent();
      }

      public dscCheckBox(System.ComponentModel.IContainer container)
      {
         ///
         /// Required for Windows.Forms Class Composition Designer support
         ///
         container.Add(this);

         InitializeComponent();
      }

      ///
      /// May be called immediately after dtmGuiLibrary has
      /// created the gui and initialiazed itself too .
      /// 
      /// 
      /// 
      /// event handler that implements all necessary actions activated by control events 
      public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler eventList)
      {
         this.iParameterData = iParameterData;
         this.iDtmIconStatus = iDtmIconStatus;

         this.OnControlEvent = eventList;

         UpdateLanguage();
         UpdateValue();
         return null;
      }

      /// <summary>
      /// DSC shall be disabled if it can't be disabled because parameter has not VA_WRITE attribute
      /// </summary>
      public bool DisableIfNecessary()
      {
          // Enables the control according to the parameter's access and reports whether it is disabled.
          this.Enabled = dc.CalculateEnableForAccess(iParameterData);
          return !this.Enabled;
      }

      /// <summary>
      /// The label is taken from the parameter only if it offers a bool interface. Otherwise the
      /// text is cleared and the icon reports the datatype as not supported.
      /// </summary>
      public void UpdateLanguage()
      {
         this.Enabled = dc.CalculateEnableForAccess(iParameterData);

         if (iParameterData != null)
         {
            if (iBoolValue != null)
               this.Text = iParameterData.GetLabel();
            else
            {
               this.Text = String.Empty;
               iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_NOT_SUPPORTED, new ErrorItem(Localized.IBoolValue_interface_is_not_supported));
            }
         }
         else
            this.Text = String.Empty;
      }

      public bool UpdateValue()
      {
         bool needUpateText = false;
         if (iParameterData != null && iBoolValue != null)
         {
            bool isChecked = iBoolValue.GetValueBool();
            // Returns true only when the check state actually changes. The assignment raises
            // CheckedChanged, which writes the value back through iBoolValue.
            if (this.Checked != isChecked)
            {
               needUpateText = true;
               this.Checked = isChecked;
            }
         }
         return needUpateText;
      }


      /// <summary>
      /// removes this control from the host form and cleans up
      /// </summary>
      public void Reset()
      {
         // The parameter is released before Checked is cleared, so a change here does not reach
         // the bool interface through CheckedChanged.
         this.iParameterData = null;
         this.Checked = false;
      }

      private void dscCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         if (iBoolValue != null)
            iBoolValue.SetValueBool(this.Checked);
         // Forwards the raw EventArgs from CheckedChanged, not a DtmEventArg.
         if (OnControlEvent != null)
            OnControlEvent(this, e);
      }
   }
}
