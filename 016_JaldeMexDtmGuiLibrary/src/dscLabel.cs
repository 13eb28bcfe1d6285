using System;
using System.Drawing;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Shows the label of a parameter data, between a prefix and a postfix.
   /// </summary>
   public class dscLabel : System.Windows.Forms.Label, IDtmSubControl
   {
      private IParameterData iParameterData;
      private String dscId = null;
      private String prefix;
      private String postfix;

      [System.ComponentModel.Category("DtmSubControl")]
      [System.ComponentModel.Description("DtmSubControl ID")]
      [System.ComponentModel.Browsable(true)]
      public virtual String DscId
      {
         set { dscId = value; }
         get { return dscId; }
      }

      public ContentAlignment LabelTextAlign
      {
         get { return TextAlign; }
         set { TextAlign = value; }
      }

      public String Prefix
      {
         get { return prefix; }
         set { prefix = value; }
      }

      public String Postfix
      {
         get { return postfix; }
         set { postfix = value; }
      }

      /// <summary>
      /// The icon status and the event handler are not kept, so a label never reports a state or
      /// raises events.
      /// </summary>
      public ErrorItem ConnectParameterData(IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler dscEvents)
      {
         this.iParameterData = iParameterData;
         UpdateLanguage();
         return null;
      }

      /// <summary>
      /// The label text depends only on the parameter's label, never on its value.
      /// </summary>
      public bool UpdateValue()
      {
         return false;
      }

      public void UpdateLanguage()
      {
         // A null prefix or postfix concatenates as empty.
         this.Text = iParameterData == null ? String.Empty : prefix + iParameterData.GetLabel() + postfix;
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
   }
}
