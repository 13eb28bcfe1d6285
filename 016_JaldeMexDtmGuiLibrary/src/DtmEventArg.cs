using System;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// An event of a sub-control: its kind and the value it carries.
   /// </summary>
   public class DtmEventArg : EventArgs
   {
      public const int UPDATEVALUE = 1;

      private int eventType;

      public DtmEventArg(int eventType)
      {
         this.eventType = eventType;
      }

      public int EventType
      {
         get { return eventType; }
      }

      public string Value;
   }
}
