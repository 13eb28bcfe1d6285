/*
 * Implements list-valued attributes generically. The class stores the current items in a List,
 * offers list-style reads and edits, and converts to and from text such as "{1§2§3}" or "+{4}"
 * through a pluggable ListConverter. Subclasses supply a converter that parses and formats single
 * items, while the converter base splits and joins the list text. String input flows FromString →
 * ChangeValueFromString → ConvertStringToListData → ChangeValue, which handles equality, range
 * checks, the nearest parent parameter's IsModifiedFromDefault flag and NotifyValueChanged. Direct
 * edits such as Add or Clear change the list and notify without the range check.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes.Ranges;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    // The attribute class for Lists of elements of any type.
    //
    public abstract class ListTemplateAttribute<ListItemType> : ListBaseAttribute
    {
        /// <summary>
        /// Holds the four text tokens of the list syntax: the append prefix, the opening and
        /// closing marks and the item separator.
        /// </summary>
        public class ListStringFormatDataClass
        {
            public ListStringFormatDataClass()
            {
                // Defaults come from ListOfStringsAttribute, giving "+", "{", "}" and "§".
                listAppendFormat = ListOfStringsAttribute._ListAppendFormat;
                listStartFormat = ListOfStringsAttribute._ListStartFormat;
                listEndFormat = ListOfStringsAttribute._ListEndFormat;
                listItemSeparator = ListOfStringsAttribute._ItemSeparator;
            }

            /// <summary>
            /// Copies the four token references from sourceData, which must not be null.
            /// </summary>
            public ListStringFormatDataClass(ListStringFormatDataClass sourceData)
            {
                listAppendFormat = sourceData.listAppendFormat;
                listStartFormat = sourceData.listStartFormat;
                listEndFormat = sourceData.listEndFormat;
                listItemSeparator = sourceData.listItemSeparator;
            }

            public string ListAppendFormat
            {
                get
                {
                    return listAppendFormat;
                }
                set
                {
                    listAppendFormat = value;
                }
            }

            public string ListStartFormat
            {
                get
                {
                    return listStartFormat;
                }
                set
                {
                    listStartFormat = value;
                }
            }

            public string ListEndFormat
            {
                get
                {
                    return listEndFormat;
                }
                set
                {
                    listEndFormat = value;
                }
            }

            public string ListItemSeparator
            {
                get
                {
                    return listItemSeparator;
                }
                set
                {
                    listItemSeparator = value;
                }
            }

            private string listAppendFormat;
            private string listStartFormat;
            private string listEndFormat;
            private string listItemSeparator;
        }

        public abstract class ListConverter
        {
            #region Support Classes

            /// <summary>
            /// Result of parsing one item; Item is meaningful only when IsValid is true.
            /// </summary>
            public class ConvertStringToItemResult
            {
                public ConvertStringToItemResult()
                {
                }

                public ConvertStringToItemResult(bool myIsValid, ListItemType myItem)
                {
                    isValid = myIsValid;
                    item = myItem;
                }

                public bool IsValid
                {
                    get
                    {
                        return isValid;
                    }
                    set
                    {
                        isValid = value;
                    }
                }

                public ListItemType Item
                {
                    get
                    {
                        return item;
                    }
                    set
                    {
                        item = value;
                    }
                }

                private bool isValid;
                private ListItemType item;
            }

            /// <summary>
            /// Outcome of parsing a whole list string: IsValid is false when the braces are
            /// missing, Append is true when the text began with the append prefix, and Items stays
            /// null for a validity-only parse.
            /// </summary>
            public class ListData
            {
                public bool IsValid
                {
                    get
                    {
                        return isValid;
                    }
                    set
                    {
                        isValid = value;
                    }
                }

                public IList<ListItemType> Items
                {
                    get
                    {
                        return items;
                    }
                    set
                    {
                        items = value;
                    }
                }

                public bool Append
                {
                    get
                    {
                        return append;
                    }
                    set
                    {
                        append = value;
                    }
                }

                private bool isValid;
                private IList<ListItemType> items;
                private bool append;
            }

            #endregion Support Classes
            //-------------------------------------------------------------------

            #region Constants

            protected const string _FunctionNameConvertStringToListData = "ConvertStringToListData";
            protected const string _ParameterNameValue = "value";
            protected const string _FunctionNameConvertListDataToString = "ConvertListDataToString";

            /// <summary>
            /// Filled with the offending item text and the method name when a converter reports an
            /// invalid item.
            /// </summary>
            protected const string _ErrorMsgBadItemStringFormat = "Bad item string format (\"{0}\") for ListConverter class method {1}.";

            #endregion Constants
            //-------------------------------------------------------------------

            #region Attributes

            private ListStringFormatDataClass listStringFormatData;     // The sting representation formats for the List type.

            #endregion Attributes
            //-------------------------------------------------------------------

            #region Operations

            // Converters that convert from strings to List items and back.
            //
            public abstract ConvertStringToItemResult ConvertStringToItem(string itemValue);

            public ListStringFormatDataClass ListStringFormatData
            {
                get
                {
                    return listStringFormatData;
                }
                set
                {
                    listStringFormatData = value;
                }
            }

            // Converts a item in a List to a string.
            //
            public virtual string ConvertItemToString(ListItemType item)
            {
                // Uses the default ToString, which for numeric types follows the current culture;
                // the numeric subclasses override this with the invariant culture.
                return item.ToString();
            }

            //-------------------------------------------------------------------

            // Converts string to a ListData object.
            public virtual ListData ConvertStringToListData(string value)
            {
                // Full parse that also builds the item list.
                return ConvertStringToListData(value, false);
            }

            // Converts string to a ListData object.
            public virtual ListData ConvertStringToListData(string value, bool isValidityTest)
            {
                // IsValid starts true and is cleared only when the braces are missing; item errors
                // are reported by exceptions instead.
                ListData listData = new ListData();
                listData.IsValid = true;
                if (!isValidityTest)
                {
                    listData.Items = new List<ListItemType>();
                }

                // Surrounding white space is ignored, but a null value throws
                // NullReferenceException here.
                string internalValue = value.Trim();

                int startIndex = 0;    // Start index in the string to work on.

                // Only one leading append prefix is stripped; "+{1}" sets Append and moves the
                // start past the "+".
                listData.Append = internalValue.StartsWith(listStringFormatData.ListAppendFormat);
                if (listData.Append)
                {
                    startIndex += listStringFormatData.ListAppendFormat.Length;
                }

                // string.Compare with a length checks that the start mark sits exactly at
                // startIndex; a result of 0 means it does.
                int listStartIndex = string.Compare(listStringFormatData.ListStartFormat, 0, internalValue, startIndex, listStringFormatData.ListStartFormat.Length);
                bool listEndIndex = internalValue.EndsWith(listStringFormatData.ListEndFormat);

                if (listStartIndex == 0 && listEndIndex != false)
                {
                    // At least first and last element indicators are present.

                    string listValueContent = internalValue.Substring(startIndex + 1, internalValue.Length - startIndex - listStringFormatData.ListStartFormat.Length - listStringFormatData.ListEndFormat.Length);

                    // The content between the marks was cut out above, starting at startIndex + 1,
                    // which assumes a one-character start mark. For "+{7§8}" startIndex is 1, so
                    // the content starts at 2 with length 6 - 1 - 1 - 1 = 3, giving "7§8". An
                    // empty "{}" yields no items and stays valid.
                    if (!string.IsNullOrEmpty(listValueContent))
                    {
                        string itemValueStr;		// Store the nth item string before transforming it to an item.
                        ConvertStringToItemResult convertStringToItemResult;
                        int itemSeparatorIndex = 0;
                        // The loop walks from separator to separator. For "1§2§3", items "1" and
                        // "2" end at separators 1 and 3; IndexOf then returns -1, the end is set
                        // to 5 and "3" becomes the last item.
                        int nextItemSeparatorIndex = listValueContent.IndexOf(listStringFormatData.ListItemSeparator, itemSeparatorIndex);

                        while (true)
                        {
                            if (nextItemSeparatorIndex < 0)
                            {
                                nextItemSeparatorIndex = listValueContent.Length;
                            }

                            // Empty items appear for a leading or doubled separator and are handed
                            // to ConvertStringToItem like any other.
                            itemValueStr = listValueContent.Substring(itemSeparatorIndex, nextItemSeparatorIndex - itemSeparatorIndex);

                            convertStringToItemResult = ConvertStringToItem(itemValueStr);
                            if (!convertStringToItemResult.IsValid)
                            {
                                // Reached only when a converter returns IsValid false rather than
                                // throwing.
                                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, _ErrorMsgBadItemStringFormat, itemValueStr, _FunctionNameConvertStringToListData));
                            }

                            if (!isValidityTest)
                            {
                                listData.Items.Add(convertStringToItemResult.Item);
                            }

                            // Adding 1 assumes a one-character separator. A trailing separator, as
                            // in "1§2§", ends the loop here without producing an empty last item.
                            itemSeparatorIndex = nextItemSeparatorIndex + 1;

                            if (itemSeparatorIndex >= listValueContent.Length)
                            {
                                break;
                            }

                            nextItemSeparatorIndex = listValueContent.IndexOf(listStringFormatData.ListItemSeparator, itemSeparatorIndex);
                        }
                    }
                }
                else
                {
                    // Text without the marks, such as "1§2", is reported invalid with no items.
                    listData.IsValid = false;
                }

                return listData;
            }

            // Converts a listData object to a string.
            //
            public virtual string ConvertListDataToString(ListData listData)
            {
                // Writes the start mark, the items joined by the separator and the end mark, so
                // [1,2,3] becomes "{1§2§3}" and an empty list "{}"; the Append flag is ignored.
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.Append(listStringFormatData.ListStartFormat);

                // Convert all the elements of the List to string.
                //
                int nbElements = listData.Items.Count;

                for (int nElement = 0; nElement < nbElements; nElement++)
                {
                    if (nElement > 0)
                    {
                        stringBuilder.Append(listStringFormatData.ListItemSeparator);
                    }

                    ListItemType item = listData.Items[nElement];

                    string itemStrValue = ConvertItemToString(item);

                    stringBuilder.Append(itemStrValue);
                }

                stringBuilder.Append(listStringFormatData.ListEndFormat);

                return stringBuilder.ToString();
            }

            #endregion Operations
        }

        protected ListTemplateAttribute(ListConverter myListConverter, IDataType type, string myId, bool asConstant, string initialValue)
            : base(type, myId, asConstant, initialValue)
        {
            // The converter must be set before the initial value is parsed. An initial value
            // without braces leaves an empty list, because IsValid and Append are ignored here. A
            // bad item throws, and a null value throws NullReferenceException.
            listConverter = myListConverter;
            ListTemplateAttribute<ListItemType>.ListConverter.ListData listData = MyListConverter.ConvertStringToListData(initialValue);
            // Copies the parsed items, replacing the empty list from the field initializer.
            internalValue = new List<ListItemType>(listData.Items);
        }

        protected ListConverter MyListConverter
        {
            get
            {
                lock (this)
                {
                    return listConverter;
                }
            }
            set
            {
                lock (this)
                {
                    listConverter = value;
                }
            }
        }

        private List<ListItemType> InternalValue
        {
            get
            {
                // The lock guards only reading or replacing the reference, not the list operations
                // that callers then perform on it.
                lock (this)
                {
                    return internalValue;
                }
            }
            set
            {
                lock (this)
                {
                    internalValue = value;
                }
            }
        }

        // Properties ----------------------------------------------------------
        public IList<ListItemType> Value
        {
            get
            {
                // Returns a copy, so changing the returned list does not change the attribute.
                return new List<ListItemType>(InternalValue);
            }
            set
            {
                // Goes through the list overload of ChangeValue, so the new items are compared,
                // range-checked and notified with a null sender.
                ChangeValue(null, value);
            }
        }

        public override int Count
        {
            get
            {
                return InternalValue.Count;
            }
        }

        public ListItemType GetItem(int position)
        {
            // A position outside 0..Count-1 throws ArgumentOutOfRangeException from the List
            // indexer.
            return InternalValue[position];
        }

        public override string GetItemAsString(int position)
        {
            return MyListConverter.ConvertItemToString(GetItem(position));
        }

        public bool Contains(ListItemType value)
        {
            return InternalValue.Contains(value);
        }

        public override bool ContainsAsString(string value)
        {
            bool valueFound = false;
            // For the numeric subclasses, a non-numeric string throws ArgumentException from
            // ConvertStringToItem instead of returning false.
            ListConverter.ConvertStringToItemResult convertStringToItemResult = MyListConverter.ConvertStringToItem(value);
            if (convertStringToItemResult.IsValid)
            {
                valueFound = Contains(convertStringToItemResult.Item);
            }

            return valueFound;
        }

        public int IndexOf(ListItemType value)
        {
            return IndexOf(value, 0);
        }

        public int IndexOf(ListItemType value, int startIndex)
        {
            return InternalValue.IndexOf(value, startIndex);
        }

        public override int IndexOfAsString(string value)
        {
            return IndexOfAsString(value, 0);
        }

        public override int IndexOfAsString(string value, int startIndex)
        {
            int index = -1;

            // As above, the numeric converters throw on unparsable text, so -1 comes back only for
            // a parsed value that is absent from startIndex on.
            ListConverter.ConvertStringToItemResult convertStringToItemResult = MyListConverter.ConvertStringToItem(value);
            if (convertStringToItemResult.IsValid)
            {
                index = InternalValue.IndexOf(convertStringToItemResult.Item, startIndex);
            }
            return index;
        }

        public void Add(ListItemType value)
        {
            // Add, Insert, Remove, Clear and RemoveAt edit the live list directly. They skip
            // IsInRange, leave IsModifiedFromDefault untouched and notify with this attribute as
            // sender, even when Remove finds nothing or Clear empties an empty list.
            InternalValue.Add(value);

            NotifyValueChanged(this);
        }

        public void Insert(int position, ListItemType value)
        {
            InternalValue.Insert(position, value);

            NotifyValueChanged(this);
        }

        public void Remove(ListItemType value)
        {
            InternalValue.Remove(value);

            NotifyValueChanged(this);
        }

        public void Clear()
        {
            InternalValue.Clear();

            NotifyValueChanged(this);
        }

        public override void RemoveAt(int position)
        {
            InternalValue.RemoveAt(position);

            NotifyValueChanged(this);
        }

        public void SetItem(int position, ListItemType value)
        {
            // Unlike the other edits, SetItem notifies only when ItemsAreEqual says the item
            // really differs.
            ListItemType currentItem = InternalValue[position];
            if (!ItemsAreEqual(currentItem, value))
            {
                InternalValue[position] = value;

                NotifyValueChanged(this);
            }
        }

        //---------------------------------------------------------------------

        // Support functions ---------------------------------------------------

        protected bool ChangeValue(object sender, ListConverter.ListData listData)
        {
            bool hasChanged = true;

            // An append adds the items without range checks and returns true even when Items is
            // empty; it notifies only when something was added.
            if (listData.Append)
            {
                InternalValue.AddRange(listData.Items);

                if (listData.Items.Count > 0)
                {
                    NotifyValueChanged(sender);
                }
            }
            else
            {
                hasChanged = ChangeValue(sender, listData.Items);
            }

            return hasChanged;
        }

        /// <summary>
        /// Returns false when the list was unchanged or an item was out of range.
        /// </summary>
        protected bool ChangeValue(object sender, IList<ListItemType> newValue)
        {
            bool hasChanged = true;

            // Equal lengths with pairwise equal items mean no change, so the method returns false
            // without checking ranges or notifying.
            int nbElements = InternalValue.Count;
            int nbElementsNew = newValue.Count;

            if (nbElements == nbElementsNew)
            {
                hasChanged = false;

                for (int nElement = 0; nElement < nbElements; nElement++)
                {
                    ListItemType item = InternalValue[nElement];
                    ListItemType itemNew = newValue[nElement];

                    if (!ItemsAreEqual(item, itemNew))
                    {
                        hasChanged = true;
                        break;			//>>>>>> Exit
                    }
                }
            }

            // New value is ok if all the elements are valid.
            if (hasChanged)
            {
                // One out-of-range item rejects the whole list and leaves the current value as it
                // was.
                foreach (ListItemType newItem in newValue)
                {
                    if (!IsInRange(newItem))
                    {
                        hasChanged = false;
                        break;
                    }
                }
            }

            if (hasChanged)
            {
                // The contents are replaced in place rather than by swapping the list object, so
                // references obtained from AsList or AsObject see the new items.
                InternalValue.Clear();
                InternalValue.AddRange(newValue);

                IParameter parameter = Parent as IParameter;
                // The empty-bodied loop climbs the Parent chain until it finds the nearest element
                // that is an IParameter, starting with Parent itself; if there is none, no flag is
                // set.
                for (IElement parent = Parent; (parameter == null) && (parent != null); parameter = parent as IParameter, parent = parent.Parent) ;

                if (parameter != null)
                {
                    parameter.IsModifiedFromDefault = true;
                }

                // Notification comes last, after the list and the modified flag are updated.
                NotifyValueChanged(sender);
            }

            return hasChanged;
        }

        /// <summary>
        /// Overridable per-item test used by ChangeValue(sender, IList); ListOfStringsAttribute
        /// replaces it with regular-expression matching.
        /// </summary>
        protected virtual bool IsInRange(ListItemType listItem)
        {
            if (!RangeCheckRequired || (Range == null) || !Range.CheckRangeEnabled)
            {
                return true;
            }

            return Range.IsInRange(listItem);
        }

        //---------------------------------------------------------------------

        // Attribute Interface implementation ----------------------------------

        public override string AsHexString()
        {
            // Hex form of the AsString text, produced by Utilities; FromHexString reverses it the
            // same way.
            return (Utilities._ConvertToHexString(AsString()));
        }

        public override string AsString()
        {
            ListConverter.ListData listData = new ListConverter.ListData();

            // Append stays false, so the output never carries the "+" prefix.
            listData.Items = InternalValue;

            return MyListConverter.ConvertListDataToString(listData);
        }

        public override object AsObject()
        {
            // AsObject and AsList return the live internal list, not a copy, so edits made through
            // them bypass notification.
            return InternalValue;
        }

        public override IList AsList()
        {
            return InternalValue;
        }

        protected override bool From(object sender, object value)
        {
            bool hasChanged;

            // Only an IList of the exact item type is accepted; anything else, including null,
            // throws ArgumentException naming this type and From.
            IList<ListItemType> listItems = value as IList<ListItemType>;

            if (listItems != null)
            {
                hasChanged = ChangeValue(sender, listItems);
            }
            else
            {
                throw (new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0}-{1} : bad method parameter \"{2}\" value.", GetType().FullName, "From", "value")));
            }

            return hasChanged;
        }

        protected override bool FromString(object sender, string value)
        {
            return ChangeValueFromString(sender, value);
        }

        protected bool ChangeValueFromString(object sender, string value)
        {
            bool hasChanged = false;

            IList<ListItemType> listItems;

            // Only a non-null empty string clears the list; null is not treated as empty and
            // reaches ConvertStringToListData.
            bool isEmptyString = false;
            if (value != null)
            {
                isEmptyString = string.IsNullOrEmpty(value);
            }

            if (!isEmptyString)
            {
                ListConverter.ListData listData = MyListConverter.ConvertStringToListData(value);

                // Text without braces is ignored and returns false.
                if (listData.IsValid)
                {
                    if (listData.Append)
                    {
                        // An append is merged into a copy of the current items and sent through
                        // the full ChangeValue. So "+{4§5}" on [1,2] yields [1,2,4,5] with range
                        // checks and the modified flag, unlike ChangeValue(sender, ListData).
                        listItems = new List<ListItemType>(InternalValue);

                        foreach (ListItemType newItem in listData.Items)
                        {
                            listItems.Add(newItem);
                        }
                    }
                    else
                    {
                        listItems = listData.Items;
                    }

                    hasChanged = ChangeValue(sender, listItems);
                }
            }
            else
            {
                // Clearing goes through ChangeValue, so an already empty list returns false and
                // does not notify.
                listItems = new List<ListItemType>();
                hasChanged = ChangeValue(sender, listItems);
            }

            return hasChanged;
        }

        protected override bool FromHexString(object sender, string value)
        {
            string resultString = Utilities._ConvertFromHexString(value);
            // The decoded text follows the same rules as FromString, including the append prefix.
            return (FromString(sender, resultString));
        }

        //---------------------------------------------------------------------

        // Other interface

        public virtual bool ItemsAreEqual(ListItemType item1, ListItemType item2)
        {
            // Uses Equals of the first item, and subclasses may override it; this decides change
            // detection in SetItem and ChangeValue.
            return (item1.Equals(item2));
        }

        //---------------------------------------------------------------------

        #region Attributes

        #region General

        private ListConverter listConverter;		// The converter that converts from string to List items,
        // and back.
        private List<ListItemType> internalValue = new List<ListItemType>();

        #endregion General

        #endregion Attributes
    }
}
