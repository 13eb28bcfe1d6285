namespace ATV320FactorySettings
{
    partial class ResultFromFactorySettingsScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultFromFactorySettingsScreen));
            this.lblResultFromFactorySettings = new System.Windows.Forms.Label();
            this.resultPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResultFromFactorySettings
            // 
            resources.ApplyResources(this.lblResultFromFactorySettings, "lblResultFromFactorySettings");
            this.lblResultFromFactorySettings.Name = "lblResultFromFactorySettings";
            // 
            // resultPictureBox
            // 
            this.resultPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.resultPictureBox.ErrorImage = null;
            this.resultPictureBox.Image = ATV320FactorySettings.Properties.Resources.info;
            resources.ApplyResources(this.resultPictureBox, "resultPictureBox");
            this.resultPictureBox.InitialImage = null;
            this.resultPictureBox.Name = "resultPictureBox";
            this.resultPictureBox.TabStop = false;
            // 
            // ResultFromFactorySettingsScreen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resultPictureBox);
            this.Controls.Add(this.lblResultFromFactorySettings);
            this.DialogBoxStyle = default(GUILibraryInterfaces.DialogBox.DialogBoxStyle);
            this.Name = "ResultFromFactorySettingsScreen";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = default(GUILibraryInterfaces.Common.PropertyModel.OperationValue);
            this.Controls.SetChildIndex(this.lblResultFromFactorySettings, 0);
            this.Controls.SetChildIndex(this.resultPictureBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.resultPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblResultFromFactorySettings;
        private System.Windows.Forms.PictureBox resultPictureBox;
    }
}
