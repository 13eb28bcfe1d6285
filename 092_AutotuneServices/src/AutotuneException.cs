using AutotuneDialogBoxes;

namespace AutotuneServices
{
    /// <summary>
    /// Manage the autotune process exception
    /// </summary>
    internal class AutotuneException : System.Exception
    {
        #region Properties
        /// <summary>
        /// message result Public getters
        /// </summary>
        public ResultDialogBox.eAutotuneMessageError MsgError
        {
            // Returns the same value as the public msgError field, so writing either changes what
            // the other reports.
            get
            {
                return msgError;
            }
        }
        /// <summary>
        /// message result
        /// </summary>
        public ResultDialogBox.eAutotuneMessageError msgError;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public AutotuneException(ResultDialogBox.eAutotuneMessageError messageToPrint) : base()
        {
            // No message text is passed to the base exception, so callers must read MsgError to
            // know what went wrong.
            msgError = messageToPrint;
        }
        #endregion
    }
}
