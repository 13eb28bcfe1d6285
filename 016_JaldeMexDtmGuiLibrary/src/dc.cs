using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Base of the DTM controls: connects one parameter data to the control's sub-controls (IDtmSubControl)
   /// and to its status icon (dciSimple), keeps the sub-controls in step and shows the control's error.
   /// </summary>
   public class dc : UserControl, IDcError
   {
      protected IParameterData parameterData;
      protected ToolTipHelper toolTipHelper = new ToolTipHelper();

      /// <summary>
      /// Enabled when there is a parameter data that is not read-only.
      /// </summary>
      public static bool CalculateEnableForAccess(IParameterData iParameterData)
      {
         return iParameterData != null && iParameterData.GetAccess() != "read";
      }

      /// <summary>
      /// Shows the parameter data (null: none) in the sub-controls; returns their connection errors.
      /// </summary>
      public ErrorItem ConnectParameterData(DtmFormControl parentFormControl, ParameterData pd)
      {
         dciSimple icon = null;
         List<IDtmSubControl> subControls = new List<IDtmSubControl>();
         CollectSubControls(this, subControls, ref icon);

         parameterData = pd == null ? null : new ParameterDataConnector(pd, icon);
         if (icon != null)
            icon.ConnectParameterData(parentFormControl, pd == null ? null : new ParameterData[] { pd }, this);

         ErrorItem error = null;
         foreach (IDtmSubControl dsc in subControls)
            error += dsc.ConnectParameterData(parameterData, icon, OnSubControlEvent);
         UpdateLanguage();
         return error;
      }

      /// <summary>
      /// Shows the parameter data's value again in all sub-controls.
      /// </summary>
      public void UpdateValue()
      {
         foreach (IDtmSubControl dsc in SubControls())
            dsc.UpdateValue();
      }

      public virtual void UpdateLanguage()
      {
         foreach (IDtmSubControl dsc in SubControls())
            dsc.UpdateLanguage();
      }

      public virtual void SetTooltipText(String tooltipText)
      {
         foreach (IDtmSubControl dsc in SubControls())
            toolTipHelper.AddToolTip((Control)dsc, tooltipText);
      }

      public void SetError(string text)
      {
         toolTipHelper.AddToolTip(this, text);
      }

      /// <summary>
      /// A sub-control changed the value: the others show it too.
      /// </summary>
      private void OnSubControlEvent(object sender, EventArgs e)
      {
         foreach (IDtmSubControl dsc in SubControls())
            if (dsc != sender)
               dsc.UpdateValue();
      }

      private List<IDtmSubControl> SubControls()
      {
         dciSimple icon = null;
         List<IDtmSubControl> subControls = new List<IDtmSubControl>();
         CollectSubControls(this, subControls, ref icon);
         return subControls;
      }

      private static void CollectSubControls(Control parent, List<IDtmSubControl> subControls, ref dciSimple icon)
      {
         foreach (Control c in parent.Controls)
         {
            if (c is IDtmSubControl)
               subControls.Add((IDtmSubControl)c);
            else if (c is dciSimple)
               icon = (dciSimple)c;
            else
               CollectSubControls(c, subControls, ref icon);
         }
      }
   }
}
