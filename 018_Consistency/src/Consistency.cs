/*
 * Runs the install-time consistency checks of InstallationParser against an installed database and
 * returns their messages as an ErrorList. The parser works on its own copies of the database, and
 * its updated copy is then written back into the caller's document. One overload also writes the
 * messages into a caller-supplied XML document. Another only verifies an already installed
 * database and leaves it unchanged.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace Consistency
{
    //The interface of the library
    public interface ICheckConsistency
    {
        void CheckConsistency(XmlDocument componentToInstall, XmlDocument installedDatabase, XmlDocument errors);
        ErrorList CheckConsistency(XmlDocumentCom installedDatabase);
     }
    // The implementation of the interface ICheckConsistency
    public class ConsistencyChecker: ICheckConsistency
    {
        private const string _InstalledDatabase = "InstalledDatabase";
        #region ICheckConsistency Members

        public void CheckConsistency(XmlDocument componentToInstall, XmlDocument installedDatabase, XmlDocument errors)
        {
            ErrorList result = CheckConsistency(componentToInstall, installedDatabase);
            // Clears the target first, because DumpToXml appends a declaration and a new
            // ErrorsTable root, and an XmlDocument accepts only one root element.
            errors.RemoveAll();
            result.DumpToXml(errors);
        }

        // CheckConsistency method, which runs all the checks of the InstallationParser
        public ErrorList CheckConsistency(XmlDocument componentToInstall, XmlDocument installedDatabase)
        {
            if(installedDatabase == null)
            {
                throw new ArgumentNullException(_InstalledDatabase);
            }
            InstallationParser installationChecker = new InstallationParser(componentToInstall, installedDatabase);

            //Application of the consistency check
            installationChecker.CheckComponentVersion();

            // Must run before the obsolescence and rule checks: it fills the parser's package
            // list, which those checks skip over or iterate.
            installationChecker.CheckPackagesVersion();

            installationChecker.CheckPackagesObsolescence();

            installationChecker.CheckConsistencyRule1();
            installationChecker.CheckConsistencyRule2();

            // It also updates the base with the component and packages (if needed)
            installedDatabase.InnerXml = installationChecker.NewDatabase.InnerXml;

            return installationChecker.GetErrorMessages();

        }
        public ErrorList CheckConsistency(XmlDocumentCom installedDatabase)
        {
            if (installedDatabase == null)
            {
                throw new ArgumentNullException(_InstalledDatabase);
            }
            // Only the database is loaded here; rule 2 is applied to each installed component
            // against every installed package.
            InstallationParser installationChecker = new InstallationParser(installedDatabase.GetXmlDocument());
            ErrorList result;
            //Consistency verification of the installed database
            installationChecker.CheckInstalledDatabase();
            result = installationChecker.GetErrorMessages();

            return result;

        }
    #endregion
    }
}
