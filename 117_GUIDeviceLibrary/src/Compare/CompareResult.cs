using System.Windows.Forms;
using ParametersManager.Architecture;
using ArchitectureLayer.Architecture;
using System.Collections.Generic;
using System.Xml;
using GUILibraryInterfaces.DialogBox;
using GUILibrary.Controls.Syncfusion;

namespace GUIDeviceLibrary.Compare
{
    
    /// Management of the dialog 
    /// 
    /// CompareResult
    /// 
    public partial class CompareResult: PSDialogBoxGeneric
    {
    #region Constructor

        public CompareResult()
        {
            InitializeComponent();
        }

    #endregion

    #region Public Methods

        /// <summary>
        /// Sets kernel to the object
        /// </summary>
        /// <param name="kernel">The kernel</param>
        public override void SetKernel(IKernel kernel)
        {
            base.SetKernel(kernel);
            grid.SetKernel(kernel);
        }

        /// <summary>
        /// Sets the userdatas into the dialog
        /// </summary>
        /// <param name="userData">User data to set</param>
        public override void SetUserData(params object[] userData)
        {
            // Only the first user data item selects the texts. Any other value leaves the designer
            // texts in place. userData[0] must not be null, or ToString throws.
            if ((userData != null) && (userData.Length != 0))
            {
                // The store case keeps a second label that asks the user to confirm.
                if (userData[0].ToString().Equals("DOWNLOAD_COMPARE"))
                {
                    this.lblInfo.Text = Properties.Resources.Message_StoreCompare;
                    this.label1.Text = Properties.Resources.Message_TryStore;
                }
                else if (userData[0].ToString().Equals("UPLOAD_COMPARE"))
                {
                    this.lblInfo.Text = Properties.Resources.Message_UploadCompare;
                    // After an upload there is nothing to confirm, so the second label is cleared.
                    this.label1.Text = string.Empty;
                }
            }
            // The base class receives all the user data, whichever branch ran.
            base.SetUserData(userData);
        }

        /// <summary>
        /// Configures the window with the data contained in the buffer
        /// </summary>
        /// <param name="buffer">The buffer must contain the module containing the data, ParametersManager ID and the model ID</param>
        public override void SetConfiguration(string buffer)
        {
            // All three values must be found, or the dialog is left unconfigured.
            string paramManageId = null;
            string modelId = null;
            string model = null;

            XmlDocument doc = new XmlDocument();
            if (!string.IsNullOrEmpty(buffer) && !doc.Equals(System.String.Empty))
            {
                // Setting InnerXml parses the buffer, so malformed XML throws XmlException here.
                doc.InnerXml = buffer;

                //get param manage id
                XmlNodeList paramManageList = doc.GetElementsByTagName("ParameterManagerPortId");
                if (paramManageList.Count > 0)
                {
                    // Only the first matching element is read. Later duplicates are ignored.
                    XmlAttribute atb = paramManageList[0].Attributes["value"];
                    if (atb != null)
                    {
                        paramManageId = atb.Value;
                    }
                }

                //get model id
                XmlNodeList modelList = doc.GetElementsByTagName("Model");
                if (modelList.Count > 0)
                {
                    XmlAttribute atb = modelList[0].Attributes["id"];
                    if (atb != null)
                    {
                        modelId = atb.Value;
                    }
                    // The whole Model element is kept as XML so it can be loaded into the port if
                    // the port does not hold it yet.
                    model = modelList[0].OuterXml;
                }
            }
            if ((paramManageId != null) && (modelId != null) && (model != null))
            {
                IParametersManagerPort port=null;
                // The first brick whose port id matches is used. If none matches, nothing is
                // configured.
                var paramManagerBricks=kernel.ElementsProvider.GetElements<ParametersManagerBrick>();
                foreach (ParametersManagerBrick pm in paramManagerBricks)
                {
                    if (pm.parameterManagerPort.PMId == paramManageId)
                    {
                        port = pm.parameterManagerPort;
                        break;
                    }
                }

                if (port != null)
                {
                    // A model already loaded under the same id is reused, and the copy in the
                    // buffer is ignored.
                    if(port.GetModel(modelId) == null)
                    {
                        port.LoadModelFromResource(model, null);
                    }
                    SetConfigurationPM(port, modelId);
                }
            }
        }

        /// <summary>
        /// Sets model to grid control.
        /// </summary>
        private void SetConfigurationPM(IParametersManagerPort paramManagerPort, string modelId)
        {
            this.grid.SetConfigurationPM(paramManagerPort, modelId);
        }

        /// <summary>
        /// Sets the data
        /// </summary>
        /// <param name="port">PM Port</param>
        /// <param name="modelId">The model to open</param>
        public void SetDataSourcePM(IParametersManagerPort port, string modelId)
        {
            grid.SetDataSourcePM(port, modelId);
        }

        /// <summary>
        /// Applies the settings of the grid setting collection given in parameter
        /// </summary>
        /// <param name="dataSetId">The name of the grid setting collection as specified in the configuration brick</param>
        public void SelectDisplayedData(string dataSetId)
        {
            grid.SelectDisplayedData(dataSetId);
        }

        /// <summary>
        /// Sets the filter to the grid
        /// </summary>
        public void SetFilterData(Dictionary<string, string> filters)
        {
            this.grid.SetColumnFilters(filters); // set filters
            this.grid.ResizeAllColumns(); // Columns resize
        }
    #endregion

    #region Protected Methods
        #region Event
        /// <summary>
        /// Treats the OK button click event
        /// - Validates the requested action
        /// - Closes the dialog
        /// </summary>
        /// <param name="sender">The button object</param>
        /// <param name="e">Not used</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The result is written before closing, so the caller finds "OK" once the dialog is
            // gone. Result must be an object array with at least one slot.
            this.ValidateDialog();
            this.CloseDialogBox();      // Close the dialog window
        }

        /// <summary>
        /// Validates the selected action
        /// </summary>
        protected void ValidateDialog()
        {
            Result[0] = new object[] { "OK" };
        }
        #endregion
    #endregion
    }
}
