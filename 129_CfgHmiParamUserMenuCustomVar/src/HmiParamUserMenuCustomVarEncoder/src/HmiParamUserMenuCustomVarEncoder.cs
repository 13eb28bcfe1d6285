/*
 * Encodes the user menu configuration file and decodes it back into the parameter model. On
 * encoding, EncodeContent lets the base encoder build the bytes and then patches three regions
 * from the model: the menu entry count at byte 48, one two-byte rank per menu position from byte
 * 49, and sixteen name bytes from byte 100 taken from eight RAM parameters. On writing,
 * WriteInFile first reads the same offsets back into the model, refilling the navigation group in
 * position order and rebuilding the device name. Only then does it hand the bytes to the base
 * writer. Both directions share the offset constants, so a layout change must be made on both
 * sides.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VarFilesEncoder;
using CfgHmiParamUserMenuCustomVar;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using ATV320Personalisation;

namespace HmiParamUserMenuCustomVarEncoder.src
{
    /// <summary>
    /// Encode HmiParamUserMenuCustomVar.cfg
    /// </summary>
    public class HmiParamUserMenuCustomVarEncoder : ParamBasedVarFilesEncoder<CfgHmiParamUserMenuCustomVarBytePosition, CfgHmiParamUserMenuCustomVarByteSize>
    {
		/// <summary>
		/// Model Path
		/// </summary>
        private const string MODEL_PATH = @"ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// ExtraData Model PATH
        /// </summary>
        private const string EXTRADATA_MODEL_PATH = @"ATH2xx#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel";
        /// <summary>
        /// index of User menu elements
        /// </summary>
        private const int UserMenuElementsIndex = 49;
        /// <summary>
        /// index of User menu elements count
        /// </summary>
        private const int UserMenuElementsCountIndex = 48;
		/// <summary>
		/// index of Product Application Name
		/// </summary>
        private const int PANIndex = 100;
		/// <summary>
		/// counter of Product Application Name
		/// </summary>
        private const int PANCounter = 8;
		/// <summary>
		/// HmiMenuPosition
		/// </summary>
        private const string HmiMenuPosition = "MenuPosition";
        /// <summary>
        /// Device Name attribute
        /// </summary>
        private IAttribute deviceNameAttribute;
		
		/// <summary>
		/// Override du EncodeContent pour mettre a jour les bytes du menu utilisateur suite a sa modification dans le controlede navigation
		/// </summary>
		/// <param name="fileToEncode">file to encode</param>
		/// <returns>new bytes</returns>
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            // The base encoder builds the bytes from the parameter positions and sizes.
            // UpdateBytes then overwrites the user menu and name regions, so its values replace
            // whatever the base wrote there.
            byte[] data = base.EncodeContent(fileToEncode);

            data = UpdateBytes(data);
            return data;
        }
        /// <summary>
        /// Maj des bytes du fichier avec les parametres
        /// </summary>
        /// <param name="fileData">data</param>
        /// <returns>new bytes</returns>
        private byte[] UpdateBytes(byte[] fileData)
        {
            // model is used below without a null check, so the device parameter model must be
            // available at MODEL_PATH.
            ParametersManagerBrick model = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            ParametersManagerBrick extraData = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_MODEL_PATH);
            if (extraData != null)
            {
                IModel environnementModel = extraData.GetModel("Environment");
                IConfiguration projectInfo = environnementModel.GetConfiguration("ProjectInformation");
                IAttribute deviceNameAttribute = projectInfo.GetAttribute("DeviceName");
            }

            IModel prmModel = model.GetModel("DeviceParameters");
            if (prmModel != null)
            {
                IGroup myMenuGroup = prmModel.GetGroup(PersonalisationCte.GetGroupMyMenu());
                if (myMenuGroup != null)
                {
                    IList<IParameter> myMenuParams = myMenuGroup.GetParameters();

                    if (myMenuParams != null)
                    {
                        // Each parameter gets a two-byte slot, so every HMI position must be below
                        // the parameter count or CopyTo throws. Example: 10 parameters give 20
                        // bytes, and position 9 fills bytes 18 and 19.
                        byte[] userMenuBytes = new byte[myMenuParams.Count * 2];
                        byte userMenuElementsCount = 0;
                        foreach (IParameter parameter in myMenuParams)
                        {
                            IAttribute myMenuAttribute = parameter.GetAttribute(PersonalisationCte.GetAttributeMyMenu());
                            IExtendedAttribute hmiMenuPositionAttribute = parameter.GetAttribute(HmiMenuPosition);
                            string val = (string)myMenuAttribute.AsObject();
                            // An empty MyMenu value is read as rank 0, which marks an unused slot
                            // and is not counted.
                            if (string.IsNullOrEmpty(val))
                            {
                                val = "0";
                            }
                            UInt16 myMenuVal = UInt16.Parse(val);
                            if (myMenuVal > 0)
                            {
                                userMenuElementsCount++;
                            }
                            // BitConverter uses the host byte order, so on little-endian machines
                            // rank 300 is written as 0x2C then 0x01.
                            byte[] myMenuBytes = BitConverter.GetBytes(myMenuVal);
                            UInt16 hmiMenuPositionVal = (UInt16)hmiMenuPositionAttribute.AsObject();

                            if (myMenuBytes.Length != 0)
                            {
                                // Slots are placed by HMI position, not by list order. A slot that
                                // no parameter claims stays zero.
                                myMenuBytes.CopyTo(userMenuBytes, hmiMenuPositionVal * 2);
                            }
                        }
                        // The count is a single byte incremented unchecked, so more than 255
                        // nonzero entries would wrap.
                        if (UserMenuElementsCountIndex < fileData.Length)
                        {
                            fileData[UserMenuElementsCountIndex] = userMenuElementsCount;
                        }
                        // The check is strict, so the file must extend at least one byte past the
                        // menu block. With 20 menu bytes the file needs more than 69 bytes,
                        // otherwise the block is not written at all.
                        if (fileData.Length > UserMenuElementsIndex + userMenuBytes.Length)
                        {
                            userMenuBytes.CopyTo(fileData, UserMenuElementsIndex);
                        }
                    }
                }

                IConfiguration ram = prmModel.GetConfiguration("RAM");
                if (ram != null)
                {
                    // Eight two-byte values, PAN0 to PAN7, are written into bytes 100 to 115.
                    int ptr = PANIndex;
                    byte[] panBytes = new byte[2 * PANCounter];
                    int panPtr = 0;
                    for (int i = 0; i < PANCounter; i++)
                    {
                        byte[] valueBytes = ram.GetParameter("PAN" + i.ToString()).GetAttribute("Value").AsBytes();
                        // Each value's bytes are copied in reverse, so bytes b0, b1 are stored as
                        // b1, b0. This matches the reader, which takes the first file byte of a
                        // pair as the high byte.
                        for (int j = valueBytes.Length - 1; j >= 0; j--)
                        {
                            panBytes[panPtr] = valueBytes[j];
                            panPtr++;
                        }
                    }
                    for (int k = 0; k < panBytes.Length; k++)
                    {
                        // The name is written after the menu block, so a menu block reaching past
                        // byte 99 (26 or more parameters) has its end overwritten here.
                        fileData[ptr] = panBytes[k];
                        ptr++;
                    }
                }
            }
            return fileData;
        }

        /// <summary>
        /// Transcode the file and write it
        /// </summary>
        /// <param name="fileToEncode"></param>
        /// <param name="fileData"></param>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            // Parameters are refreshed from the bytes before the base writer runs, so the model
            // reflects the content being written.
            UpdateParamteres(fileData);
            base.WriteInFile(fileToEncode, fileData);
        }
        
        /// <summary>
        /// Maj des parametres : HMI en fonction des fileData
        /// </summary>
        /// <param name="fileData"></param>
        private void UpdateParamteres(byte[] fileData)
        {
            if (fileData == null)
            {
                return;
            }
            ParametersManagerBrick model = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);
            //modele net non trouve
            if (model == null)
            {
                return;
            }
            IModel prmModel = model.GetModel("DeviceParameters");
          
            //Brick DCI non trouve
           
            if (prmModel == null)
            {
                return;
            }
            ParametersManagerBrick extraData = this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(EXTRADATA_MODEL_PATH);
            if (extraData != null)
            {
                IModel environnementModel = extraData.GetModel("Environment");
                if (environnementModel != null)
                {
                    IConfiguration projectInfo = environnementModel.GetConfiguration("ProjectInformation");
                    if (projectInfo != null)
                    {
                        // The attribute is kept in the field so that the device name can be set at
                        // the end of this method. If the extra data model is not found, the value
                        // from an earlier call remains.
                        deviceNameAttribute = projectInfo.GetAttribute("DeviceName");
                    }
                }
            }

            // lecture nb elements ihm
            UInt16 iNbElementsIHM = 0;
            if (UserMenuElementsCountIndex < fileData.Length)
            {
                iNbElementsIHM = fileData[UserMenuElementsCountIndex];
            }

            //suppression des params du service navigation IHM
            IGroup groupServiceNavigationIhmParam = prmModel.GetGroup(PersonalisationCte.GetGroupTVMenuMyMenu());
            if (groupServiceNavigationIhmParam != null)
            {
                // The navigation group is emptied first and refilled below from the decoded ranks,
                // so entries from a previous load do not remain.
                groupServiceNavigationIhmParam.Clear();
            }

            //MAj des parametres : my menu et entree  groupe de copie du service navigationIHM
            IGroup groupMyMenu = prmModel.GetGroup(PersonalisationCte.GetGroupMyMenu());
            if (groupMyMenu != null)
            {
                IList<IParameter> lstMyMenu = groupMyMenu.GetParameters();
                if (lstMyMenu != null)
                {
                    //tri des paramteres par ordre de HmiPosition
                    SortedDictionary<int, int> sortedHmi = new SortedDictionary<int, int>();

                    foreach (IParameter myMenuParam in lstMyMenu)
                    {
                        IAttribute myMenuAttribute = myMenuParam.GetAttribute(PersonalisationCte.GetAttributeMyMenu());
                        IAttribute hmiMenuPositionAttribute = myMenuParam.GetAttribute(HmiMenuPosition);
                        //maj de la vlue mymenu du parametre
                        if ((myMenuAttribute != null) && (null != hmiMenuPositionAttribute))
                        {
                            UInt16 iHmiPos = (UInt16)hmiMenuPositionAttribute.AsObject();
                            //init
                            if (iHmiPos < iNbElementsIHM)
                            {
                                byte[] hmiBytes = new byte[2];
                                int iPos = UserMenuElementsIndex + iHmiPos * 2;
                                for (int i = 0; i < 2; i++)
                                {
                                    hmiBytes[i] = fileData[iPos];
                                    iPos++;
                                }
                                // This reads the two bytes at 49 + 2 × position in host order, the
                                // inverse of UpdateBytes. For example, position 3 reads bytes 55
                                // and 56.
                                UInt16 iRank = BitConverter.ToUInt16(hmiBytes, 0);
                                myMenuAttribute.ChangeFrom(this, iRank.ToString());
                                sortedHmi.Add(iHmiPos, iRank);
                            }
                            else
                            {
                                myMenuAttribute.ChangeFrom(this, "");
                            }
                        }
                    }

                    //ajout des parametres a l'onglet service navigation IHM
                    foreach (KeyValuePair<int, int> mypair in sortedHmi)
                    {
                        // A rank with no match yields an empty code, which is still passed on to
                        // ParameterTool.
                        string code = GetCodeFromRank(mypair.Value);
                        if (groupServiceNavigationIhmParam != null)
                        {
                            groupServiceNavigationIhmParam.AddParameter(ParameterTool.GetParameter(PersonalisationCte.GetConfigurationRAM(), code,this.kernel),code);
                        }
                    }
                }
            }


            //chargement des ParamterManager - Ethernet
            IConfiguration pConfig = prmModel.GetConfiguration("EthernetIPParameters");
            if (pConfig != null)
            {
                StringBuilder strDevice = new StringBuilder();
                // Up to eight two-byte pairs are decoded from byte 100, each into a PANi_Temp
                // parameter, while their characters are collected into the device name.
                int iStart = PANIndex;
                bool bFinish = false;
                for (int i = 0; i < PANCounter; i++)
                {
                    // A missing PANi_Temp parameter does not advance iStart, so the next parameter
                    // reads from the same offset.
                    IParameter pInputParameter = pConfig.GetParameter("PAN" + i.ToString() + "_Temp");
                    if (pInputParameter != null)
                    {
                        //lecture du parametre de production
                        byte[] pByteValue = new byte[2];
                        // Once a terminator has been seen, each remaining pair is skipped and its
                        // parameter is set to 0.
                        if (bFinish)
                        {
                            //si chaine terminee on lit pas le fichier
                            iStart += 2;
                        }
                        else
                        {
                            // The first file byte goes into pByteValue[1] and the second into
                            // pByteValue[0]. On little-endian hosts, bytes 0x12, 0x34 give the
                            // value 0x1234.
                            for (int j = 1; j >= 0; j--)
                            {
                                if ((iStart >= fileData.Length) || (0 == fileData[iStart]))
                                {
                                    //fin de chaine
                                    iStart += j + 1;
                                    bFinish = true;
                                    break;
                                }
                                pByteValue[j] = fileData[iStart];
                                iStart++;
                            }
                        }
                        UInt16 val = BitConverter.ToUInt16(pByteValue, 0);
                        // The bytes are decoded in low-byte order, so the characters are appended
                        // in reverse to bring back file order; NUL characters of a name cut
                        // short are skipped.
                        string strAscii = Encoding.ASCII.GetString(pByteValue); //asicii LSB
                        for (int k = strAscii.Length - 1; k > -1; k--)
                        {
                            if (strAscii[k] != '\0')
                            {
                                strDevice.Append(strAscii[k]);
                            }
                        }

                        // The value is assigned even for pairs cut short or skipped, with their
                        // missing bytes left as zero.
                        pInputParameter.GetAttribute("Value").ChangeFrom(this, val);
                    }
                }
                //maj du device name
		        if (deviceNameAttribute != null)
				{
                    // The device name is updated only when the Ethernet configuration exists. It
                    // holds the characters before the first zero byte, at most 16 of them.
                    deviceNameAttribute.ChangeFromString(this,strDevice.ToString());
				}
            }
        }

        /// <summary>
        /// return le code du parametre a partir de sa valrank
        /// </summary>
        /// <param name="iValRank"></param>
        /// <returns></returns>
        private string GetCodeFromRank(int iValRank)
        {
            string strRes = string.Empty;


            // The HMI configuration's parameters are searched in order for the first whose ValRank
            // equals the rank, and that parameter's ParamId is returned. The result is an empty
            // string when nothing matches or the configuration is missing.
            IConfiguration pConfig = ParameterTool.GetConfiguration(PersonalisationCte.GetConfigurationHMI(), this.kernel);
            if (pConfig != null)
            {
                IAttribute attr = null;
                IList<IParameter> lstParameters = pConfig.GetParameters();
                for (int i = 0; i < lstParameters.Count; i++)
                {
                    attr = lstParameters[i].GetAttribute(PersonalisationCte.GetAttributeValRank());
                    if (attr != null)
                    {
                        // int.Parse throws if a ValRank is not numeric, which aborts the whole
                        // parameter update.
                        if (int.Parse(attr.AsString()) == iValRank)
                        {
                            strRes = lstParameters[i].GetAttribute(PersonalisationCte.GetAttributeParamId()).AsString();
                            break;
                        }
                    }
                }
            }
            return strRes;
        }
    }
}
