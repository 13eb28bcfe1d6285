using System;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The field of an IP address editor whose value changed, and its text.
   /// </summary>
   public class FieldChangedEventArgs : EventArgs
   {
      public FieldChangedEventArgs(int fieldIndex, string text)
      {
         FieldIndex = fieldIndex;
         Text = text;
      }

      public int FieldIndex { get; private set; }

      public string Text { get; private set; }
   }

   /// <summary>
   /// IP address editor of the DTM forms: a field's change is told when the field is left.
   /// </summary>
   public class IPAddressControl : IPAddressControlLib.IPAddressControl
   {
      public event EventHandler<FieldChangedEventArgs> FieldChangedEvent;

      public IPAddressControl()
      {
         FieldOnLeaveEvent += OnFieldLeft;
      }

      private void OnFieldLeft(object sender, IPAddressControlLib.FieldOnLeaveEventArgs e)
      {
         if (FieldChangedEvent != null)
         {
            FieldChangedEvent(this, new FieldChangedEventArgs(e.FieldIndex, e.Text));
         }
      }
   }
}
