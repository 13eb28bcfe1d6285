/*
 * Dictionary keyed by element id, with overloads that take the element itself and use its Id as
 * the key.
 */
using System.Collections.Generic;

namespace ParametersManager.Valorizations
{
    /// <summary>
    /// Elements keyed by their id.
    /// </summary>
    public class ElementDictionary<T> : Dictionary<string, T> where T : IElement
    {
        public void Add(T element)
        {
            // Throws on a duplicate id, as Dictionary.Add does.
            Add(element.Id, element);
        }

        public bool ContainsKey(T element)
        {
            return ContainsKey(element.Id);
        }
    }
}
