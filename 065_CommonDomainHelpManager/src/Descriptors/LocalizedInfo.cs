/*
 * Stores one localized help entry read from a LocalizedInfo element of the menu XML; each property
 * is a plain field-backed get and set with no checks, so values may be null or empty.
 */
namespace CommonDomain.HelpManager.Descriptors
{
    public class LocalizedInfo : ILocalizedInfo
    {
        private string languageCode;

        public string LanguageCode
        {
            get { return languageCode; }
            set { languageCode = value; }
        }
        private string displayName;

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        private string mimeType;

        public string MimeType
        {
            get { return mimeType; }
            set { mimeType = value; }
        }
        private string path;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
    }
}
