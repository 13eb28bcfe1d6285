/*
 * Converts device parameter files to and from UMAS bytes through the PS2 parameter manager's
 * interpreter. The four dot-separated byte fields of the file name select the device.
 * EncodeContent exports through the interpreter, and CanWriteData imports through it. Both look up
 * the brick again on each call.
 */
using System;
using ParametersManager.Valorizations.Files;
using ParametersManager.Architecture;
using Ps2ParametersManager;

namespace Params16bitsEncoders
{
    public class Params16bitsEncoders : FileEncoder
    {
        private string PARAMETER_MANAGER_BRICK_PATH = "{0}#DEV#Drive#DeviceModule.CD.ParameterModel";

        // Parameter manager
        private Ps2ParametersManagerBrick PS2PmBrick;
        /// <summary>
        /// Holds the last brick found; a failed lookup leaves the earlier value in place.
        /// </summary>
        ParametersManagerBrick pmBrick;

        /// <summary>
        /// Get the parameter manager brick
        /// </summary>
        private Ps2ParametersManagerBrick GetParameterManager()
        {
            // Lookup exceptions are swallowed, so pmBrick stays null on a first failure.
            try
            {
                pmBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(string.Format
                                                       (PARAMETER_MANAGER_BRICK_PATH, kernel.DomainId));
            }
            catch
            {
            }
            // If the brick is not a PS2 one, the earlier PS2PmBrick is returned. If that is null,
            // callers throw NullReferenceException at ActiveGP.
            if (pmBrick is Ps2ParametersManagerBrick)
            {
                PS2PmBrick = pmBrick as Ps2ParametersManagerBrick;
            }
            return PS2PmBrick;
        }

        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            string fileName = fileToEncode.GetName();
            byte drive = byte.Parse(fileName.Split('.')[0]);
            byte deviceType = byte.Parse(fileName.Split('.')[1]);
            byte fatherDeviceId = byte.Parse(fileName.Split('.')[2]);
            byte deviceId = byte.Parse(fileName.Split('.')[3]);

            bool success = false;
            byte[] umasContent = null;
            bool enText = GetParameterManager().ActiveGP.ps2Interpreter.ExportUMAS(drive, deviceType, fatherDeviceId,
                                    deviceId, out umasContent, out success);
            // A false return yields null, whatever ExportUMAS wrote.
            if (!enText)
            {
                umasContent = null;
            }
            return umasContent;
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            string fileName = fileToWriteOn.GetName();
            byte drive = byte.Parse(fileName.Split('.')[0]);
            byte deviceType = byte.Parse(fileName.Split('.')[1]);
            byte fatherDeviceId = byte.Parse(fileName.Split('.')[2]);
            byte deviceId = byte.Parse(fileName.Split('.')[3]);

            // prepare the fileseted as true
            bool fileSetted = true;
            // The interpreter's return value is the answer, and it overwrites fileSetted.
            return GetParameterManager().ActiveGP.ps2Interpreter.ImportUMAS(drive, deviceType, fatherDeviceId,
                                    deviceId, fileData, out fileSetted);
        }

        /// <summary>
        /// The data given to CanWriteData is passed to ImportUMAS there.
        /// </summary>
        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
        }
    }
}
