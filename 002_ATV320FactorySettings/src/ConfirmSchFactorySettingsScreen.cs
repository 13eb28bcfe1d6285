/*
 * Confirmation dialog the service shows when the user picks the standard factory settings after an
 * OEM pick has set its flag. It is built the same way as the OEM confirmation. The static
 * ShowModal finds the function manager at a fixed element path and displays the dialog registered
 * under cschConfirmFactorySettingsId. It returns the first reply element as a ModalResult, mrNone
 * when there is no manager or no reply, and mrError on any exception. The instance labels its OK
 * button Confirm, shows the first user datum as its message, and records mrCancel when closed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DD.FM.Architecture;
using ArchitectureLayer.Architecture;
using GUILibraryInterfaces.DialogBox;

namespace ATV320FactorySettings
{
    /// <summary>
	///  Dessin de IHM jeu d'usine avec ajustments
	/// </summary>
    public class ConfirmSchFactorySettingsScreen : PSDialogBoxStandard
    {
        #region Directives
        /// <summary>
        /// Integer codes kept in Result[0]; ShowModal casts the first returned object back to this
        /// enum, so the values must match what the dialog writes.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0, mrOk = 1, mrNone = 2, mrError = 3
        }

        public const string cschConfirmFactorySettingsId = "ConfirmSchFactorySettingsId";

        #endregion Directives

        #region Fields

        const string cFunctionManagerBrickPath = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion Fields

        #region Local Methods

        /// <summary>
        /// Any exception, including a null kernel or a reply element that does not unbox to the
        /// enum, is turned into mrError instead of reaching the caller.
        /// </summary>
        public static ModalResult ShowModal(IKernel kernel_m, object[] userData)
        {
            ModalResult lreturn = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick funtionsManager_l = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);

                if (funtionsManager_l != null)
                {
                    object[] returnObj_l = funtionsManager_l.DisplayComplexDialogBox(cschConfirmFactorySettingsId, userData);

                    // An empty or null reply leaves the result at mrNone, which the service treats
                    // like a refusal.
                    if (( returnObj_l != null ) && ( returnObj_l.Length != 0 ))
                    { lreturn = (ModalResult)returnObj_l[0]; }
                }
            }
            catch ( System.Exception )
            { lreturn = ModalResult.mrError; }

            return lreturn;
        }

        #endregion Local Methods

        #pragma warning disable 1591

        #region Methods

        /// <summary>
        ///  Constructeur initialisant la fenêtre.
        /// </summary>
        public ConfirmSchFactorySettingsScreen()
            : base()
        {
            InitializeComponent();
             // The OK button is relabelled here and again in SetUserData, so it reads Confirm
             // whether or not user data is ever passed.
             CommandBar.buttonOK.Text =  ATV320FactorySettings.Properties.Resources.Confirm;
            CommandBar.buttonHelp.Enabled = false;
            }

        /// <summary>
        ///  Passe les données utilisateurs en parametre
        /// </summary>
        /// <param name="userData"></param>
        override public void SetUserData(params object[] userData)
        {
            // The base class takes the data first; the cursor is then reset to the default arrow.
            base.SetUserData(userData);
            CommandBar.buttonOK.Text =  ATV320FactorySettings.Properties.Resources.Confirm;
            Cursor = Cursors.Default;
            // Only a string in the first slot replaces the label text; the service passes an empty
            // array, so the resource text stays.
            if (( userData != null ) && ( userData.Length > 0 )
                && ( userData[0] is String ) )
            {
                lblConfirmFactorySettings.Text = userData[0] as String;
            }
        }

        /// <summary>
		///  Gère l'action de validation de la fenêtre
		/// </summary>
		/// <returns>true</returns>
		protected override bool ValidateDialog()
        {
            DialogResult result = System.Windows.Forms.DialogResult.None;
            
            if (result == DialogResult.OK)
                Result[0] = (int)(ModalResult.mrOk);
            else if (result == DialogResult.Cancel)
                Result[0] = (int)(ModalResult.mrCancel);
            return true;
        }

        /// <summary>
        ///  Gère l'action sur le bouton de fermeture de fenêtre.
        /// </summary>
        protected override void CancelOrCloseDialog()
        {
            // Closing or cancelling records mrCancel in the first result slot.
            Result[0] = (int)(ModalResult.mrCancel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call before the base
            // cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the label's text and placement come from this class's resources and it
        /// gets the info icon. SetChildIndex with 0 brings the label to the front. Unlike the OEM
        /// screen, no title is set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmSchFactorySettingsScreen));
            this.lblConfirmFactorySettings = new System.Windows.Forms.Label();
            this.SuspendLayout();

            resources.ApplyResources(this.lblConfirmFactorySettings, "lblConfirmFactorySettings");
            this.lblConfirmFactorySettings.Image = global::ATV320FactorySettings.Properties.Resources.info;
            this.lblConfirmFactorySettings.Name = "lblConfirmFactorySettings";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblConfirmFactorySettings);
            this.Name = "ConfirmSchFactorySettingsScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.Controls.SetChildIndex(this.lblConfirmFactorySettings, 0);
            this.ResumeLayout(false);
        }

        #endregion Methods

        #region Fields
        private IContainer components;
        private Label lblConfirmFactorySettings;
        #endregion        
        #pragma warning restore 1591
    }
}
