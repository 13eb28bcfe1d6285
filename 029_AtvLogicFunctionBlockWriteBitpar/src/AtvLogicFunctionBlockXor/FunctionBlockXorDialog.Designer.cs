namespace AtvLogicFunctionBlockXor
{
    partial class FunctionBlockXorDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab = new System.Windows.Forms.TabControl();
            this.tab.SuspendLayout();
            this.SuspendLayout();
            // tabComment
            // 
            this.tabComment.Location = new System.Drawing.Point(4, 22);
            this.tabComment.Size = new System.Drawing.Size(403, 278);
            // 
            // tab
            // 
            this.tab.Controls.Add(tabComment);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(411, 304);
            this.tab.TabIndex = 3;
            // 
            // FunctionBlockXorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tab);
            this.Name = "FunctionBlockXorDialog";
            this.Size = new System.Drawing.Size(411, 304);
            this.tab.ResumeLayout(false);
            this.tab.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tab;
    }
}
