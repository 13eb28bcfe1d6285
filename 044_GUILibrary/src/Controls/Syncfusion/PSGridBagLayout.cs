using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;

namespace GUILibrary.Controls.Syncfusion
{
    /// <summary>
    /// Grid-bag layout of a container's controls; the designer brackets its settings with
    /// BeginInit and EndInit, and the layout is redone at EndInit.
    /// </summary>
    public class PSGridBagLayout : GridBagLayout, ISupportInitialize
    {
        public PSGridBagLayout(IContainer container)
            : base(container)
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (ContainerControl != null)
            {
                ContainerControl.PerformLayout();
            }
        }
    }
}
