using System.Diagnostics;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// Outputs the messages of a DTM form to the trace listeners, at their level.
   /// </summary>
   public class ErrorManager
   {
      public void OutputError(ErrorItem errorItem)
      {
         switch (errorItem.ErrorLevel)
         {
            case ErrorItem.Level.INFO:
               Trace.TraceInformation(errorItem.Message);
               break;
            case ErrorItem.Level.WARNING:
               Trace.TraceWarning(errorItem.Message);
               break;
            default:
               Trace.TraceError(errorItem.Message);
               break;
         }
      }
   }
}
