using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
namespace Consistency
{
    // Com Interface
    [ComVisible(true)]
    public class XmlDocumentCom
    {
        private readonly XmlDocument DocXml;
         public XmlDocumentCom()
        {
            DocXml = new XmlDocument();
            DocXml.XmlResolver = null;
        }
        public void Load(string fileToLoad)
        {
            DocXml.Load(fileToLoad);
        }
        public void LoadXml(string xmlToLoad)
        {
            DocXml.LoadXml(xmlToLoad);
        }
        public void Save(string fileToSave)
        {
            DocXml.Save(fileToSave);
        }
        public XmlDocument GetXmlDocument()
        {
            return DocXml;
        }
        public string InnerXml()
        {
            return DocXml.InnerXml;
        }
    }
    // This class allows to install a package or component in a product base.
    // This class calls the ConsistencyChecker component to do the job with two document instances (XmlDocument):
    // One for the package or component, and one for the base product
    // InstallComponent and InstallPackage are similar.
    // It allows to Install a component and Package separately. For a complete installation, the package
    // containing the component should be first installed, followed by the component.
    // If the inclusion of the package is not done in the order indecated above, then the packages will be
    // accounted as updated.
    public interface IInstallComponents
    {
        void RemoveComponent(XmlDocumentCom componentToRemove, XmlDocumentCom installedDatabase);
        ErrorList InstallComponent(XmlDocumentCom componentToInstall, XmlDocumentCom installedDatabase);
        ErrorList InstallComponents(List<XmlDocumentCom> componentToInstall, XmlDocumentCom installedDatabase);
    }
    public class ComponentInstaller :IInstallComponents
    {

        private const string _ComponentToInstallParamString = "componentToInstall";
        private const string _InstalledDatabase = "installedDataBase";
        private const string _Errors = "errors";

        #region IInstallComponents Members
        public void RemoveComponent(XmlDocumentCom componentToRemove, XmlDocumentCom installedDatabase)
        {
            //Remove the components of the package from the database
            InstallationParser installAssistant = new InstallationParser(componentToRemove.GetXmlDocument(), installedDatabase.GetXmlDocument());

            installAssistant.removeComponent();
            // Save the modified file (this allows to retreive the files modified during the process            
                installedDatabase.GetXmlDocument().InnerXml = installAssistant.NewDatabase.InnerXml;
        }
         public ErrorList InstallComponent(XmlDocumentCom componentToInstall, XmlDocumentCom installedDatabase)
        {
            if(componentToInstall == null)
            {
                throw new ArgumentNullException(_ComponentToInstallParamString);
            }
            if(installedDatabase == null)
            {
                throw new ArgumentNullException(_InstalledDatabase);
            }
            //Call the consistency checker to place the component and the package
            ConsistencyChecker checkConsistency = new ConsistencyChecker();
            return checkConsistency.CheckConsistency(componentToInstall.GetXmlDocument(), installedDatabase.GetXmlDocument());
        }

         public ErrorList InstallComponents(List<XmlDocumentCom> componentToInstall, XmlDocumentCom installedDatabase)
        {
            if (componentToInstall == null)
            {
                throw new ArgumentNullException(_ComponentToInstallParamString);
            }
            if (installedDatabase == null)
            {
                throw new ArgumentNullException(_InstalledDatabase);
            }
            ErrorList result = new ErrorList();

            // Install more than one component in the base Product
            foreach (XmlDocumentCom comp in componentToInstall)
            {
                // Each install reads the database already updated by the previous one, because
                // CheckConsistency writes the result back into the same document. Order in the
                // list therefore matters, as the package should precede its component.
                result.addAll(InstallComponent(comp, installedDatabase));
            }
            return result;

        }
        #endregion
    }
}
