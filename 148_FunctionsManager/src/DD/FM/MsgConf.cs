using System.Windows.Forms;

namespace DD.FM
{
    /// <summary>
    /// Slot 0 of a dialog box's result when the user confirmed it (as DialogBoxResult.YesOrOK).
    /// </summary>
    public enum RetMsg
    {
        OK = 1
    }

    /// <summary>
    /// Buttons of a message box, and the button that closed it. Several names stand for the same
    /// button.
    /// </summary>
    public enum MsgBt
    {
        None = 0, NONE = None,
        OK = 1, Ok = OK, ok = OK, btOK = OK, BT_OK = OK, MsgButton_OK = OK, mbt_Ok = OK, DefaultBt1 = OK,
        Cancel = 2, CANCEL = Cancel, mbCancel = Cancel, btnCancel = Cancel,
        Yes = 6, BT_YES = Yes,
        No = 7, BT_NO = No, MsgBt_No = No, MBR_NO = No,
        YesNo = 100,
        eRetryCnlIgn = 101
    }

    /// <summary>
    /// Icon of a message box. Several names stand for the same icon.
    /// </summary>
    public enum MsgIco
    {
        None = 0, NONE = None, mic_None = None,
        Information, information = Information, mbInformation = Information, MsgInformation = Information, INFO = Information, ICO_INFO = Information, Email = Information,
        Warning, warning = Warning, WARNING = Warning, WARN = Warning, ICO_WARNING = Warning, mic_Warning = Warning, msgIcoWarning = Warning, icoWar = Warning,
        Error, error = Error, ERROR = Error, ERR = Error, eError = Error, ICO_ERROR = Error, MSG_ICON_ERROR = Error, Icon_Error = Error, Failure = Error, Critical = Error, CriticalInformation = Error, mic_Cancel = Error, miCForbidden = Error,
        Question, QUESTION = Question, MSG_ICON_QUESTION = Question
    }

    /// <summary>
    /// Buttons set of a message box (OK, OK/Cancel, Yes/No, Yes/No/Cancel) or the look of a
    /// complex dialog box (Warning, Security). Several names stand for the same style.
    /// </summary>
    public enum MsgStyle
    {
        OK = 0, MSG_OK = OK, OKOnly = OK, OkOnly = OK, MsgStyle_OK = OK, MB_OK = OK, okStyle = OK, msgButtonsOk = OK, STYLE_INFO = OK,
        Title_Message = OK, eStandard = OK, Modal = OK, WithCaption = OK, floatsOverDemand = OK, mst_Normal = OK, Simple = OK, Flat = OK, forModule = OK,
        OKCancel, OkCancel = OKCancel, OK_CANCEL = OKCancel, styCancel = OKCancel, msCancel = OKCancel,
        YesNo, MB_YESNO = YesNo, STL_YESNO = YesNo, MsgStyle_YesNo = YesNo,
        YESNOCANCEL,
        Warning,
        Security
    }

    /// <summary>
    /// Settings of a message box shown by the functions manager.
    /// </summary>
    public class MsgConf
    {
        public MsgIco iconType;
        public MsgStyle buttonsList;
        public MsgBt defaultResultButton;
        public string title;

        public MsgConf()
        {
            title = string.Empty;
        }

        public MsgConf(MsgIco iconType, MsgStyle buttonsList, MsgBt defaultResultButton, string title)
        {
            this.iconType = iconType;
            this.buttonsList = buttonsList;
            this.defaultResultButton = defaultResultButton;
            this.title = title;
        }

        internal MessageBoxButtons GetButtons()
        {
            if (defaultResultButton == MsgBt.eRetryCnlIgn)
            {
                return MessageBoxButtons.AbortRetryIgnore;
            }
            if (defaultResultButton == MsgBt.YesNo)
            {
                return MessageBoxButtons.YesNo;
            }
            switch (buttonsList)
            {
                case MsgStyle.OKCancel: return MessageBoxButtons.OKCancel;
                case MsgStyle.YesNo: return MessageBoxButtons.YesNo;
                case MsgStyle.YESNOCANCEL: return MessageBoxButtons.YesNoCancel;
                default: return MessageBoxButtons.OK;
            }
        }

        internal MessageBoxIcon GetIcon()
        {
            switch (iconType)
            {
                case MsgIco.Information: return MessageBoxIcon.Information;
                case MsgIco.Warning: return MessageBoxIcon.Warning;
                case MsgIco.Error: return MessageBoxIcon.Error;
                case MsgIco.Question: return MessageBoxIcon.Question;
                default: return MessageBoxIcon.None;
            }
        }

        internal MessageBoxDefaultButton GetDefaultButton()
        {
            // The second button is the default only when it is the one asked for.
            bool second = (defaultResultButton == MsgBt.No && GetButtons() != MessageBoxButtons.OK)
                || (defaultResultButton == MsgBt.Cancel && GetButtons() == MessageBoxButtons.OKCancel);
            return second ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;
        }

        internal static MsgBt ToMsgBt(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.OK: return MsgBt.OK;
                case DialogResult.Yes: return MsgBt.Yes;
                case DialogResult.No: return MsgBt.No;
                case DialogResult.Cancel:
                case DialogResult.Abort: return MsgBt.Cancel;
                default: return MsgBt.None;
            }
        }
    }
}
