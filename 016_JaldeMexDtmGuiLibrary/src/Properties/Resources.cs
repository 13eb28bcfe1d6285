using System.Drawing;

namespace JaldeMex.DtmGuiLibrary.Properties
{
   /// <summary>
   /// The status icons of the DTM controls. Their images are not shipped: each is a blank placeholder of
   /// the icon size.
   /// </summary>
   internal static class Resources
   {
      private static Bitmap Blank()
      {
         return new Bitmap(16, 16);
      }

      private static Icon BlankIcon()
      {
         return Icon.FromHandle(Blank().GetHicon());
      }

      internal static Icon Value_state_None { get { return BlankIcon(); } }
      internal static Icon invalide_value { get { return BlankIcon(); } }
      internal static Icon Invalid_value_DTM { get { return BlankIcon(); } }
      internal static Icon value_is_changed_by_user { get { return BlankIcon(); } }
      internal static Icon value_is_changed_by_user_out_of_range { get { return BlankIcon(); } }
      internal static Bitmap UndefinedId { get { return Blank(); } }
      internal static Bitmap Error { get { return Blank(); } }
      internal static Bitmap Error1 { get { return Blank(); } }
      internal static Bitmap Error2 { get { return Blank(); } }
      internal static Bitmap Error3 { get { return Blank(); } }
   }
}
