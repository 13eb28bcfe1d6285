/*
 * Represents one block as its parameter data, its diagram data and a list of port and parameter
 * entries. Every constructor builds its own list and fills it with copies of the given entries. It
 * also copies the FBParam and, where one is given, the FBHmiParam, so a new block shares none of
 * these objects with its source. GenerateHmiPortNames names the entries for display, and entries
 * can be found by that name or by their plain name.
 */
namespace AtvLogicDataProject.FunctionBlocks
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;

    public class FunctionBlock
    {
        /// <summary>
        /// Exposed through the get-only ParametersList, which returns this same collection, so
        /// callers can still change its contents.
        /// </summary>
        private Collection<InputOutputParameterInternal> parametersList;

        /// <summary>
        /// The HMI data starts at the parameterless values: point 0,0 and Id -1.
        /// </summary>
        public FunctionBlock(Collection<InputOutputParameterInternal> parametersList, FBParam functionBlockParameter)
        {
            this.parametersList = new Collection<InputOutputParameterInternal>();
            this.FillCollection(parametersList);

            this.FunctionBlockParameter = new FBParam(functionBlockParameter);

            this.HmiParameters = new FBHmiParam();
        }

        public FunctionBlock(Collection<InputOutputParameterInternal> parametersList, FBParam functionBlockParameter, FBHmiParam hmiParameters)
        {
            this.parametersList = new Collection<InputOutputParameterInternal>();
            this.FillCollection(parametersList);

            this.FunctionBlockParameter = new FBParam(functionBlockParameter);

            this.HmiParameters = new FBHmiParam(hmiParameters);
        }

        /// <summary>
        /// The point is stored directly, while the rest of the HMI data keeps its defaults.
        /// </summary>
        public FunctionBlock(PointF point, FBParam functionBlockParameter, Collection<InputOutputParameterInternal> parametersList)
        {
            this.HmiParameters = new FBHmiParam();
            this.HmiParameters.Point = point;

            this.FunctionBlockParameter = new FBParam(functionBlockParameter);

            this.parametersList = new Collection<InputOutputParameterInternal>();
            this.FillCollection(parametersList);
        }

        public FunctionBlock()
        {
            this.parametersList = new Collection<InputOutputParameterInternal>();
            this.FunctionBlockParameter = new FBParam();
            this.HmiParameters = new FBHmiParam();
        }

        /// <summary>
        /// A null source yields an empty block with default parameter and HMI data.
        /// </summary>
        public FunctionBlock(FunctionBlock functionBlock)
        {
            if (functionBlock != null)
            {
                this.HmiParameters = new FBHmiParam(functionBlock.HmiParameters);
                this.FunctionBlockParameter = new FBParam(functionBlock.FunctionBlockParameter);
                this.parametersList = new Collection<InputOutputParameterInternal>();
                this.FillCollection(functionBlock.parametersList);
            }
            else
            {
                this.HmiParameters = new FBHmiParam();
                this.FunctionBlockParameter = new FBParam();
                this.parametersList = new Collection<InputOutputParameterInternal>();
            }
        }

        public Collection<InputOutputParameterInternal> ParametersList
        {
            get { return this.parametersList; }
        }

        public FBParam FunctionBlockParameter { get; set; }

        public FBHmiParam HmiParameters { get; set; }

        /// <summary>
        /// Names each entry by kind and port number with invariant formatting. Input port 3 becomes
        /// i3 and output port 3 becomes o3. Every other kind, including Parameters and Invalid,
        /// takes the u prefix, so port 2 becomes u2. Entries with the same kind and number get the
        /// same name.
        /// </summary>
        public void GenerateHmiPortNames()
        {
            foreach (InputOutputParameterInternal inputParameters in this.parametersList)
            {
                switch (inputParameters.OutInputType)
                {
                    case InputOutputParameterInternal.InputOutputParameterInternalType.InputPort:
                        inputParameters.HmiName = string.Format(CultureInfo.InvariantCulture, "i{0}", inputParameters.PortNumber);
                        break;

                    case InputOutputParameterInternal.InputOutputParameterInternalType.OutputPort:
                        inputParameters.HmiName = string.Format(CultureInfo.InvariantCulture, "o{0}", inputParameters.PortNumber);
                        break;

                    default:
                        inputParameters.HmiName = string.Format(CultureInfo.InvariantCulture, "u{0}", inputParameters.PortNumber);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the first entry whose HmiName matches exactly, or null when none does.
        /// </summary>
        public InputOutputParameterInternal GetIopiFromHmiName(string iopiHmiName)
        {
            for (int index = 0; index < this.parametersList.Count; index++)
            {
                if (string.Equals(this.parametersList[index].HmiName, iopiHmiName))
                {
                    return this.parametersList[index];
                }
            }

            return null;
        }

        /// <summary>
        /// The same linear search by Name; when names repeat, the first match wins.
        /// </summary>
        public InputOutputParameterInternal GetIopiFromName(string iopiName)
        {
            for (int index = 0; index < this.parametersList.Count; index++)
            {
                if (string.Equals(this.parametersList[index].Name, iopiName))
                {
                    return this.parametersList[index];
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the given instance itself, not a copy, and ignores null.
        /// </summary>
        public void AddIOPIParameter(InputOutputParameterInternal parameter)
        {
            if (parameter != null)
            {
                this.parametersList.Add(parameter);
            }
        }

        /// <summary>
        /// Copies each entry through its copy constructor; a null collection makes the foreach
        /// throw NullReferenceException.
        /// </summary>
        private void FillCollection(Collection<InputOutputParameterInternal> collectionToCopy)
        {
            foreach (InputOutputParameterInternal parameterList in collectionToCopy)
            {
                InputOutputParameterInternal iopi = new InputOutputParameterInternal(parameterList);
                this.parametersList.Add(iopi);
            }
        }
    }
}
