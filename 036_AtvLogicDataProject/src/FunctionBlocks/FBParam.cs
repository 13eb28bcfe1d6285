/*
 * Keeps a block's name, id, execution order, comment and visibility flags, and derives a block
 * kind in Type from the name. The derivation runs in the first two constructors and in the Name
 * setter whenever the name changes, so Type follows Name unless Type is assigned directly.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System;
    using AtvLogicDataProject.Properties;

    public class FBParam
    {
        private string name;

        /// <summary>
        /// name must not be null, because AssignFunctionBlockType calls StartsWith on it, which
        /// would throw NullReferenceException.
        /// </summary>
        public FBParam(string name, int blockID, int executeOrder, string comment)
        {
            this.name = name;
            this.ExecuteOrder = executeOrder;
            this.Comment = comment;
            this.BlockId = blockID;

            this.IsCommentVisible = true;
            this.IsNameVisible = true;

            this.AssignFunctionBlockType();
        }

        /// <summary>
        /// Type is not copied but derived again from the copied name. A null source gives empty
        /// texts, both flags true, and -1 for BlockId and ExecuteOrder.
        /// </summary>
        public FBParam(FBParam fBParamToCopy)
        {
            if (fBParamToCopy != null)
            {
                this.IsNameVisible = fBParamToCopy.IsNameVisible;
                this.IsCommentVisible = fBParamToCopy.IsCommentVisible;

                if (string.IsNullOrEmpty(fBParamToCopy.name))
                {
                    this.name = string.Empty;
                }
                else
                {
                    this.name = string.Copy(fBParamToCopy.name);
                }

                this.BlockId = fBParamToCopy.BlockId;
                this.ExecuteOrder = fBParamToCopy.ExecuteOrder;

                if (string.IsNullOrEmpty(fBParamToCopy.Comment))
                {
                    this.Comment = string.Empty;
                }
                else
                {
                    this.Comment = string.Copy(fBParamToCopy.Comment);
                }
            }
            else
            {
                this.name = string.Empty;
                this.Comment = string.Empty;
                this.IsNameVisible = true;
                this.IsCommentVisible = true;
                this.BlockId = -1;
                this.ExecuteOrder = -1;
            }

            this.AssignFunctionBlockType();
        }

        /// <summary>
        /// Assigning through the property while the field is still null counts as a change, so the
        /// type derivation runs.
        /// </summary>
        public FBParam()
        {
            this.Name = string.Empty;
            this.Comment = string.Empty;
            this.IsCommentVisible = true;
            this.IsNameVisible = true;
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // string.Equals is ordinal and case-sensitive, so a name that differs only in case
                // still re-derives Type.
                bool nameChanged = !string.Equals(this.name, value);

                this.name = value;

                if (nameChanged)
                {
                    this.AssignFunctionBlockType();
                }
            }
        }

        public int BlockId { get; set; }

        public int ExecuteOrder { get; set; }

        public string Comment { get; set; }

        public bool IsCommentVisible { get; set; }

        public bool IsNameVisible { get; set; }

        public FunctionBlockParamType Type { get; set; }

        /// <summary>
        /// The four exact names are checked before the constant prefix, so an exact input or output
        /// name never becomes Constant even if it starts with that prefix. Any name matching none
        /// of the checks is NonConstant.
        /// </summary>
        private void AssignFunctionBlockType()
        {
            if (string.Equals(this.name, Settings.Default.Input_analog))
            {
                this.Type = FunctionBlockParamType.AnalogInput;
                return;
            }

            if (string.Equals(this.name, Settings.Default.Input_discrete))
            {
                this.Type = FunctionBlockParamType.DiscreteInput;
                return;
            }

            if (string.Equals(this.name, Settings.Default.Output_analog))
            {
                this.Type = FunctionBlockParamType.AnalogOutput;
                return;
            }

            if (string.Equals(this.name, Settings.Default.Output_discrete))
            {
                this.Type = FunctionBlockParamType.DiscreteOutput;
                return;
            }

            if (this.name.StartsWith(Settings.Default.Constant))
            {
                this.Type = FunctionBlockParamType.Constant;
                return;
            }

            this.Type = FunctionBlockParamType.NonConstant;
        }
    }
}
