using System;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// An error (or info) met by a DTM control or its parameter data: its message and level.
   /// </summary>
   public class ErrorItem
   {
      public enum Level
      {
         INFO,
         WARNING,
         ERROR
      }

      private string message;
      private Level errorLevel = Level.ERROR;

      public ErrorItem(string message)
      {
         this.message = message;
      }

      public string Message
      {
         get { return message; }
      }

      public Level ErrorLevel
      {
         get { return errorLevel; }
         set { errorLevel = value; }
      }

      /// <summary>
      /// Joins two errors: either one alone, or both messages one after the other.
      /// </summary>
      public static ErrorItem operator +(ErrorItem a, ErrorItem b)
      {
         if (a == null)
            return b;
         if (b == null)
            return a;
         ErrorItem e = new ErrorItem(a.Message + Environment.NewLine + b.Message);
         e.ErrorLevel = (a.ErrorLevel > b.ErrorLevel) ? a.ErrorLevel : b.ErrorLevel;
         return e;
      }
   }
}
