using System;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Tells a DTM control that one of its sub-controls changed.
   /// </summary>
   public delegate void DtmControlEventHandler(object sender, EventArgs e);
}
