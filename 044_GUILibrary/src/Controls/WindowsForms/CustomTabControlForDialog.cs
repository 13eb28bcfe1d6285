using System.Windows.Forms;
using static GUILibraryInterfaces.Common.PropertyModel;

namespace GUILibrary.Controls.WindowsForms
{
    public class CustomTabControlForDialog : TabControl
    {
        #region - CreateParams -

        /// <summary>
        /// Override the CreateParams property of the TabControl to include the WS_EX_CONTROLPARENT style.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams params1 = base.CreateParams;
                // 0x10000 is WS_EX_CONTROLPARENT, which lets Tab navigation move into the controls
                // on the tab pages.
                params1.ExStyle |= 0x10000;
                return params1;
            }
        }

        #endregion
    }
}
