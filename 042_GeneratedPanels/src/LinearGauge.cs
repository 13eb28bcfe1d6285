/*
 * Builds a 260x156 panel holding a horizontal 0 to 100 linear gauge between two 30-pixel strips.
 */
using System.Windows.Forms;
using GUILibraryInterfaces.BaseClassContainer;
using GUILibrary.Controls.Monitoring;

namespace GeneratedPanels
{
   /// <summary>
   /// <para>Description: LinearGauge Widget</para>
   /// </summary>
   public partial class LinearGauge : PanelContainer
   {
      public LinearGauge()
      {
         // Creates and docks the gauge and both strips.
         InitializeComponent();
      }
   }
}
