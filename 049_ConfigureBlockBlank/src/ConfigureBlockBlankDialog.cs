using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using static GUILibraryInterfaces.Common.PropertyModel;
using GUILibraryInterfaces.DialogBox;

namespace ConfigureBlockBlank
{
    /// <summary>
    /// Configure block blank dialog class
    /// </summary>
    public partial class ConfigureBlockBlankDialog : PSDialogBoxStandard
    {
        #region Members

        private const string BlockDialog = "BlockDialog";
        private const string SetDataDialog = "SetDataDialog";
        private const string GetDataDialog = "GetDataDialog";
        private const string FuncBlockGenericDialog = "FunctionBlockGenericDialog";
        private const string FuncBlockRWGenericDialog = "FunctionBlockRWGenericDialog";

        #endregion

        #region Initialization
        /// <summary>
        /// Initialization of ConfigureBlockBlankDialog
        /// </summary>
        public ConfigureBlockBlankDialog()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Called when a control is added - if the control is of type
        /// FunctionBlockGenericDialog, change the size of this dialog
        /// to the new control size.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Only the direct base type's name is compared, so a panel that derives from
            // FunctionBlockGenericDialog through an intermediate class does not trigger the
            // resize. The last control is the one just added, because Add appends.
            if (String.Equals(Controls[Controls.Count - 1].GetType().BaseType.Name, FuncBlockGenericDialog))
            {
                if (Parent != null)
                {
                    // When hosted, the parent is resized instead of this dialog. The command bar
                    // height is added so that both the panel and the command bar fit.
                    Parent.Size = new Size(Controls[Controls.Count - 1].Size.Width,
                                           Controls[Controls.Count - 1].Size.Height + CommandBar.Height);
                }
                else
                {
                    Size = new Size(Controls[Controls.Count - 1].Size.Width,
                                           Controls[Controls.Count - 1].Size.Height + CommandBar.Height);
                }
            }
        }

        /// <summary>
        /// Is called when the focus on the dialog is lost. If the last added control
        /// is of type FunctionBlockGenericDialog, remove the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // Only FunctionBlockGenericDialog panels are removed here. A
                // FunctionBlockRWGenericDialog panel stays in Controls.
                if (String.Equals(Controls[Controls.Count - 1].GetType().BaseType.Name, FuncBlockGenericDialog))
                {
                    Controls.RemoveAt(Controls.Count - 1);
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw;
            }
        }

        /// <summary>
        /// Is called from the controller - this function's purpose is to show the dialog controls specific
        /// to the block type that the user chooses to place (example: log block, analog limit block, add block).
        /// </summary>
        /// <param name="userData"></param>
        public override void SetUserData(params object[] userData)
        {
            if (userData[0] != null)
            {
                var blockType = userData[0] as Type;
                if (blockType != null)
                {
                    // The block type needs a public parameterless constructor. This instance is
                    // used only to read its BlockDialog property.
                    object blockIntanceType = Activator.CreateInstance(blockType);

                    if (blockIntanceType != null)
                    {

                        // The following lines get/set data in FunctionBlockGenericDialog... 
                        // If the user chooses Add block no dialog is shown or if we want to show 
                        // a custom dialog when the configure block dialog is executed add the method
                        // BlockDialog() and SetDataDialog() too.

                        object blockDialog;
                        try
                        {
                            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;
                            // BlockDialog is read as a public instance property. A null result
                            // means the block has no panel, and then nothing is added.
                            blockDialog = blockIntanceType.GetType().InvokeMember(BlockDialog, flags, null, blockIntanceType, null,
                                                                            System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch (MissingFieldException)
                        {
                            throw;
                        }
                    
                        //userDataToSend contains the second and third entries of userData, if present
                        var userDataToSend = new object[2];
                        // SetDataDialog always gets a two-element array. Missing entries stay null
                        // and entries after the third are ignored.
                        if (userData.Length >= 2)
                        {
                            userDataToSend[0] = userData[1];
                        }

                        if (userData.Length >= 3)
                        {
                            userDataToSend[1] = userData[2];
                        }
                        
                        // userDataToSend is passed as the single argument of SetDataDialog
                        var args = new object[1];
                        // The array is wrapped so that it arrives as the single object[] argument
                        // instead of being spread over the parameter list.
                        args[0] = userDataToSend;

                        if (blockDialog != null)
                        {
                            try
                            {                                
                                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;
                                blockDialog.GetType().InvokeMember(SetDataDialog, flags, null, blockDialog,
                                                                   args,
                                                                   System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch (TargetInvocationException ex)
                            {
                                // An ArgumentOutOfRangeException raised inside SetDataDialog is
                                // swallowed, and the panel is still added. Any other inner
                                // exception propagates.
                                if (ex.InnerException.GetType() != typeof(ArgumentOutOfRangeException))
                                {
                                    throw;
                                }
                            }
                            catch (MissingMethodException)
                            {
                                throw;
                            }

                            //Add the block dialog to this dialog...
                            var userControl = blockDialog as System.Windows.Forms.UserControl;
                            if (userControl != null)
                            {
                                // Adding the panel raises OnControlAdded, which sizes the dialog
                                // to the panel.
                                Controls.Add(userControl);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Is called when the dialog is validated - if the last added control is a generic block dialog,
        /// the data read from it is combined with the data already held in the result.
        /// </summary>
        protected override bool ValidateDialog()
        {
            try
            {
                Type baseType = Controls[Controls.Count - 1].GetType().BaseType;
                // Both generic and RW panels are read here, unlike in OnControlAdded and OnLeave.
                // Result must already be an object[] whose first entry holds the controller data.
                // That entry is replaced by a pair, so X becomes { X, panel data }.
                if (String.Equals(baseType.Name, FuncBlockGenericDialog) || String.Equals(baseType.Name, FuncBlockRWGenericDialog))
                {
                    // The following lines get data from the generic block dialog
                    // and store it together with the data sent from the controller.
                    object controllerdata = Result[0];

                    BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;
                    // GetDataDialog is called with no arguments, and its return value is stored as
                    // is.
                    object userData = Controls[Controls.Count - 1].GetType().InvokeMember(
                            GetDataDialog, flags, null,
                            Controls[Controls.Count - 1],
                            null,
                            System.Globalization.CultureInfo.InvariantCulture);

                    Result[0] = new[] { controllerdata, userData };
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw;
            }

            // The merge runs before base validation, so the base sees the combined Result.
            return base.ValidateDialog();
        }
    }
}
