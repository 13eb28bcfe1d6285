/*
 * Extends the parameter-based var-file encoding with a packed bit field of protection flags for
 * the HMI_PROTECTED_PARAMETERS configuration. On encode, the base bytes are produced first, then
 * one bit per parameter, placed by its rank attribute and set from its hidden attribute, is copied
 * in at byte offset 11. On write, after the base write, those bits are read back from the same
 * offset and pushed into each parameter's hidden attribute. Both passes walk the same brick, model
 * and configuration path, so they map the same rank to the same bit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using VarFilesEncoder;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Architecture;
using ATV320Personalisation;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Files;
using ParametersManager.Valorizations.Configurations;
using CfgParametersProtectionVar;

namespace ParametersProtectionVarFilesEncoder.src
{
    public class ParametersProtectionVarEncoder : ParamBasedVarFilesEncoder<CfgParametersProtectionVarBytePosition, CfgParametersProtectionVarByteSize>
    {
        private const string MODEL_PATH = "ATH2xx#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// Byte offset of the flag bits; the enum fields above end at offset 10, so the flags
        /// follow them.
        /// </summary>
        private const UInt16 PrmProtectFlagsIndex = 11;

        public override Byte[] EncodeContent(IFileContent fileToEncode)
        {
            Byte[] dataToReturn = base.EncodeContent(fileToEncode);

            // Overwrites the flag bytes in the base output, so the base encoding must already be
            // complete.
            dataToReturn = UpdateBytes(dataToReturn);

            return dataToReturn;
        }

        private Byte[] UpdateBytes(Byte[] fileData)
        {
            IList<IParameter> parametersToEncode = this.kernel.ElementsProvider
                .GetElement<ParametersManagerBrick>(MODEL_PATH).GetModel("DeviceParameters")
                .GetConfiguration("HMI_PROTECTED_PARAMETERS").GetParameters();

            if (parametersToEncode != null)
            {
                // One bit per parameter in the configuration, all cleared; a parameter without
                // both attributes keeps its bit cleared.
                BitArray generalProtections = new BitArray(parametersToEncode.Count, false);
                Int32 index = 0;

                foreach (IParameter param in parametersToEncode)
                {
                    IAttribute hiddenAttribute = param.GetAttribute(PersonalisationCte.GetAttributeHidden());
                    IAttribute valRankAttribute = param.GetAttribute(PersonalisationCte.GetAttributeValRank());

                    if (hiddenAttribute != null && valRankAttribute != null)
                    {
                        // Rank is read as a string and parsed; a non-string value or non-numeric
                        // text throws here.
                        index = UInt16.Parse((String)valRankAttribute.AsObject());
                        // Ranks at or past the parameter count are ignored, not grown into the
                        // array.
                        if (index < generalProtections.Length)
                        {
                            generalProtections[index] = hiddenAttribute.AsBoolean();
                        }
                    }
                }

                // fileData must be at least 11 plus the flag byte count long or CopyTo throws; for
                // example 10 parameters need bytes 11 and 12.
                BitArrayToByteArray(generalProtections).CopyTo(fileData, PrmProtectFlagsIndex);
            }

            return fileData;
        }

        private Byte[] BitArrayToByteArray(BitArray bits)
        {
            // Rounds up to whole bytes: 10 bits gives 1, then 2.
            Int32 bytesCount = bits.Count / 8;
            if (bits.Count % 8 != 0) ++bytesCount;

            Byte[] bytes = new Byte[bytesCount];
            // Bit i lands in byte i/8 at bit i%8, least significant first, so rank 9 is bit 1 of
            // the second byte.
            bits.CopyTo(bytes, 0);

            return bytes;
        }

        public override void WriteInFile(IFileContent fileToEncode, Byte[] fileData)
        {
            base.WriteInFile(fileToEncode, fileData);
            // Runs after the base write, reading the flags back from the same buffer.
            UpdateParamteres(fileData);
        }

        private void UpdateParamteres(Byte[] fileData)
        {
            ParametersManagerBrick paramManagerBrick = 
                this.kernel.ElementsProvider.GetElement<ParametersManagerBrick>(MODEL_PATH);

            // Unlike encoding, each lookup step here is checked and a missing one silently skips
            // the update.
            if (paramManagerBrick == null)
            {
                return; 
            }

            IModel paramManagerModel = paramManagerBrick.GetModel("DeviceParameters");

            if (paramManagerModel == null)
            {
                return;
            }

            IConfiguration paramsConfiguration = paramManagerModel.GetConfiguration("HMI_PROTECTED_PARAMETERS");

            if (paramsConfiguration == null)
            {
                return;
            }

            IList<IParameter> personalisableParameters = paramsConfiguration.GetParameters();

            if (personalisableParameters == null)
            {
                return;
            }

            Int32 bytesCount = personalisableParameters.Count / 8;
            if (personalisableParameters.Count % 8 != 0) ++bytesCount;

            // Built from whole bytes, so Length is a multiple of 8 and can exceed the parameter
            // count.
            BitArray generalProtections = new BitArray(CopyBytesFrom(fileData, PrmProtectFlagsIndex, bytesCount));
            Int32 index = 0;

            foreach (IParameter param in personalisableParameters)
            {
                IAttribute hiddenAttribute = param.GetAttribute(PersonalisationCte.GetAttributeHidden());
                IAttribute valRankAttribute = param.GetAttribute(PersonalisationCte.GetAttributeValRank());

                if (hiddenAttribute != null && valRankAttribute != null)
                {
                    index = UInt16.Parse((String)valRankAttribute.AsObject());
                    if (index < generalProtections.Length)
                    {
                        // Passes this encoder as the source of the change.
                        hiddenAttribute.ChangeFrom(this, generalProtections[index]);
                    }
                }
            }
        }
    }
}
