namespace JaldeMex.DtmGuiLibrary
{
   partial class dscCheckBox
   {
      #region Vom Komponenten-Designer generierter Code

      /// <summary> 
      /// Erforderliche Methode für die Designerunterstützung. 
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // dscCheckBox
         // 
         this.CheckedChanged += new System.EventHandler(this.dscCheckBox_CheckedChanged);
         this.ResumeLayout(false);

      }

      #endregion
   }
}
