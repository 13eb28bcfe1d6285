/*
 * A read-only, multiline text box filling the form shows the parameter's details, and the form
 * title is its label. The dialog centres on its parent.
 */
using System;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Shows what is known of a parameter data: ID, label, value, last value, unit, access, description.
   /// </summary>
   public class InfoContextDialog : Form
   {
      private ParameterData parameterData;

      public InfoContextDialog(ParameterData parameterData)
      {
         this.parameterData = parameterData;
         TextBox text = new TextBox();
         text.Multiline = true;
         text.ReadOnly = true;
         text.Dock = DockStyle.Fill;
         // The text is read once here, so later value changes do not appear in an open dialog.
         text.Text = GetInfo();
         Controls.Add(text);
         Text = parameterData.GetLabel();
         StartPosition = FormStartPosition.CenterParent;
      }

      public string GetInfo()
      {
         // One line per item in fixed order. The value and unit are joined by a space, so a null
         // unit leaves a trailing space. A null item gives an empty line.
         return String.Join(Environment.NewLine, new string[] {
            parameterData.ParameterID,
            parameterData.GetLabel(),
            parameterData.GetControlString() + " " + parameterData.GetUnit(),
            parameterData.GetLastValueString(),
            parameterData.GetAccess(),
            parameterData.GetDescription() });
      }
   }
}
