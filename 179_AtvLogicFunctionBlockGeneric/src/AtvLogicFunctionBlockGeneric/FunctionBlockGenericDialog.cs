namespace AtvLogicFunctionBlockGeneric
{
    using System.Windows.Forms;
    using AtvLogicDataProject.FunctionBlocks;

    /// <summary>
    /// Panel that configures one function block inside the configure block dialog. It receives the block (and
    /// the ADL container associations) through SetDataDialog and gives them back through GetDataDialog. Its
    /// Comment tab edits the block's comment and whether the comment and the name are shown.
    /// </summary>
    public class FunctionBlockGenericDialog : UserControl
    {
        /// <summary>
        /// The block being configured (a FunctionBlock).
        /// </summary>
        protected object functionBlock;

        /// <summary>
        /// The Comment tab, placed by the derived dialogs in their tab control.
        /// </summary>
        protected TabPage tabComment;

        private readonly TextBox txtComment;
        private readonly CheckBox chkShowComment;
        private readonly CheckBox chkShowName;

        public FunctionBlockGenericDialog()
        {
            this.txtComment = new TextBox { Multiline = true, Dock = DockStyle.Fill, Name = "txtComment" };
            this.chkShowComment = new CheckBox { Dock = DockStyle.Bottom, Text = "Display comment", Name = "chkShowComment" };
            this.chkShowName = new CheckBox { Dock = DockStyle.Bottom, Text = "Display name", Name = "chkShowName" };
            this.tabComment = new TabPage { Name = "tabComment", Text = "Comment", UseVisualStyleBackColor = true };
            this.tabComment.Controls.Add(this.txtComment);
            this.tabComment.Controls.Add(this.chkShowComment);
            this.tabComment.Controls.Add(this.chkShowName);
        }

        /// <summary>
        /// Set data information: data is { block, ADL container associations }.
        /// </summary>
        /// <param name="data">data information</param>
        public virtual void SetDataDialog(object data)
        {
            object[] dataArray = data as object[];
            this.functionBlock = dataArray != null && dataArray.Length > 0 ? dataArray[0] : data;

            FunctionBlock block = this.functionBlock as FunctionBlock;
            if (block != null && block.FunctionBlockParameter != null)
            {
                this.txtComment.Text = block.FunctionBlockParameter.Comment;
                this.chkShowComment.Checked = block.FunctionBlockParameter.IsCommentVisible;
                this.chkShowName.Checked = block.FunctionBlockParameter.IsNameVisible;
            }
        }

        /// <summary>
        /// Get data information: { block with its comment settings, ADL container associations (none here) }.
        /// </summary>
        /// <returns>data information</returns>
        public virtual object GetDataDialog()
        {
            FunctionBlock block = this.functionBlock as FunctionBlock;
            if (block != null && block.FunctionBlockParameter != null)
            {
                block.FunctionBlockParameter.Comment = this.txtComment.Text;
                block.FunctionBlockParameter.IsCommentVisible = this.chkShowComment.Checked;
                block.FunctionBlockParameter.IsNameVisible = this.chkShowName.Checked;
            }

            return new object[] { this.functionBlock, null };
        }
    }
}
