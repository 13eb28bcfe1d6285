/*
 * Wraps objects in BinaryFormatter byte arrays so they can cross COM as messages, and reads them
 * back through a binder that admits only a limited set of types. UIComMessage serializes on
 * construction or through Serialize, keeps the bytes in serializedData, and carries only those
 * bytes when the message itself is serialized through GetObjectData and the matching constructor.
 * Deserialize rebuilds the object with TypeDeserializationBinder, which throws
 * SerializationException for any type it does not recognise as part of a message. The interfaces
 * describe sending requests asynchronously with progress reports and receiving events and
 * responses through a registered callback.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace IDTMUIMessaging
{
/// <summary>
///  The base message class for DtmUIMessaging
/// </summary>
    [Serializable()]
    [Guid("8CE83685-27B7-4db4-8F56-76C3C5A33FAE")]
    [ComVisible(true)]
    public class UIComMessage : IUIComMessage
    {
        /// <summary>
        /// Holds the whole payload; after the parameterless constructor it stays null until
        /// Serialize runs, and Deserialize on a null array fails because MemoryStream rejects a
        /// null buffer.
        /// </summary>
        public byte[] serializedData;

        public UIComMessage()
        {
            serializedData = null;
        }

        public UIComMessage(ISerializable message)
        {
            // The payload is serialized at once, so the message holds bytes rather than a
            // reference to the request object.
            Serialize(message);
        }

        // Constructor called during deserialization, deserialize your data from the info parameter
        //
        public UIComMessage(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one written in GetObjectData, or GetValue throws
            // SerializationException when the message is read back.
            serializedData = (byte[]) info.GetValue("serializedData", typeof (byte[]));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("serializedData", serializedData);
        }

        public object Deserialize()
        {
            // The binder is consulted for each type named in the stream, so an unlisted type stops
            // deserialization with an exception before it is created.
            var formatter = new BinaryFormatter {Binder = new TypeDeserializationBinder()};
            var stream = new MemoryStream(serializedData);
            return formatter.Deserialize(stream);
        }

        public void Serialize(object toSerialize)
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, toSerialize);
            // ToArray returns only the bytes written, not the stream's spare buffer capacity.
            serializedData = stream.ToArray();
        }

        public byte[] GetSerialisedData()
        {
            return serializedData;
        }
    }
/// <summary>
///  Used internally by DtmUIMessage, shouldn't be needed to be created
/// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("4B031F18-F08F-4225-801D-4B071F2C8913")]
    public class UiComRequestMessage : UIComMessage
    {
        public UiComRequestMessage(ISerializable request) : base(request)
        {
        }

        public UiComRequestMessage(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    };

/// <summary>
///  Used internally by DtmUIMessage, shouldn't be needed to be created
/// </summary>
    [Serializable()]
    [ComVisible(true)]
    [ProgId("IDTMUIMessaging.UiComResponseMessage")]
    [Guid("B8C3C906-14A1-4bae-8678-7BEE7A3D1B28")]
    public class UiComResponseMessage : UIComMessage
    {
        public UiComResponseMessage(byte[] serialData)
        {
            // Stores the caller's array itself, so later changes to that array change the message.
            serializedData = serialData;
        }

        public UiComResponseMessage(ISerializable response) : base(response)
        {
        }

        public UiComResponseMessage(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

/// <summary>
///  Base class: all FDT IDTM structs are instances of this class
/// </summary>
    [Guid("67649E8E-B750-43e6-9A4F-5333C08BE50E")]
    [ComVisible(true)]
    public abstract class FdtDatatype
    {
    }

/// <summary>
///  Argument for progress reporting from FDT
/// </summary>
    [Guid("A4F8B2E8-29E5-4102-BB9B-5166041596CB")]
    [ComVisible(true)]
    public class ProgressInfo : FdtDatatype
    {
        private readonly int percentComplete;

        public ProgressInfo()
        {
        }

        /// <summary>
        /// No range is enforced here; a value outside 0-100 is kept as given.
        /// </summary>
        public ProgressInfo(int percentComplete)
        {
            this.percentComplete = percentComplete;
        }

        /// <summary>
        ///  The percentage complete, 0-100
        /// </summary>
        public int PercentComplete
        {
            get { return percentComplete; }
        }
    }

    [Guid("485E7AB6-2E97-48fb-91A6-03E027C974C7")]
    [ComVisible(true)]
    public delegate void ProgressCallback(ProgressInfo progressInfo);

    /// <summary>
    ///  Binds only the types a message is made of: the types of this assembly (the messages and what they
    ///  carry), enumerations, the grids' data tables and the lists and dictionaries of such types.
    ///  Any other type named in the data is refused.
    /// </summary>
    internal sealed class TypeDeserializationBinder : SerializationBinder
    {
        private static readonly string[] collections =
        {
            "System.Collections.Generic.List`1", "System.Collections.ObjectModel.Collection`1",
            "System.Collections.Generic.Dictionary`2", "System.Collections.Generic.KeyValuePair`2",
            "System.Collections.Generic.GenericEqualityComparer`1", "System.Collections.Generic.EnumEqualityComparer`1",
            "System.Collections.Generic.ObjectEqualityComparer`1"
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the assembly-qualified name cannot be resolved, and
            // that case is refused the same way as a disallowed type.
            Type type = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
            if (type == null || !IsMessageType(type))
            {
                throw new SerializationException(String.Format("Type {0} is not a type of the messages.", typeName));
            }
            return type;
        }

        private static bool IsMessageType(Type type)
        {
            if (type.IsArray)
            {
                // Arrays are judged by their element type, recursively, so ProgressInfo[][] passes
                // because ProgressInfo belongs to this assembly.
                return IsMessageType(type.GetElementType());
            }
            // Generic types from this assembly skip this branch and pass on the assembly rule
            // below.
            if (type.IsGenericType && type.Assembly != typeof(UIComMessage).Assembly)
            {
                // A foreign generic must come from the core library, have a listed definition and
                // have every type argument allowed; for example, Dictionary<string, DateTime>
                // fails because DateTime is neither primitive nor otherwise listed, although
                // string passes.
                return type.Assembly == typeof(object).Assembly && collections.Contains(type.GetGenericTypeDefinition().FullName)
                       && type.GetGenericArguments().All(IsMessageType);
            }
            // A data table also names the version of its format.
            return type.Assembly == typeof(UIComMessage).Assembly || type.IsEnum || type.IsPrimitive || type == typeof(string)
                   || type == typeof(object) || type == typeof(System.Data.DataTable) || type == typeof(Version);
        }
    }

    [ComVisible(true)]
    [Guid("20E9AD76-D00E-4b46-A3A6-98A8D04A2516")]
    public interface ICOMSerializable
    {
        [DispId(1)]
        object Deserialize();

        [DispId(2)]
        void Serialize(object toSerialize);
    }

    [ComVisible(true)]
    public interface IUIComMessage : ICOMSerializable, ISerializable
    {
        /// <summary>
        /// Returns the stored array itself, not a copy, and null if nothing was serialized.
        /// </summary>
        byte[] GetSerialisedData();
    }

    [ComVisible(true)]
    [Guid("2E7661F7-9C83-46d8-A75A-A609894C34DF")]
    public interface IDtmUICallbackMessaging
    {
        [DispId(1)]
        void DtmEventOccured(IUIComMessage[] eventMessages);

        [DispId(2)]
        void DtmAsynchronousResponseOccured(IUIComMessage asynchronousResponseMessage);

        [DispId(3)]
        string Id { get; }
    }

    [ComVisible(true)]
    [Guid("292A33B6-516B-4f54-A442-01D62B449D92")]
    public interface IDtmUiMessaging
    {
        /// <summary>
        /// The IAsyncResult returned here is the handle that CancelSendMessages and EndSendMessages
        /// take.
        /// </summary>
        [DispId(1)]
        IAsyncResult BeginSendMessages(UiComRequestMessage[] requests, ProgressCallback progress, bool callbackSendCompleteIsNeeded, object asyncState);

        [DispId(2)]
        void CancelSendMessages(IAsyncResult asyncResult);

        /// <summary>
        /// The responses are delivered through the out array when the send is ended.
        /// </summary>
        [DispId(3)]
        void EndSendMessages(IAsyncResult asyncResult, out IUIComMessage[] test);

        /// <summary>
        /// A callback object registered here is given events as an array of messages and
        /// asynchronous responses one at a time.
        /// </summary>
        [DispId(4)]
        void RegisterUICallbackMessaging(IDtmUICallbackMessaging callbackMessaging);

        [DispId(5)]
        void UnRegisterUICallbackMessaging(IDtmUICallbackMessaging callbackMessaging);
    }
}
