using System.Globalization;

namespace AtvLogicMain.ICom
{
    /// <summary>
    /// This interface defines the communication between the kernel and the communication layer.
    /// </summary>
    public interface IKernelComFmk
    {
        /// <summary>
        /// Saves the data
        /// </summary>
        /// <returns>An string that defines the things that need to be saved in the project</returns>
        string DoSave();

        /// <summary>
        /// Loads the data
        /// </summary>
        /// <param name="loadedData">An string that defines the things that were saved in the project</param>
        void DoLoad(string loadedData);

        /// <summary>
        /// Initialization of COM function block.
        /// </summary>
        void DoInit();

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="commandId">command id</param>
        /// <returns>True if yes</returns>
        bool ExecuteCommand(string commandId);

        /// <summary>
        /// Changes the UI culture, UI Language, interno of UI you want.
        /// </summary>
        /// <param name="cultureInfo">the desired language in the form &lt;culture&gt;-&lt;country_code&gt;</param>
        void ChangeUICulture(CultureInfo cultureInfo);

        /// <summary>
        /// This is called when the driver is closed.
        /// </summary>
        void DoRelease();

        /// <summary>
        /// Gets a value indicating whether it is possible to perfom downloads.
        /// </summary>
        /// <returns>True if downloads are possible</returns>
        bool CanDownload();

        /// <summary>
        /// The com application calls this function after a succesful drivelink download
        /// </summary>
        /// <returns>True if it could do something</returns>
        bool AfterDownload();

        /// <summary>
        /// Downloads the drive.
        /// </summary>
        /// <param name="arguments">arguments</param>
        /// <returns>Returned objects</returns>
        object[] DownloadDrive(object[] arguments);

        /// <summary>
        /// Gets a value indicating whether it is possible to upload from drive.
        /// </summary>
        /// <returns>true if it is possible.</returns>
        bool CanUpload();

        /// <summary>
        /// Called after uploading
        /// </summary>
        /// <returns>True if successfull</returns>
        bool AfterUpload();

        /// <summary>
        /// Uploads from drive.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <returns>Arguments updated after the upload</returns>
        object[] UploadDrive(object[] arguments);

        /// <summary>
        /// Function Called After Export
        /// </summary>
        /// <returns>True if succesfull</returns>
        bool AfterExport();

        /// <summary>
        /// Function Called After Import
        /// </summary>
        /// <returns>True if succesfull</returns>
        bool AfterImport();

        /// <summary>
        /// Gets a value indicating whether it is possible to export.
        /// </summary>
        /// <returns>True if yes</returns>
        bool CanExport();

        /// <summary>
        /// Gets a value indicating whether it is possible to import.
        /// </summary>
        /// <returns>True if yes</returns>
        bool CanImport();

        /// <summary>
        /// return true if does in the drive exist program
        /// </summary>
        bool IfProgramExists();

        /// <summary>
        /// Return the information of the drive : it is executing the program of the function Block
        /// </summary>
        /// <returns>true if the program is running (for example: the motor is running)</returns>
        bool IsFunctionExecuted();

        /// <summary>
        /// Erase the user program in the drive.
        /// </summary>
        /// <returns>true if it s ok</returns>
        bool RemoveAll();

        /// <summary>
        /// Load the old dataproject if it s necessary
        /// </summary>
        void LoadOldDataproject();
    }
}
