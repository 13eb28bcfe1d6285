/* UNCLASSIFIED */

using ParametersManager.Descriptors.DataTypes;
using System;
using System.Xml;
using ParametersManager.Descriptors.DataTypes.Mixed;

namespace ParametersManager.Descriptors.Loaders
{
    /// <summary>
    /// Loads the DataTypes section. Each child element becomes an IDataType made by the factory
    /// matching its typeName, is initialized from the element, and is added to the model.
    /// </summary>
    internal sealed class DataTypesLoader : Loader
    {
        public const string _LOADER_NAME = "DataTypes";

        private const string _XML_DATA_TYPES_NODE_NAME = "DataTypes";

        private const string _XML_TYPE_NAME_ATTRIBUTE_NAME = "typeName";
        private const string _XML_BASE_TYPE_ATTRIBUTE_NAME = "baseType";
        private const string _XML_ID_ATTRIBUTE_NAME = "id";

        public DataTypesLoader(ILoadingContext myLoadingContext)
            : base(_LOADER_NAME, myLoadingContext)
        {
            lock (lockObject)
            {
                LoaderXmlNodeName = _XML_DATA_TYPES_NODE_NAME;
            }
        }

        public void LoadDataTypes(XmlReader xmlReader)
        {
            lock (lockObject)
            {
                // A null reader, or one CanLoad rejects, is left where it is and nothing is added.
                if (xmlReader != null && CanLoad(xmlReader))
                {
                    XmlReader subReader = xmlReader.ReadSubtree();
                    if (subReader.Read())
                    {
                        // The whole section is loaded into an XmlDocument, and each data type's
                        // Initialize is handed its full XmlElement rather than the forward-only
                        // reader.
                        XmlDocument doc = new XmlDocument();
                        doc.Load(subReader);
                        foreach (var node in doc.DocumentElement.ChildNodes)
                        {
                            // Comments, whitespace and other non-element children fail the cast
                            // and are skipped.
                            XmlElement element = node as XmlElement;
                            if (element != null)
                            {
                                string dataTypeTypeNameString = element.GetAttribute(_XML_TYPE_NAME_ATTRIBUTE_NAME);
                                string dataTypeBaseTypeNameString = element.GetAttribute(_XML_BASE_TYPE_ATTRIBUTE_NAME);
                                string dataTypeIdString = element.GetAttribute(_XML_ID_ATTRIBUTE_NAME);
                                // typeName both selects the case and keys the factory in
                                // DataTypeFactories. Each factory is cast to its concrete type,
                                // and that cast throws InvalidCastException if the registered
                                // factory is of another type.
                                switch (dataTypeTypeNameString)
                                {
                                    // List entries are accepted but produce no data type.
                                    case "List":
                                        break;
                                    case "Enum":
                                        IDataType enumDataType;
                                        enumDataType = ((EnumTypeFactory)Context.DataTypeFactoriesManager.DataTypeFactories["Enum"]).InstantiateDataType(dataTypeIdString, dataTypeBaseTypeNameString);
                                        enumDataType.Initialize(element);
                                        Context.ModelDescriptor.AddDataType(enumDataType);
                                        break;
                                    case "Register":
                                        IDataType registerDataType;
                                        registerDataType = ((RegisterTypeFactory)Context.DataTypeFactoriesManager.DataTypeFactories["Register"]).InstantiateDataType(dataTypeIdString, dataTypeBaseTypeNameString);
                                        registerDataType.Initialize(element);
                                        Context.ModelDescriptor.AddDataType(registerDataType);
                                        break;
                                    case "Mixed":
                                        IDataType mixedDataType;
                                        mixedDataType = ((MixedTypeFactory)Context.DataTypeFactoriesManager.DataTypeFactories["Mixed"]).InstantiateDataType(dataTypeIdString, dataTypeBaseTypeNameString);
                                        mixedDataType.Initialize(element);
                                        Context.ModelDescriptor.AddDataType(mixedDataType);
                                        break;
                                    // Any other typeName, including a missing one, throws and ends
                                    // the whole load at this element. Data types already added
                                    // stay in the model.
                                    default:
                                        throw new Exception("CD.PM.LoadDataTypes : unknown data type => " + dataTypeTypeNameString);
                                }
                            }
                        }
                    }
                    subReader.Close();
                    // Closing the subtree leaves the outer reader on the DataTypes end tag, or on
                    // the element itself when it is empty. This Read moves past it, so the caller
                    // continues from the next node.
                    xmlReader.Read();
                }
            }
        }
    }
}
