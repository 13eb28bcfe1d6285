/*
 * Keeps the help tables of one registration and answers lookups from them.
 * InitializeHelpParameters turns the parameter model into a configuration-id to parameter-id map
 * of help context and navigation type; InitializeHelpMenu turns the menu XML into device nodes
 * with per-language file entries. Lookups by sub-device and by help context both depend on the
 * language last set through SetCurrentLanguage, and on the initializers having run, since the
 * lookup methods read these tables directly.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Model;
using System.Xml;

namespace CommonDomain.HelpManager.Descriptors
{
    public class HelpAccessor
    {
        IHelpConfigurations iHelpConfigurations;
        /// <summary>
        /// Builds configuration id → (parameter id → attributes); duplicate ids, within one model
        /// or across repeated calls, make Dictionary.Add throw.
        /// </summary>
        internal void InitializeHelpParameters(IModel iModel)
        {
            if (iHelpConfigurations == null)
                iHelpConfigurations = new HelpConfigurations();
            foreach (ParametersManager.Valorizations.Configurations.IConfiguration iConfiguration in iModel.GetConfigurations())
            {
                IHelpParameters iHelpParameters = new HelpParameters();
                foreach (ParametersManager.Valorizations.Parameters.IParameter iParameter in iConfiguration.GetParameters())
                {
                    IHelpAttributes iHelpAttribute = new HelpAttributes();
                    iHelpAttribute.HelpContext = iParameter.GetAttribute(Common.Constants._HELPCONTEXT_ATTRIBUTE_ID).AsString();
                    // The attribute value goes through ToString before conversion, so text that is
                    // not an unsigned integer throws a FormatException.
                    iHelpAttribute.NavigationType = Convert.ToUInt32(iParameter.GetAttribute(Common.Constants._NAVIGATION_TYPE_ATTRIBUTE_ID).AsObject().ToString());
                    iHelpParameters.HelpParamterCollection.Add(iParameter.Id, iHelpAttribute);
                }
                iHelpConfigurations.HelpConfigCollection.Add(iConfiguration.Id, iHelpParameters);
            }
        }
        /// <summary>
        /// Returns null and reports navigation type 0 when the owner or control id has no entry;
        /// requires InitializeHelpParameters to have run.
        /// </summary>
        internal string GetHelpContext(string ownerId, string controlId, out uint navigationType)
        {
            navigationType = Common.Constants._NAVIGATION_TYPE_TOPICID;
            if (!iHelpConfigurations.HelpConfigCollection.ContainsKey(ownerId))
                return null;
            IHelpParameters iHelpParameters = iHelpConfigurations.HelpConfigCollection[ownerId];
            if (!iHelpParameters.HelpParamterCollection.ContainsKey(controlId))
                return null;
            IHelpAttributes iHelpAttributes = iHelpParameters.HelpParamterCollection[controlId];
            string helpContext = iHelpAttributes.HelpContext;
            navigationType = iHelpAttributes.NavigationType;

            return helpContext;
        }
        /// <summary>
        /// Returns the part before the first "::", e.g. "Dev1::Ctl::x" gives "Dev1"; an id without
        /// "::" is returned whole.
        /// </summary>
        public string GetSubDeviceId(string controlId)
        {
            string subDeviceId = controlId;
            string[] displayIdEle = controlId.Split(new string[] { Common.Constants._HHID_SPLITTER }, StringSplitOptions.None);
            // Split always yields at least one element, so this branch is always taken.
            if (displayIdEle.Length > 0)
            {
                subDeviceId = displayIdEle[0];

            }
            return subDeviceId;

        }
        /// <summary>
        /// Only an id with exactly three parts is rebuilt, e.g. "Dev1::Ctl::x" with language "L"
        /// becomes "Dev1::Ctl::L"; any other id is returned unchanged.
        /// </summary>
        public string ChangeSubDeviceIdByLanguage(string controlId)
        {
            string subDeviceId = controlId;
            string[] displayIdEle = controlId.Split(new string[] { Common.Constants._HHID_SPLITTER }, StringSplitOptions.None);
            if (displayIdEle.Length == 3)
            {
                displayIdEle[2] = currentLanguage;
                subDeviceId = displayIdEle[0] + Common.Constants._HHID_SPLITTER + displayIdEle[1] +
                  Common.Constants._HHID_SPLITTER + displayIdEle[2];
            }
            return subDeviceId;
        }

        internal void UnLoadHelpParameters()
        {
            iHelpConfigurations = null;
        }

        /// <summary>
        /// Device id → device node; a second menu for the same device id makes Add throw.
        /// </summary>
        Dictionary<string, IDeviceNode> DeviceNodeList = new Dictionary<string, IDeviceNode>();

        /// <summary>
        /// Only the first Device element in document order is read; an empty menu or one whose
        /// first Device lacks an ID returns without changes.
        /// </summary>
        internal void InitializeHelpMenu(string MenuXmlBuffer)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(MenuXmlBuffer);
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName(Common.Constants._MENU_ELEMENT_DEVICE);
            if (nodeList.Count == 0)
                return;
            if (nodeList.Item(0).Attributes[Common.Constants._MENU_ELEMENT_ID] == null)
                return;

            IDeviceNode iDevice = new DeviceNode();

            iDevice.ID = nodeList.Item(0).Attributes[Common.Constants._MENU_ELEMENT_ID].Value;
            // Handles direct children only: LocalizedInfo entries and one level of nested Device
            // elements; deeper nesting is not read.
            foreach (XmlNode xmlData in nodeList.Item(0).ChildNodes)
            {
                if (xmlData.Name == Common.Constants._MENU_ELEMENT_LOCALIZEDINFO)
                {
                    ILocalizedInfo iLocalizedInfo = new LocalizedInfo();
                    // A missing attribute makes the indexer return null, so reading Value throws.
                    iLocalizedInfo.DisplayName = xmlData.Attributes[Common.Constants._MENU_ELEMENT_DISPLAYNAME].Value;
                    iLocalizedInfo.MimeType = xmlData.Attributes[Common.Constants._MENU_ELEMENT_MIMETYPE].Value;
                    iLocalizedInfo.Path = xmlData.Attributes[Common.Constants._MENU_ELEMENT_PATH].Value;
                    iLocalizedInfo.LanguageCode = xmlData.Attributes[Common.Constants._MENU_ELEMENT_LANGUAGECODE].Value;
                    // Stored under the lower-cased code, and a duplicate code throws.
                    iDevice.LanguageCollection.Add(xmlData.Attributes[Common.Constants._MENU_ELEMENT_LANGUAGECODE].Value.ToLower(), iLocalizedInfo);
                }
                else if (xmlData.Name == Common.Constants._MENU_ELEMENT_DEVICE)
                {
                    IDeviceNode subDevice = new DeviceNode();
                    subDevice.ID = xmlData.Attributes[Common.Constants._MENU_ELEMENT_ID].Value;
                    foreach (XmlNode subDeviceData in xmlData.ChildNodes)
                    {
                        if (subDeviceData.Name == Common.Constants._MENU_ELEMENT_LOCALIZEDINFO)
                        {
                            ILocalizedInfo iLocalizedInfo = new LocalizedInfo();
                            iLocalizedInfo.DisplayName = subDeviceData.Attributes[Common.Constants._MENU_ELEMENT_DISPLAYNAME].Value;
                            iLocalizedInfo.MimeType = subDeviceData.Attributes[Common.Constants._MENU_ELEMENT_MIMETYPE].Value;
                            iLocalizedInfo.Path = subDeviceData.Attributes[Common.Constants._MENU_ELEMENT_PATH].Value;
                            iLocalizedInfo.LanguageCode = subDeviceData.Attributes[Common.Constants._MENU_ELEMENT_LANGUAGECODE].Value;
                            subDevice.LanguageCollection.Add(subDeviceData.Attributes[Common.Constants._MENU_ELEMENT_LANGUAGECODE].Value.ToLower(), iLocalizedInfo);

                        }
                    }
                    // Duplicate sub-device ids under one device throw.
                    iDevice.SubDeviceNodeList.Add(subDevice.ID, subDevice);

                }

            }
            if (DeviceNodeList == null)
                DeviceNodeList = new Dictionary<string, IDeviceNode>();
            DeviceNodeList.Add(iDevice.ID, iDevice);
        }
        /// <summary>
        /// Throws KeyNotFoundException if the device or the current language is absent.
        /// </summary>
        internal ILocalizedInfo GetDeviceHelpPath(string DeviceId)
        {
            return DeviceNodeList[DeviceId].LanguageCollection[currentLanguage];
        }
        /// <summary>
        /// Set by SetCurrentLanguage before each lookup; used unchanged as a dictionary key.
        /// </summary>
        string currentLanguage;
        /// <summary>
        /// Returns null for an empty sub-device id, an unknown sub-device or a missing language,
        /// but throws if deviceID was never registered.
        /// </summary>
        internal ILocalizedInfo GetSubDeviceHelpPath(string deviceID, string subDeviceID)
        {
            ILocalizedInfo localizedInfo = null;
            if (!string.IsNullOrEmpty(subDeviceID))
            {
                IDeviceNode iDevice = DeviceNodeList[deviceID];
                if (iDevice.SubDeviceNodeList.ContainsKey(subDeviceID))
                {
                    IDeviceNode subDevice = iDevice.SubDeviceNodeList[subDeviceID];
                    if (subDevice.LanguageCollection.ContainsKey(currentLanguage))
                    {
                        localizedInfo = subDevice.LanguageCollection[currentLanguage];
                    }
                }
            }
            return localizedInfo;
        }

        public void SetCurrentLanguage(string currentLCID)
        {
            currentLanguage = currentLCID;
        }
    }
}
