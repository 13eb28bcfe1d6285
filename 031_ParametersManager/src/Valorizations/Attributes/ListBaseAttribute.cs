/*
 * Declares the shared surface of list-valued attributes: item count, access to an item by position
 * as text, lookup by text, removal by position and an IList view. All of these are left abstract
 * for subclasses to implement. The constants class holds default start, end, separator and append
 * markers as strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using ParametersManager.Valorizations.Parameters;
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    public class ListBaseAttributeConstants
    {
        public const string _ListAppendFormatDefault = "+";
        public const string _ListEndFormatDefault = "}";
        public const string _ListItemSeparatorDefault = "§";
        public const string _ListStartFormatDefault = "{";
    }

	public abstract class ListBaseAttribute : Attribute
    {
        protected const int _ReturnCodeItemNotFound = -1;

        protected ListBaseAttribute(IDataType type, string myId, bool asConstant, String initialValue) :
            base(type, myId, asConstant, initialValue)
        {
        }

        public abstract int Count { get;}
        public abstract string GetItemAsString(int position);
        public abstract bool ContainsAsString(string value);
        public abstract int IndexOfAsString(string value);
        public abstract int IndexOfAsString(string value, int startIndex);
        public abstract IList AsList();
        public abstract void RemoveAt(int position);
	}
}
