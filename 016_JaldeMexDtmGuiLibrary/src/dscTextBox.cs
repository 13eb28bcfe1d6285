using System;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Shows the value of a parameter data as text; the text entered is checked and stored when the box is
   /// left.
   /// </summary>
   public class dscTextBox : System.Windows.Forms.TextBox, IDtmSubControl
   {
      protected IParameterData iParameterData;
      private String dscId = null;
      private IDtmControlIconStatus iDtmIconStatus;
      event DtmControlEventHandler OnControlEvent;

      [System.ComponentModel.Category("DtmSubControl")]
      [System.ComponentModel.Description("DtmSubControl ID")]
      [System.ComponentModel.Browsable(true)]
      public virtual String DscId
      {
         set { dscId = value; }
         get { return dscId; }
      }

      public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents)
      {
         this.iParameterData = iParameterData;
         this.iDtmIconStatus = iDtmIconStatus;
         this.OnControlEvent = dscEvents;
         UpdateLanguage();
         // Enabling is set before the value is shown. A null parameter leaves the text as it was.
         UpdateValue();
         return null;
      }

      public bool DisableIfNecessary()
      {
         return false;
      }

      public void Reset()
      {
         this.Text = String.Empty;
         this.iParameterData = null;
      }

      public virtual void UpdateLanguage()
      {
         this.Enabled = dc.CalculateEnableForAccess(iParameterData);
      }

      public bool UpdateValue()
      {
         if (iParameterData == null)
            return false;
         this.Text = iParameterData.GetControlString();
         return true;
      }

      protected override void OnValidated(EventArgs e)
      {
         base.OnValidated(e);
         // If the text still equals the stored control string, nothing happens, so leaving the box
         // without an edit raises no event.
         if (iParameterData == null || this.Text == iParameterData.GetControlString())
            return;

         ValueState valueStateTemp;
         bool isChangedForApply;
         // When the input is refused, the stored value stays the old one while the box keeps
         // showing the refused text.
         ErrorItem et = iParameterData.CheckUserInput(this.Text, out isChangedForApply, out valueStateTemp);
         if (et == null)
            et = iParameterData.SetControlString(this.Text);
         if (iDtmIconStatus != null)
            iDtmIconStatus.SetControlState(this, et == null ? ControlState.CS_OK : ControlState.CS_DATATYPE_DO_NOT_FIT, et);
         // Out-of-range input is accepted, so it also raises UPDATEVALUE.
         if (et == null && OnControlEvent != null)
         {
            DtmEventArg dtmArgs = new DtmEventArg(DtmEventArg.UPDATEVALUE);
            dtmArgs.Value = this.Text;
            OnControlEvent(this, dtmArgs);
         }
      }
   }
}
