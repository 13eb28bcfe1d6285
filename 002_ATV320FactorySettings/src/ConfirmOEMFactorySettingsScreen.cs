/*
 * Confirmation dialog the service shows the first time the user picks the OEM factory settings.
 * The static ShowModal looks up the function manager at a fixed element path and asks it to
 * display the dialog registered under cConfirmFactorySettingsId. It then turns the first returned
 * value into a ModalResult. The dialog instance relabels its OK button as Confirm, takes its
 * message from the first user datum, and writes mrCancel into Result[0] when it is closed or
 * cancelled. The caller treats only mrOk as consent.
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
    public class ConfirmOEMFactorySettingsScreen : PSDialogBoxStandard
    {
        #region Directives
        /// <summary>
        /// Integer codes kept in Result[0]; ShowModal casts the first returned object back to this
        /// enum, so these numbers must match what the dialog writes.
        /// </summary>
        public enum ModalResult
        {
            mrCancel = 0, mrOk = 1, mrNone = 2, mrError = 3
        }

        public const string cConfirmFactorySettingsId = "ConfirmOEMFactorySettingsId";

        #endregion Directives

        #region Fields

        const string cFunctionManagerBrickPath = "ATV320#FunctionModule#FunctionModule.DD.UserFunctions";

        #endregion Fields

        #region Local Methods

        /// <summary>
        /// Returns mrNone when the function manager is not found or its reply is null or empty. Any
        /// exception, such as a null kernel or a first element that is not a boxed integer, gives
        /// mrError. Otherwise the result is the first returned element cast to ModalResult.
        /// </summary>
        public static ModalResult ShowModal(IKernel kernel_m, object[] userData)
        {
            ModalResult lreturn = ModalResult.mrNone;
            try
            {
                FunctionsManagerBrick funtionsManager_l = kernel_m.ElementsProvider.GetElement<FunctionsManagerBrick>(cFunctionManagerBrickPath);

                if (funtionsManager_l != null)
                {
                    object[] returnObj_l = funtionsManager_l.DisplayComplexDialogBox(cConfirmFactorySettingsId, userData);
                    if (( returnObj_l != null ) && ( returnObj_l.Length != 0 ))
                    { lreturn = (ModalResult)returnObj_l[0]; }
                }
            }
            catch ( Exception )
            { lreturn = ModalResult.mrError; }

            return lreturn;
        }

        #endregion Local Methods

        #pragma warning disable 1591

        #region Methods

        /// <summary>
        ///  Constructeur initialisant la fenêtre.
        /// </summary>
        public ConfirmOEMFactorySettingsScreen()
            : base()
        {
            InitializeComponent();
            // The help button stays on the command bar but cannot be pressed.
            CommandBar.buttonHelp.Enabled = false;
            }

        /// <summary>
        ///  Passe les données utilisateurs en parametre
        /// </summary>
        /// <param name="userData"></param>
        override public void SetUserData(params object[] userData)
        {
            // The base class receives the data first; the OK button text is then replaced by the
            // Confirm resource and the cursor is set back to the default arrow.
            base.SetUserData(userData);
            CommandBar.buttonOK.Text =  ATV320FactorySettings.Properties.Resources.Confirm;
            Cursor = Cursors.Default;
            // Only a string in the first slot replaces the label; null, empty or non-string data
            // keep the text loaded from the resources.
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
            // Closing or cancelling stores mrCancel in the first result slot, which ShowModal's
            // caller reads as a refusal.
            Result[0] = (int)(ModalResult.mrCancel);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose call, then lets the base
            // release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the label's text and placement come from this class's resources, and it
        /// gets the info icon. SetChildIndex with 0 brings the label to the front of the control
        /// order. The title is fixed to FactorySettings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmOEMFactorySettingsScreen));
            this.lblConfirmFactorySettings = new System.Windows.Forms.Label();
            this.SuspendLayout();

            resources.ApplyResources(this.lblConfirmFactorySettings, "lblConfirmFactorySettings");
            this.lblConfirmFactorySettings.Image = global::ATV320FactorySettings.Properties.Resources.info;
            this.lblConfirmFactorySettings.Name = "lblConfirmFactorySettings";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblConfirmFactorySettings);
            this.Name = "ConfirmOEMFactorySettingsScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.Undefined;
            this.Title = "FactorySettings";            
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
