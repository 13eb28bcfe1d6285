using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// A DTM form holding DTM controls: whether they may open their own dialogs, and where their messages go
   /// otherwise.
   /// </summary>
   public class DtmFormControl : UserControl
   {
      private ErrorManager errorManager = new ErrorManager();
      private bool privateDialogsAllowed = true;

      public bool PrivateDialogsAllowed
      {
         get { return privateDialogsAllowed; }
         set { privateDialogsAllowed = value; }
      }

      public ErrorManager ErrorManager
      {
         get { return errorManager; }
      }
   }
}
