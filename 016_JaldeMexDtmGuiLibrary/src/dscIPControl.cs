using System;

namespace JaldeMex.DtmGuiLibrary
{
   public partial class dscIPControl : IPAddressControl, IDtmSubControl
   {
      /// <summary>
      /// Set while ConnectParameterData loads the value, so the field-change events that loading
      /// raises do not write it back to the parameter.
      /// </summary>
      bool preventUpdate = false;

      // private properties
      private IParameterData _iParameterData;
      private String dscId = null;
      private IDtmControlIconStatus iDtmIconStatus;
      event DtmControlEventHandler OnControlEvent;

      // private properties
      /// <summary>
      /// DTM GUI library for parameter communication of a control
      /// </summary>
      private IParameterData iParameterData
      {
         set { _iParameterData = value; }
         get { return _iParameterData; }
      }

      /// <summary>
      /// Identifier specific to each instance of control in the Host Form
      /// </summary>
      [System.ComponentModel.Category("DtmSubControl")]
      [System.ComponentModel.Description("DtmSubControl ID")]
      [System.ComponentModel.Browsable(true)]
      public virtual String DscId
      {
         set { dscId = value; }
         get { return dscId; }
      }

      public dscIPControl()
      {
          InitializeComponent();
      }

      ///
      /// May be called immediately after DtmFormGui has
      /// created the gui and initialiazed itself too .
      /// 
      /// 
      /// 
      /// event handler that implements all necessary actions activated by control events 
      public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents)
      {
         this.iParameterData = iParameterData;
         this.iDtmIconStatus = iDtmIconStatus;
         this.OnControlEvent = dscEvents;

         preventUpdate = true;
         // The finally block clears the flag even if loading throws, so later user edits are not
         // ignored.
         try
         {
            UpdateLanguage();
            UpdateValue();
         }
         finally
         {
            preventUpdate = false;
         }

         return null;
      }

      /// <summary>
      /// DSC shall be disabled if it can't be disabled because parameter has not VA_WRITE attribute
      /// </summary>
      public bool DisableIfNecessary()
      {
         // This control never disables itself and always reports false.
         return false;
      }

      /// <summary>
      /// removes this control from the host form and cleans up
      /// </summary>
      public void Reset()
      {
         this.iParameterData = null;
         this.Text = String.Empty;
      }

      public void UpdateLanguage()
      {
         this.Enabled = dc.CalculateEnableForAccess(iParameterData);
      }

      /// <summary>
      /// Returns true whenever a parameter is connected, even if the text did not change.
      /// </summary>
      public bool UpdateValue()
      {
         bool needUpateText = false;
         if (iParameterData != null)
         {
            String val = iParameterData.GetControlString();
            this.Text = val;
            needUpateText = true;
         }
         return needUpateText;
      }

      private void ValueChanged()
      {
         if (preventUpdate)
            return;

         if (iParameterData != null)
         {
            ValueState valueStateTemp;
            bool isChangedForApply;
            // A rejected input reports CS_DATATYPE_DO_NOT_FIT, while a failed store reports
            // CS_DATATYPE_NOT_SUPPORTED.
            ErrorItem et = iParameterData.CheckUserInput(this.Text, out isChangedForApply, out valueStateTemp);
            if (et == null)
            {
               et = iParameterData.SetControlString(this.Text);
               if (et == null)
                  iDtmIconStatus.SetControlState(this, ControlState.CS_OK, null);
               else
                  iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_NOT_SUPPORTED, et);
            }
            else
               iDtmIconStatus.SetControlState(this, ControlState.CS_DATATYPE_DO_NOT_FIT, et);
         }
      }

      private void dscIPControl_FieldChangedEvent(object sender, FieldChangedEventArgs e)
      {
         ValueChanged();
      }

   }

}
