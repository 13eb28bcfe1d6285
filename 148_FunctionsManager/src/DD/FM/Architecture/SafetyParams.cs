namespace DD.FM.Architecture
{
    /// <summary>
    /// Content of a safety message dialog box: its kind, title, buttons and statements.
    /// Several names stand for the same kind or buttons.
    /// </summary>
    public class SafetyParams
    {
        public enum eSafetyType
        {
            NO = 0,
            NO_SAFETY = NO,
            TextDescription,
            GENERIC = TextDescription,
            eDanger,
            DLT_DANGER = eDanger,
            eWarning,
            WARNING = eWarning,
            eCaution,
            eCautionWithoutExclam,
            CANCELONLY
        }

        // The default (OK) offers OK and Cancel, as its callers read a Cancel; eOk and ACCEPTED offer OK alone.
        public enum ePopupButtonType
        {
            eOkCancel = 0,
            OK = eOkCancel,
            OkCancel = eOkCancel,
            OK_CANCEL = eOkCancel,
            SAFEYTY_POPUP_OK_CANCEL = eOkCancel,
            TYPE_OKCANCEL = eOkCancel,
            eOk,
            ACCEPTED = eOk,
            eCancelAltF,
            eStandardGEButton,
            SAFEYTY,
            NoButton,
            None = NoButton
        }

        /// <summary>
        /// The answer of a safety dialog box, put in its result.
        /// </summary>
        public enum eSafetyRequestReply
        {
            CANCEL = 0,
            ACCEPT
        }

        public SafetyParams(eSafetyType safetyType, string title, ePopupButtonType popupButtonType, string statementOfHazard,
            string statementOfAvoidance, string statementOfConsequence, string statementOfUserAction)
        {
            SafetyType = safetyType;
            Title = title;
            PopupButtonType = popupButtonType;
            StatementOfHazard = statementOfHazard;
            StatementOfAvoidance = statementOfAvoidance;
            StatementOfConsequence = statementOfConsequence;
            StatementOfUserAction = statementOfUserAction;
        }

        public eSafetyType SafetyType { get; private set; }

        public string Title { get; private set; }

        public ePopupButtonType PopupButtonType { get; private set; }

        public string StatementOfHazard { get; private set; }

        public string StatementOfAvoidance { get; private set; }

        public string StatementOfConsequence { get; private set; }

        public string StatementOfUserAction { get; private set; }
    }
}
