    using System.Resources;
    using System.Windows.Forms;
    
namespace ATV71Diagnostics.HMI.TestControls
{
	partial class Diagnostic_Thyristor
	{
		private System.ComponentModel.IContainer components;
		
		protected override void Dispose( bool disposing )
		{
		    if( disposing && components != null) components.Dispose();
		    base.Dispose( disposing );
		}
        
		#region Composant Désigner
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.lstViewBits = new System.Windows.Forms.ListView();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.lblTestStatus = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblThyristorTestCannotLaunchedWarning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lstViewBits
            // 
            this.lstViewBits.AutoArrange = false;
            this.lstViewBits.BackColor = System.Drawing.Color.White;
            this.lstViewBits.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDescription,
            this.colResult});
            this.lstViewBits.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lstViewBits.FullRowSelect = true;
            this.lstViewBits.GridLines = true;
            this.lstViewBits.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstViewBits.HideSelection = false;
            this.lstViewBits.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                    "Thyristor 1",
                    ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                    "Thyristor 2",
                    ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                    "Thyrsitor 3",
                    ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))});
            this.lstViewBits.Location = new System.Drawing.Point(10, 10);
            this.lstViewBits.MultiSelect = false;
            this.lstViewBits.Name = "lstViewBits";
            this.lstViewBits.ShowGroups = false;
            this.lstViewBits.ShowItemToolTips = true;
            this.lstViewBits.Size = new System.Drawing.Size(413, 90);
            this.lstViewBits.TabIndex = 1;
            this.lstViewBits.UseCompatibleStateImageBehavior = false;
            this.lstViewBits.View = System.Windows.Forms.View.Details;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 277;
            // 
            // colResult
            // 
            this.colResult.Text = "Result";
            this.colResult.Width = 129;
            // 
            // lblTestStatus
            // 
            this.lblTestStatus.AutoSize = true;
            this.lblTestStatus.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(100)))), ((int)(((byte)(105)))));
            this.lblTestStatus.Location = new System.Drawing.Point(156, 111);
            this.lblTestStatus.Name = "lblTestStatus";
            this.lblTestStatus.Size = new System.Drawing.Size(107, 18);
            this.lblTestStatus.TabIndex = 4;
            this.lblTestStatus.Text = "Not Launched";
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResult.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(37)))), ((int)(((byte)(58)))));
            this.lblResult.Location = new System.Drawing.Point(10, 111);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(148, 18);
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "Thyristor test result";
            // 
            // lblThyristorTestCannotLaunchedWarning
            // 
            this.lblThyristorTestCannotLaunchedWarning.AutoSize = true;
            this.lblThyristorTestCannotLaunchedWarning.Location = new System.Drawing.Point(10, 147);
            this.lblThyristorTestCannotLaunchedWarning.Name = "lblThyristorTestCannotLaunchedWarning";
            this.lblThyristorTestCannotLaunchedWarning.Size = new System.Drawing.Size(363, 30);
            this.lblThyristorTestCannotLaunchedWarning.TabIndex = 5;
            this.lblThyristorTestCannotLaunchedWarning.Text = "Thyristor test is accessible only for ATV71***M3 drives > 18.5 kW, \r\nATV71***N4 d" +
    "rives > 18.5 kW and all ratings of ATV71***Y drives.";
            // 
            // Diagnostic_Thyristor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblThyristorTestCannotLaunchedWarning);
            this.Controls.Add(this.lblTestStatus);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lstViewBits);
            this.Name = "Diagnostic_Thyristor";
            this.Size = new System.Drawing.Size(426, 177);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
        #region Variables
		private System.Windows.Forms.ListView lstViewBits;
		private System.Windows.Forms.ColumnHeader colResult;
		private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.Label lblTestStatus;
        private System.Windows.Forms.Label lblResult;
        private Label lblThyristorTestCannotLaunchedWarning;
        #endregion
	}
}
