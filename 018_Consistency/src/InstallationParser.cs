using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace Consistency
{
	// This class check that the installation of a component or a package can be done on a target product.
	// It validates that the version of the component or package can replace an already installed component or package and does not affect
    // any packages with inconsistent component references. If not, the component is installed as a newer version and packages updated.
	// This class relies on the Consistency rules, which guarantee the consistency of an installed component.
	// 
	// This class returns the messages of the checks.
	// The new database contains a modified version of the product
	// with components and packages installed, which reflects the new status of the product.
	public class InstallationParser
	{
		#region Constants and Readonly Fields

        // Relative and absolute XML Xpath
        private const string _InstRootNode = "/MSI";
        private const string _InstalledDBRoot = "/ProductBase";
        private const string _ComponentInfoNode = "/Information";
        private const string _PackagesNode = "/Packages";
        private const string _PackageNode = "/Package";
        private const string _ComponentsNode = "/Components";
        private const string _RelativeComponentsNode = "Components";
        private const string _ComponentNode = "/Component";
        private const string _RelativeComponentNode = "Component";
        private const string _DepSourceNode = "DependentComponent";
        private const string _DepTargetNode = "DependenceTarget";

        private const string _InstallComponent = "/ProductBase/Components/Component[@name='%n1']";
        private const string _InstallPackage = "/ProductBase/Packages/Package[@name='%n1']";
        private const string _ComponentPath = "/ProductBase/Components/Component";

        // Selection strings
        private const string _SelectDepRule1 = "Dependences/Dependence[DependenceTarget[@name='%n1']]";
        private const string _SelectDepRule2 = "Dependences/Dependence[DependentComponent[@name='%n1' and @version='%v1']]";
        private const string _SelectDepRule2b = "Dependences/Dependence[DependentComponent[@name='%n1' and @version='%v1'] and DependenceTarget[@name='%n2']]";
        private readonly string _SelectNameandVersion ="[@name='%n1' and @version='%v1']";

        // XML atribute names
        private const string _Version = "version";
        private const string _Name = "name";
        private const string _SelectName = "[@name='%n1']";

        // Replace tokens
        private const string _ReplaceTokenVersion1 = "%v1";
        private const string _ReplaceTokenName1 = "%n1";
        private const string _ReplaceTokenName2 = "%n2";

        // version number format checking
        private const char _DotChar = '.';
        /// <summary>
        /// Version requires at least two parts, so a single number like "3" becomes "3.0"; "3.1" is
        /// kept as is.
        /// </summary>
        private const string _VersionPad = ".0";

        #endregion

        #region Enum
  
        // Defines if the version compared evidences an update
        private enum CompareVersionResultCode
        {
            less = -1,
            equal = 0,
            greater = 1
        }

        private enum InstallType
        {
            Update = 0,
            New = 1
        }

        #endregion

        #region Fields

        // The installation database
        private readonly XmlDocument InstallationDatabase;
        // A working copy of the installation database. This copy is updated with new packages and component evey time a new package is installed.
        // This copy is returned by the method NewDatabase, which contains the new state of the installation database.
        private readonly XmlDocument NewInstallationDatabase;
        // The component to be installed, if it is not a package
        private readonly XmlDocument componentToInstall;
        private readonly ErrorList ErrorMessages;
        // The packages that are verified by the referential consistency
        private readonly List<XmlNode> PackageList;
        // The new database
        public XmlDocument NewDatabase
        {
            get { return NewInstallationDatabase; }
        }
        #endregion

        #region Private Methods
        
		// This method compares two version numbers (with this format: X.Y.Z)
		// and returns:
		//      -1 : if the first version is lower than the second one
        //      0  : if the versions are the same 
        //      1  : if the first version is higher than the second one
        private CompareVersionResultCode CompareVersion(string version1, string version2)
        {
            // Check the format of the version number and padd it out if needed.
            string check1 = CheckVersionNumber(version1);
            string check2 = CheckVersionNumber(version2);
            
            // Get the new Version objects
            Version v1 = new Version(check1);
            Version v2 = new Version(check2);
            // Compare
            int result = v1.CompareTo(v2);
            CompareVersionResultCode returned = CompareVersionResultCode.equal;
            if (result > 0)
            {
                returned = CompareVersionResultCode.greater;
            }
            if (result < 0)
            {
                returned = CompareVersionResultCode.less;
            }
            return returned;
        }

        // Configure the version number string as expected by the .NET objects
        private string CheckVersionNumber(string version)
        {
            string checkedVersion;
            // A leading dot yields index 0 and is not padded, so Version throws on it.
            if (version.IndexOf(_DotChar) > 0)
            {
                checkedVersion = version;
            }
            else 
            {
                checkedVersion = version + _VersionPad;
            }
            return checkedVersion;
        }
        
        // Get the component name and the version of the component to install
        private void ComponentToInstInfo(out string Name, out string Version)
        {
            // it is supose to be a actually there so no protection
            XmlNode infoNode = this.componentToInstall.SelectSingleNode(_InstRootNode + _ComponentInfoNode);
            // Throws NullReferenceException if /MSI/Information or its name or version attribute
            // is absent.
            Name = infoNode.Attributes[_Name].Value;
            Version = infoNode.Attributes[_Version].Value;
        }

        // Get the package name and the version of the package to install
        private bool PackageToInstInfo(out string name, out string version)
        {
            bool found = false;
            name = String.Empty;
            version = String.Empty;
            
            try
            {
                XmlNode infoNode = this.componentToInstall.SelectSingleNode(_InstRootNode + _PackageNode);
                if (infoNode != null)
                {
                    name = infoNode.Attributes[_Name].Value;
                    version = infoNode.Attributes[_Version].Value;
                    found = true;
                }
                
            }
            catch(XPathException)
            {
                found = false;
            }
            return found;
        }
        #endregion
        #region Ctor
        //Constructor making the parsing and returning the NewInstallationDatabase
		public InstallationParser(XmlDocument componentList, XmlDocument installDatabase)
		{
            // Two independent copies: checks read InstallationDatabase, which never changes, while
            // installs go to NewInstallationDatabase. Reads therefore never see items installed
            // earlier in the same run.
            InstallationDatabase = new XmlDocument();
            // A null resolver keeps parsing from fetching external resources referenced by the
            // XML.
            InstallationDatabase.XmlResolver = null;
            InstallationDatabase.InnerXml = installDatabase.InnerXml;

            NewInstallationDatabase = new XmlDocument();
            NewInstallationDatabase.XmlResolver = null;
            NewInstallationDatabase.InnerXml = installDatabase.InnerXml;
            componentToInstall = componentList;

            PackageList = new List<XmlNode>();
            ErrorMessages = new ErrorList();
		}
        public InstallationParser(XmlDocument installDatabase)
        {
            InstallationDatabase = new XmlDocument();
            InstallationDatabase.XmlResolver = null;
            InstallationDatabase.InnerXml = installDatabase.InnerXml;

            NewInstallationDatabase = new XmlDocument();
            NewInstallationDatabase.XmlResolver = null;
            NewInstallationDatabase.InnerXml = installDatabase.InnerXml;

            PackageList = new List<XmlNode>();
            ErrorMessages = new ErrorList();
        }
        #endregion

        #region Public Methods

            public void CheckComponentVersion()
            {
                if(componentToInstall != null)
                {
                    // Retrieve the component and version of the component to instal
                    string name;
                    string version;
                    ComponentToInstInfo(out name, out version);

                    // Make query for the name of the component we want to install
                    XmlNodeList nodeList;
                    // The name is spliced into the XPath literal unescaped; a name containing an
                    // apostrophe breaks the query.
                    string componentStringName = _SelectName.Replace(_ReplaceTokenName1, name);
                    string exprCpn = _ComponentPath + componentStringName;
                    nodeList = InstallationDatabase.SelectNodes(exprCpn);
                    if (nodeList != null)
                    {
                        // Duplicate entries of the component (count above 1) fall through both
                        // branches, so nothing is installed or reported.
                        if (nodeList.Count == 1)
                        {
                            // If the component was already installed
                            // Check the version number of the component in base against the one being install
                            string vNumber = nodeList[0].Attributes[_Version].Value;
                            CompareVersionResultCode result = CompareVersion(vNumber, version);
                            List<string> args = new List<string>();
                            args.Add(name);
                            // Equal versions take the update path and still report an update.
                            if (result == CompareVersionResultCode.greater)
                            {
                                // Already installed version is higher than the one to install.
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode1, args);
                            }
                            else
                            {
                                // Already installed version is lower or the same as the one being installed. Install or Update the component version.
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode101, args);
                                InstallComponentInBaseProduct(name, version, NewInstallationDatabase, InstallationParser.InstallType.Update);
                                List<string> secondEventArgs = new List<string>();
                                secondEventArgs.Add(name);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode107, secondEventArgs);
                           }
                        }
                        if (nodeList.Count == 0)
                        {
                            List<string> args = new List<string>();
                            args.Add(name);
                            // Component not installed, Install it.
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode102, args);
                            InstallComponentInBaseProduct(name, version, NewInstallationDatabase, InstallationParser.InstallType.New);
                            List<string> secondEventArgs = new List<string>();
                            secondEventArgs.Add(name);
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode106, secondEventArgs);
                        }
                    }
                }
            }

            public void CheckPackagesVersion()
            {
                // This method is different from the CheckComponentVersion method because it both installs a package and returns the packages it affects.
                // The packages it affects are the packages depending on the previous installed version of the packages (these packages reference
                // the package to install). These packages register in the PackageList structure. These packages come from the source
                // or from the already installed version.

                // Retreive the package to inst information
                string name;
                string version;
                if ((componentToInstall != null) && PackageToInstInfo(out name, out version))
                {
                    // Compose the query requesting the package name
                    string packageTmp = _SelectName.Replace(_ReplaceTokenName1, name);
                    string xpathTmp = _InstalledDBRoot + _PackagesNode + _PackageNode + packageTmp;
                    // Query the base for the package to install. If not empty, check its version
                    XmlNodeList nodeListBase = InstallationDatabase.SelectNodes(xpathTmp);
                    // now get the same package from the source
                    XmlNode sInfo = componentToInstall.SelectSingleNode(_InstRootNode + _PackageNode);
                    // Unlike the component path, duplicates here just use the first match.
                    if(nodeListBase.Count >0)
                    {
                        string nVersion = nodeListBase[0].Attributes[_Version].Value;
                        // Check the version with the already installed one
                        CompareVersionResultCode result = CompareVersion(nVersion, version);
                        // On equal versions the source package is listed but the database is not
                        // changed and no message is added.
                        if ((result == CompareVersionResultCode.less) || (result == CompareVersionResultCode.equal))
                        {
                            // The result was lower or equal. Adding the package source or the installed one depending on the numbers
                            PackageList.Add(sInfo);
                            if (result == CompareVersionResultCode.less)
                            {
                                // Update the base with the new version
                                // Warn the user the version is going to be updated
                                List<string> args = new List<string>();
                                args.Add(name);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode103, args);
                                // Update the product
                                InstallPackageInBaseProduct(sInfo, NewInstallationDatabase, InstallationParser.InstallType.Update);
                                List<string> secondEventArgs = new List<string>();
                                secondEventArgs.Add(name);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode109, secondEventArgs);
                            }
                        }
                        else
                        {
                            // Adding the package from the installed product.
                            List<string> args = new List<string>();
                            args.Add(name);
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode2, args);
                            // When the installed package is newer, the installed node, not the
                            // source one, goes into PackageList for the rule checks.
                            PackageList.Add(nodeListBase[0]);
                            // Check the component reference in the old package
                            string componentN;
                            string componentV;
                            ComponentToInstInfo(out componentN, out componentV);
                            string targetComponentQuery = _SelectNameandVersion.Replace(_ReplaceTokenName1, componentN);
                            targetComponentQuery = targetComponentQuery.Replace(_ReplaceTokenVersion1, componentV);
                            // Query
                            string componentInPackage = _RelativeComponentsNode + _ComponentNode + targetComponentQuery;
                            // The installed package must contain the exact name and version of the
                            // component being installed, otherwise code 3 is raised.
                            if (nodeListBase[0].SelectSingleNode(componentInPackage) == null)
                            {
                                // There is not reference to the corresponding version, show an warning
                                List<string> args2 = new List<string>();
                                args2.Add(name);
                                args2.Add(componentN);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode3, args2);
                            }
                        }
                    }
                    else
                    {
                        // Maybe this package was not installed, therefore, we should add it. 
                        // First add it to the target base product
                        PackageList.Add(sInfo);
                        List<string> args = new List<string>();
                        args.Add(name);
                        ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode104, args);
                        // Update the product
                        InstallPackageInBaseProduct(sInfo, NewInstallationDatabase, InstallationParser.InstallType.New);
                        List<string> secondEventArgs = new List<string>();
                        secondEventArgs.Add(name);
                        ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode108, secondEventArgs);
                    }
                }
            }

            // Check if the old versions of the packages referencing the installed component references the older version of this component. If this is the case, 
            // the the package is listed to be an older version, by the packages by consistency rules. Hence the package is obselete and just need to be updated.
            public void CheckPackagesObsolescence()
            {
                // Get all packages in base
                string packagesString = _InstalledDBRoot + _PackagesNode + _PackageNode;
                XmlNodeList baseListPackages = InstallationDatabase.SelectNodes(packagesString);
                // Retrieve the component and version of the component to instal
                string name;
                string version;
                // Runs even when only a package is supplied, so /MSI/Information must always
                // exist.
                ComponentToInstInfo(out name, out version);

                // Iterate through all the packages
                foreach (XmlNode xmlPack in baseListPackages)
                {
                    // Retrieve the package name
                    string packageName = xmlPack.Attributes[_Name].Value;
                    bool alreadyChecked = false;
                    // Check if this package is already been verified in the PackageList (this package was already treated by the rule 1)
                    foreach (XmlNode package2BTested in PackageList)
                    {
                        string name2BTested =  ((XmlElement)package2BTested).GetAttribute(_Name);
                        alreadyChecked = packageName.Equals(name2BTested);
                        if(alreadyChecked)
                        {
                            break;
                        }
                    }
                    // If it was not verified, see if the package is obsolete
                    if (alreadyChecked == false)
                    {
                        // Verifications
                        string componentName = _SelectName.Replace(_ReplaceTokenName1, name);
                        string componentString = _RelativeComponentsNode + _ComponentNode + componentName;

                        // Get all the components in the package
                        foreach (XmlNode nodeItem in xmlPack.SelectNodes(componentString))
                        {
                            // Get the version and name of the component in the package in turn
                            string cmpVersion = nodeItem.Attributes[_Version].Value;
                            string cmpName = nodeItem.Attributes[_Name].Value;
                            // Check if the versions are lower or the same as the component to install
                            CompareVersionResultCode result = CompareVersion(cmpVersion, version);
                            if (result == CompareVersionResultCode.equal)
                            {
                                // Same Version. This is the version of the component to install. Register the package in the PackageList
                                PackageList.Add(xmlPack);
                            }
                            else if (result == CompareVersionResultCode.greater)
                            {
                                // Version is higher than the one to install. Create an error message
                                List<string> args = new List<string>();
                                args.Add(cmpName);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode5, args);
                            }
                            else
                            {
                                // Lower version, create an error message
                                List<string> args = new List<string>();
                                args.Add(packageName);
                                args.Add(name);
                                ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode4, args);
                                
                            }
                        }
                    }
                }
            }

            public void CheckConsistencyRule1()
            {
                // Retrieve the component and version of the component to instal
                string name;
                string version;
                ComponentToInstInfo(out name, out version);

                foreach (XmlNode packageItem in PackageList)
                {
                    // Get all the dependences with DependenceTarget as name
                    string depDependencyString = _SelectDepRule1.Replace(_ReplaceTokenName1, name);
                    XmlNodeList nodeList = packageItem.SelectNodes(depDependencyString);
                    if (nodeList.Count > 0)
                    {
                        // Get DependenceTarget version
                        string vNumber = nodeList[0][_DepTargetNode].Attributes[_Version].Value;
                        string source = String.Empty;
                        // Check the greater version number in these nodes
                        foreach (XmlNode nodeItem in nodeList)
                        {
                            // Only the last dependence's source is reported, even if several
                            // differ.
                            source = nodeItem[_DepSourceNode].Attributes[_Name].Value;
                            string compVersion = nodeItem[_DepTargetNode].Attributes[_Version].Value;
                            // The message text says a higher required target means the component
                            // to install is too old, a lower one that the dependent is.
                            if (CompareVersion(vNumber, compVersion) == CompareVersionResultCode.less)
                            {
                                vNumber = compVersion;
                            }
                        }
                        CompareVersionResultCode result = CompareVersion(vNumber, version);
                        if (result == CompareVersionResultCode.greater)
                        {
                            // Version to install is to old
                            List<string> args = new List<string>();
                            args.Add(name);
                            args.Add(name);
                            args.Add(source);
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode7, args);
                        }
                        else if (result == CompareVersionResultCode.less)
                        {
                            // Installed version is to old 
                            List<string> args = new List<string>();
                            args.Add(source);
                            args.Add(source);
                            args.Add(name);
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode6, args);
                        }
                        else
                        {
                            // Ckecked, no problems
                            List<string> args = new List<string>();
                            args.Add(source);
                            args.Add(name);
                            ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode105, args);
                        }
                    }
                }
            }
            public void CheckConsistencyRule2()
            {
                string name;
                string version;
                ComponentToInstInfo(out name, out version);
                CheckRule2(name,version,PackageList);
            }
            // check Rule2 on the package list
            private void CheckRule2(string componentName, string Version, List<XmlNode> packageSource)
            {
                foreach (XmlNode packageItem in packageSource)
                {
                    // Get all the dependences with DependentComponent as name
                    string depDependentComponentString = _SelectDepRule2.Replace(_ReplaceTokenName1, componentName);
                    // Matches dependences whose source is this exact name and version of the
                    // component.
                    depDependentComponentString = depDependentComponentString.Replace(_ReplaceTokenVersion1, Version);
                    XmlNodeList nodeList = packageItem.SelectNodes(depDependentComponentString);
                    if (nodeList.Count > 0)
                    {
                        foreach (XmlNode componentDepList in nodeList)
                        {
                            // Get all the DependeceTarget elements
                            string depTarget = componentDepList[_DepTargetNode].Attributes[_Name].Value;
                            // Get DependenceTarget version and name
                            string depStringFull = _SelectDepRule2b.Replace(_ReplaceTokenName1, componentName);
                            depStringFull = depStringFull.Replace(_ReplaceTokenVersion1, Version);
                            depStringFull = depStringFull.Replace(_ReplaceTokenName2, depTarget);
                            XmlNodeList nodeListSingleRule = packageItem.SelectNodes(depStringFull);
                            //Check if exist

                            if (nodeListSingleRule.Count > 0)
                            {
                                // Get the version
                                string vNumber = nodeListSingleRule[0][_DepTargetNode].Attributes[_Version].Value;
                                // Check the greater version number in these nodes
                                foreach (XmlNode nodeItem in nodeListSingleRule)
                                {
                                    string compVersion = nodeItem[_DepTargetNode].Attributes[_Version].Value;
                                    if (CompareVersion(vNumber, compVersion) == CompareVersionResultCode.less)
                                    {
                                        vNumber = compVersion;
                                    }
                                }
                                // Get the version of the component
                                string instVersion;
                                // Reads the unmodified database, so a target installed in this
                                // same run is not seen; if the target is absent the rule is
                                // skipped.
                                if (InstalledComponentVersion(depTarget, out instVersion))
                                {
                                    CompareVersionResultCode result = CompareVersion(vNumber, instVersion);
                                    if (result == CompareVersionResultCode.greater)
                                    {
                                        // Version to install is greater than the already installed component. Error
                                        List<string> args = new List<string>();
                                        args.Add(depTarget);
                                        args.Add(depTarget);
                                        args.Add(componentName);
                                        ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode8, args);
                                    }
                                    else if (result == CompareVersionResultCode.less)
                                    {
                                        // The version referenced by the package is less than the one already installed
                                        List<string> args = new List<string>();
                                        string packageNameArg = packageItem.Attributes[_Name].Value;
                                        args.Add(packageNameArg);
                                        args.Add(depTarget);
                                        args.Add(componentName);
                                        ErrorMessages.AddOccurence(ErrorList.ElementType.Error, ErrorList._MessageCode9, args);
                                    }
                                    else
                                    {
                                        List<string> args = new List<string>();
                                        // the references are equal 
                                        args.Add(componentName);
                                        args.Add(depTarget);
                                        ErrorMessages.AddOccurence(ErrorList.ElementType.Info, ErrorList._MessageCode110, args);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Get the version of the target component
            private bool InstalledComponentVersion(string componentName, out string version)
            {
                bool Found = false;
                version = String.Empty;
                XmlNodeList nodeListComp;
                string componentTarget = _SelectName.Replace(_ReplaceTokenName1, componentName);
                string xpathTmpTarget = _InstalledDBRoot + _ComponentsNode + _ComponentNode + componentTarget;
                // Query the base for the component to install. If not empty, check its version
                nodeListComp = InstallationDatabase.SelectNodes(xpathTmpTarget);
                // if not found there is a problem
                if (nodeListComp.Count > 0)
                {
                    version = nodeListComp[0].Attributes[_Version].Value;
                    Found = true;
                }
                // if the component were not installed this rule is not applied
                return Found;
            }

            public void CheckInstalledDatabase()
            {
                // Get all packages and components in base
                string componentsString = _InstalledDBRoot + _ComponentsNode + _ComponentNode;
                XmlNodeList listComps = InstallationDatabase.SelectNodes(componentsString);
                string packagesString = _InstalledDBRoot + _PackagesNode + _PackageNode;
                XmlNodeList baseListPackages = InstallationDatabase.SelectNodes(packagesString);

                foreach (XmlNode xmlComp in listComps)
                {
                    string name = xmlComp.Attributes[_Name].Value;
                    string version = xmlComp.Attributes[_Version].Value;

                    // Rebuilt per component; every package is checked against every installed
                    // component with rule 2 only.
                    List<XmlNode> packageList = new List<XmlNode>();
                    foreach (XmlNode packItem in baseListPackages)
                    {
                        packageList.Add(packItem);
                    }

                    CheckRule2(name, version, packageList);

                }
            }

            // This method inserts a new component in the target base product or replaces an existing one.
            private void InstallComponentInBaseProduct(string name, string version, XmlDocument baseProduct, InstallationParser.InstallType installType)
            {
                // Get the components node container
                XmlNode componentContainer = baseProduct.SelectSingleNode(_InstalledDBRoot + _ComponentsNode);
                // Assumes /ProductBase/Components exists; otherwise AppendChild throws
                // NullReferenceException.
                if (installType == InstallType.New)
                {
                    // New component
                    XmlElement componentEle = baseProduct.CreateElement(_RelativeComponentNode);
                    XmlAttribute nameAtt = baseProduct.CreateAttribute(_Name);
                    nameAtt.Value = name;
                    XmlAttribute versionAtt = baseProduct.CreateAttribute(_Version);
                    versionAtt.Value = version;
                    componentEle.Attributes.Append(nameAtt);
                    componentEle.Attributes.Append(versionAtt);
                    // Insert it in the base
                    componentContainer.AppendChild(componentEle);
                }
                if (installType == InstallationParser.InstallType.Update)
                {
                    // Previous component updated
                    // Query for the component to update
                    string xpathCompInst = _InstallComponent.Replace(_ReplaceTokenName1, name);
                    // Update the version
                    baseProduct.SelectSingleNode(xpathCompInst).Attributes[_Version].Value = version;
                }
            }

            // This method inserts a new package in the target base product or replaces an existing one.
            private void InstallPackageInBaseProduct(XmlNode packageElement, XmlDocument baseProduct, InstallationParser.InstallType installType)
            {
                // Get the package node container
                XmlNode packageContainer = baseProduct.SelectSingleNode(_InstalledDBRoot + _PackagesNode);
                // ImportNode makes a deep copy owned by this document; the source document is
                // untouched.
                XmlNode packageToAdd = baseProduct.ImportNode(packageElement, true);
                if (installType == InstallationParser.InstallType.New)
                {
                    // We can just add it at the end of the pack container, since it contains a single package element
                    packageContainer.AppendChild(packageToAdd);
                }
                if (installType == InstallationParser.InstallType.Update)
                {
                    // Query for the package to update
                    string xpathCompInst = _InstallPackage.Replace(_ReplaceTokenName1, packageElement.Attributes[_Name].Value);
                    XmlNode oldNode = baseProduct.SelectSingleNode(xpathCompInst);
                    // Replace the old package with the new version
                    packageContainer.ReplaceChild(packageToAdd, oldNode);
                }
            }

            // Methods to recover the error list. For testing
            public string GetErrorListString()
            {
                return ErrorMessages.DumpToString();
            }

            public void GetErrorListXMLDocument(XmlDocument xmlDoc)
            {
                ErrorMessages.DumpToXml(xmlDoc);
            }
            // Methop to return the list of error
            public ErrorList GetErrorMessages()
            {
                return ErrorMessages;
            }

            // method to remove a component from the database NewInstallationDatabase
            internal void removeComponent()
            {
                // Removes only entries whose name and version both match components listed under
                // /MSI/Package; other versions stay.
                foreach (XmlNode comp in componentToInstall.SelectNodes(_InstRootNode + _PackageNode+_ComponentsNode + _ComponentNode))
                {
                    string name = _ComponentPath +_SelectNameandVersion;
                    name =name.Replace(_ReplaceTokenName1, comp.Attributes[_Name].Value);
                    name =name.Replace(_ReplaceTokenVersion1,comp.Attributes[_Version].Value);
                    XmlNode node = NewInstallationDatabase.SelectSingleNode(name);
                    if (node != null)
                    {
                        // The first match per listed component is removed, so duplicates survive.
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }
        #endregion
    }
}
