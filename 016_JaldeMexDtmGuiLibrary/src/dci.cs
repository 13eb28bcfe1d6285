namespace JaldeMex.DtmGuiLibrary
{
   /// <summary>
   /// The status icon the DTM controls' designers place.
   /// </summary>
   public class dci : dciSimple
   {
   }
}
