/*
 * Reads and writes the current program bytes through two internal services, fetching them on
 * encode and storing them on write, and skipping each call when its service is not registered
 * synchronously.
 */
using ParametersManager.Valorizations.Files;
using ParametersManager;

namespace ATVLogicProgramFilesEncoder
{
    public class ATVLogicProgramFilesEncoder : FileEncoder
    {
        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            byte[] fileData = null;

            object[] objList = null;
            if (kernel.ServicesManager.SynchronousServiceRegistered("AtvLogicGetCurrentProgramService"))
            {
                objList = kernel.ServicesManager.ExecuteInternalService("AtvLogicGetCurrentProgramService", (object[])null);
            }
            if (objList != null)
            {
                // Only the first element of the service result is used, cast to a byte array.
                fileData = (byte[])objList[0];
            }
            if (fileData == null)
            {
                // With no service or a null result, a zero-filled 700-byte buffer is returned, so
                // the result is never null.
                fileData = new byte[700];
            }
            return fileData;
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            return true;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
            object[] fileComponents = new object[] { fileData };
            if (kernel.ServicesManager.SynchronousServiceRegistered("AtvLogicSetCurrentProgramService"))
            {
                // Without the registered service, the data is dropped silently.
                kernel.ServicesManager.ExecuteInternalService("AtvLogicSetCurrentProgramService", fileComponents);
            }
        }
    }
}
