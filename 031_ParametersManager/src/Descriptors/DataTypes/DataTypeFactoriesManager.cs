/*
 * Keeps a registry of data type factories keyed by each factory's Id. The constructor fills it
 * once, and callers then look a factory up by id and ask it for a new data type. Simple types are
 * wrapped in a private factory around a creation lambda. Enumerations, mixed types and registers
 * have their own factories, which can also take a base type name.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Descriptors.DataTypes
{
    /// <summary>
    /// The data type factories by name: the built-in types (UInt16, Int16, UInt32, Int32, Double,
    /// String, Boolean, PairDouble and the lists) and the Enum factory.
    /// </summary>
    public class DataTypeFactoriesManager
    {
        /// <summary>
        /// Ignores the requested data type id and runs the lambda, so every call builds a fresh
        /// instance whose Id is fixed inside the lambda.
        /// </summary>
        private sealed class BuiltInTypeFactory : IDataTypeFactory
        {
            private readonly string id;
            private readonly Func<IDataType> create;

            public BuiltInTypeFactory(string myId, Func<IDataType> myCreate)
            {
                id = myId;
                create = myCreate;
            }

            public string Id
            {
                get { return id; }
            }

            public IDataType InstantiateDataType(string dataTypeId)
            {
                return create();
            }
        }

        /// <summary>
        /// Keys are case-sensitive factory ids, and each id holds one factory.
        /// </summary>
        private readonly Dictionary<string, IDataTypeFactory> dataTypeFactories = new Dictionary<string, IDataTypeFactory>();

        public DataTypeFactoriesManager()
        {
            Add(new UInt16TypeFactory());
            Add(new BuiltInTypeFactory("Int16", () => new Int16Type()));
            Add(new UInt32TypeFactory());
            Add(new BuiltInTypeFactory("Int32", () => new Int32Type()));
            Add(new BuiltInTypeFactory("Double", () => new DoubleType()));
            Add(new BuiltInTypeFactory("String", () => new StringType()));
            Add(new BooleanTypeFactory());
            Add(new BuiltInTypeFactory("PairDouble", () => new PairDoubleType()));
            // Each list type is a BasicType that pairs its list attribute class with a new
            // instance of its element type.
            Add(new BuiltInTypeFactory("ListOfInt16", () => new BasicType("ListOfInt16", typeof(ListOfInt16Attribute), new Int16Type())));
            Add(new BuiltInTypeFactory("ListOfUInt16", () => new BasicType("ListOfUInt16", typeof(ListOfUInt16Attribute), new UInt16Type())));
            Add(new BuiltInTypeFactory("ListOfInt32", () => new BasicType("ListOfInt32", typeof(ListOfInt32Attribute), new Int32Type())));
            Add(new BuiltInTypeFactory("ListOfUInt32", () => new BasicType("ListOfUInt32", typeof(ListOfUInt32Attribute), new UInt32Type())));
            Add(new BuiltInTypeFactory("ListOfStrings", () => new BasicType("ListOfStrings", typeof(ListOfStringsAttribute), new StringType())));
            Add(new EnumTypeFactory());
            Add(new Mixed.MixedTypeFactory());
            Add(new RegisterTypeFactory());
            // Passing this gives each TypeType it creates a view of this registry; the lambda runs
            // only when a Type data type is requested.
            Add(new BuiltInTypeFactory("Type", () => new TypeType(this)));
        }

        private void Add(IDataTypeFactory factory)
        {
            // Uses indexer assignment rather than Dictionary.Add, so a repeated Id replaces the
            // earlier factory instead of throwing.
            dataTypeFactories[factory.Id] = factory;
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it are seen by the indexer and
        /// HasFactory.
        /// </summary>
        public IDictionary<string, IDataTypeFactory> DataTypeFactories
        {
            get { return dataTypeFactories; }
        }

        public IDataTypeFactory this[string factoryId]
        {
            // An unknown id throws KeyNotFoundException; check with HasFactory first when the id
            // may be missing.
            get { return dataTypeFactories[factoryId]; }
        }

        public bool HasFactory(string factoryId)
        {
            // The null test comes first because Dictionary.ContainsKey throws on a null key.
            return factoryId != null && dataTypeFactories.ContainsKey(factoryId);
        }
    }
}
