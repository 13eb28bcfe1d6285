using System;
using System.Collections.Generic;
using System.Globalization;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// The attribute class for circular queues of elements of any type, written as text like the lists: "{a§b}"
    /// replaces the queue's items, "+{a§b}" adds them after the ones it holds. The converter given by the subclass
    /// turns one item into text and back.
    /// </summary>
    public abstract class CircularQueueTemplateAttribute<QueueItemType> : CircularQueueBaseAttribute
    {
        /// <summary>
        /// The four markers that frame a queue string.
        /// </summary>
        public class CircularQueueStringFormatDataClass
        {
            public string CircularQueueAppendFormat { get; set; }

            public string CircularQueueStartFormat { get; set; }

            public string CircularQueueEndFormat { get; set; }

            public string CircularQueueItemSeparator { get; set; }
        }

        /// <summary>
        /// Turns queue strings such as "+{a§b}" into CircularQueueData and back. Subclasses supply the per-item
        /// conversion.
        /// </summary>
        public abstract class CircularQueueConverter
        {
            /// <summary>
            /// Result of one item conversion; Item is meaningful only when IsValid is true.
            /// </summary>
            public class ConvertStringToItemResult
            {
                public bool IsValid { get; set; }

                public QueueItemType Item { get; set; }
            }

            /// <summary>
            /// IsValid means the markers were found. Items stays null for validity-only parses. Append is set by a
            /// leading append marker.
            /// </summary>
            public class CircularQueueData
            {
                public bool IsValid { get; set; }

                public IList<QueueItemType> Items { get; set; }

                public bool Append { get; set; }
            }

            public CircularQueueStringFormatDataClass CircularQueueStringFormatData { get; set; }

            public abstract ConvertStringToItemResult ConvertStringToItem(string itemValue);

            public abstract string ConvertItemToString(QueueItemType item);

            /// <summary>
            /// Converts a string to a CircularQueueData object; an item that does not convert throws.
            /// </summary>
            public CircularQueueData ConvertStringToCircularQueueData(string value, bool isValidityTest)
            {
                CircularQueueStringFormatDataClass format = CircularQueueStringFormatData;
                CircularQueueData queueData = new CircularQueueData();
                if (!isValidityTest)
                {
                    queueData.Items = new List<QueueItemType>();
                }
                string internalValue = value.Trim();
                queueData.Append = internalValue.StartsWith(format.CircularQueueAppendFormat, StringComparison.Ordinal);
                int startIndex = queueData.Append ? format.CircularQueueAppendFormat.Length : 0;
                queueData.IsValid = string.CompareOrdinal(format.CircularQueueStartFormat, 0, internalValue, startIndex, format.CircularQueueStartFormat.Length) == 0
                    && internalValue.EndsWith(format.CircularQueueEndFormat, StringComparison.Ordinal)
                    && internalValue.Length >= startIndex + format.CircularQueueStartFormat.Length + format.CircularQueueEndFormat.Length;
                if (queueData.IsValid)
                {
                    startIndex += format.CircularQueueStartFormat.Length;
                    string content = internalValue.Substring(startIndex, internalValue.Length - startIndex - format.CircularQueueEndFormat.Length);
                    string[] itemValues = content.Length == 0 ? new string[0] : content.Split(new string[] { format.CircularQueueItemSeparator }, StringSplitOptions.None);
                    // A trailing separator, as in "{a§}", adds no empty last item.
                    int count = itemValues.Length > 0 && itemValues[itemValues.Length - 1].Length == 0 ? itemValues.Length - 1 : itemValues.Length;
                    for (int index = 0; index < count; index++)
                    {
                        string itemValue = itemValues[index];
                        ConvertStringToItemResult result = ConvertStringToItem(itemValue);
                        if (!result.IsValid)
                        {
                            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Bad item string format (\"{0}\") for CircularQueueConverter class method {1}.", itemValue, "ConvertStringToCircularQueueData"));
                        }
                        if (!isValidityTest)
                        {
                            queueData.Items.Add(result.Item);
                        }
                    }
                }
                return queueData;
            }

            /// <summary>
            /// Converts the items to a string, oldest first.
            /// </summary>
            public string ConvertItemsToString(IEnumerable<QueueItemType> items)
            {
                List<string> itemValues = new List<string>();
                foreach (QueueItemType item in items)
                {
                    itemValues.Add(ConvertItemToString(item));
                }
                return CircularQueueStringFormatData.CircularQueueStartFormat + string.Join(CircularQueueStringFormatData.CircularQueueItemSeparator, itemValues.ToArray())
                    + CircularQueueStringFormatData.CircularQueueEndFormat;
            }
        }

        private readonly Queue<QueueItemType> internalValue = new Queue<QueueItemType>();

        /// <summary>
        /// The subclass sets the initial value once its converter is set.
        /// </summary>
        protected CircularQueueTemplateAttribute(CircularQueueConverter myCircularQueueConverter, IDataType type, string myId, bool asConstant, string initialValue)
            : base(type, myId, asConstant, initialValue)
        {
            MyCircularQueueConverter = myCircularQueueConverter;
        }

        protected CircularQueueConverter MyCircularQueueConverter { get; set; }

        /// <summary>
        /// An empty string clears the queue; a string without the markers is ignored and returns false.
        /// </summary>
        protected bool ChangeValueFromString(object sender, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                Clear(sender);
                return true;
            }
            CircularQueueConverter.CircularQueueData queueData = MyCircularQueueConverter.ConvertStringToCircularQueueData(value, false);
            if (!queueData.IsValid)
            {
                return false;
            }
            lock (internalValue)
            {
                if (!queueData.Append)
                {
                    internalValue.Clear();
                }
                foreach (QueueItemType item in queueData.Items)
                {
                    internalValue.Enqueue(item);
                }
            }
            NotifyValueChanged(sender);
            return true;
        }

        public override void Clear(object sender)
        {
            lock (internalValue)
            {
                internalValue.Clear();
            }
            NotifyValueChanged(sender);
        }

        public override string AsString()
        {
            lock (internalValue)
            {
                return MyCircularQueueConverter.ConvertItemsToString(internalValue);
            }
        }

        public override string AsHexString()
        {
            return Utilities._ConvertToHexString(AsString());
        }

        protected override bool From(object sender, object value)
        {
            return FromString(sender, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        }

        protected override bool FromHexString(object sender, string value)
        {
            return FromString(sender, Utilities._ConvertFromHexString(value));
        }
    }
}
