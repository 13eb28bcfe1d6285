/*
 * Contract for one localized help entry: language code, display name, MIME type and file path read
 * from a menu element.
 */
namespace CommonDomain.HelpManager.Descriptors
{
    public interface ILocalizedInfo
    {
        string LanguageCode
        {
            get;
            set;
        }

        string DisplayName
        {
            get;
            set;
        }

        string MimeType
        {
            get;
            set;
        }

        string Path
        {
            get;
            set;
        }

    }
}
