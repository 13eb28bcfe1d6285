using System;
using System.Collections.Generic;
using System.Linq;

namespace ArchitectureLayer.Architecture.ElementsProvider
{
    /// <summary>
    /// Yhis class provides a set of element.
    /// They are registered and can be accessed by Id, family or type.
    /// When registering an element, every base type or interface are supposed to be implemented by the registered eleement,
    /// therefore it is possible to obtain the registered element by asking a list of the interface type or base type in the getters
    /// </summary>
    public class ElementsProvider
    {
        /// <summary>
        /// Dictionary containing the element list for each element type
        /// </summary>
        private readonly Dictionary<Type, List<IAccessible>> elementsByType;

        /// <summary>
        /// Dictionary containing each element by its id
        /// </summary>
        private readonly Dictionary<string, IAccessible> elementsById;

        /// <summary>
        /// Dictionary containing a element list for each element family.
        /// An element can belong to several families
        /// </summary>
        private readonly Dictionary<string, List<IAccessible>> elementsByFamily;

        /// <summary>
        /// Constructor
        /// </summary>
        public ElementsProvider()
        {
            // All three indexes hold the same element instances. They must be kept in step by
            // Register and Unregister.
            this.elementsById = new Dictionary<string, IAccessible>();
            this.elementsByFamily = new Dictionary<string, List<IAccessible>>();
            this.elementsByType = new Dictionary<Type, List<IAccessible>>();
        }

        /// <summary>
        /// Register an element and provides it by its element ID
        /// </summary>
        /// <param name="objectId">Element Id</param>
        /// <param name="objectToRegister">Element to register</param>
        public void RegisterElement(string objectId, IAccessible objectToRegister)
        {
            // Type registration happens before the id is added. If the id already exists,
            // Dictionary.Add throws after the type lists have already received the element.
            this.RegisterByType(objectToRegister);
            this.elementsById.Add(objectId, objectToRegister);
        }
        
        /// <summary>
        /// Register an element and provides it by its element ID and its families ID
        /// </summary>
        /// <param name="elementId">Element ID</param>
        /// <param name="elementToRegister">Element to register</param>
        /// <param name="familiesName">Families names</param>
        public void RegisterElement(string elementId, IAccessible elementToRegister, IEnumerable<string> familiesName)
        {
            // A null family list registers the element by id and type only.
            this.RegisterElement(elementId, elementToRegister);

            if (familiesName != null)
            {
                List<IAccessible> elements;

                // The element is appended once per name given, so a name repeated in familiesName
                // adds it to that family twice.
                foreach (string family in familiesName)
                {
                    if (!this.elementsByFamily.ContainsKey(family))
                    {
                        elements = new List<IAccessible>();
                        this.elementsByFamily.Add(family, elements);
                    }
                    else
                    {
                        elements = this.elementsByFamily[family];
                    }

                    elements.Add(elementToRegister);
                }
            }
        }

        /// <summary>
        /// Register an element and provides it by its types list
        /// </summary>
        /// <param name="elementToRegister">Element to register</param>
        private void RegisterByType(IAccessible elementToRegister)
        {
            // Registration starts from the runtime type, not from the declared IAccessible type,
            // so callers can later query any base class or interface.
            Type deviceType = elementToRegister.GetType();  
            this.RegisterByType(elementToRegister, deviceType);
        }

        /// <summary>
        /// Register an element and provides it by its types list, registering it also for each base type and interfaces
        /// </summary>
        /// <param name="elementToRegister">Element to register</param>
        /// <param name="type">Type under seek</param>
        private void RegisterByType(IAccessible elementToRegister, Type type)
        {
            List<IAccessible> elements = null;

            if (this.elementsByType.ContainsKey(type))
            {
                elements = this.elementsByType[type];
            }
            else
            {
                elements = new List<IAccessible>();
                this.elementsByType.Add(type, elements);
            }

            // The Contains check stops the recursion from adding the element again when the same
            // interface is reached through both a base class and the type itself.
            if (!elements.Contains(elementToRegister))
            {
                elements.Add(elementToRegister);

                // The climb goes up to System.Object, whose BaseType is null. Every element
                // therefore also appears under typeof(object).
                if (type.BaseType != null)
                {
                    this.RegisterByType(elementToRegister, type.BaseType);
                }

                foreach (Type interfaceType in type.GetInterfaces())
                {
                    this.RegisterByType(elementToRegister, interfaceType);
                }
            }
        }

        /// <summary>
        /// Unregister an element
        /// </summary>
        /// <param name="elementId">Element ID</param>
        public void UnregisterElement(string elementId)
        {
            // Throws KeyNotFoundException if the id was never registered. Nothing has been removed
            // at that point.
            IAccessible elementToUnregister = this.elementsById[elementId];

            this.UnregisterElementFromId(elementId);
            // The element is removed from every family it belongs to, found by instance, since
            // families store no ids.
            this.UnregisterElementFromFamily(elementToUnregister);

            Type deviceType = elementToUnregister.GetType();
            //store in local variable only for easier debugging
            // ReSharper disable once NotAccessedVariable
            List<IAccessible> elements = this.elementsByType[deviceType];
            // The type walk mirrors RegisterByType, so the element leaves every base type and
            // interface list it was added to.
            this.UnregisterByType(elementToUnregister, deviceType);
        }

        /// <summary>
        /// Unregister an element by its ID
        /// </summary>
        /// <param name="elementId">Element ID</param>
        private void UnregisterElementFromId(string elementId)
        {
            this.elementsById.Remove(elementId);
        }

        /// <summary>
        /// Unregister an element by its families
        /// </summary>
        /// <param name="toUnregister">Element which must be unregistered</param>
        private void UnregisterElementFromFamily(IAccessible toUnregister)
        {
            // Empty families are collected and removed after the loop, because a dictionary cannot
            // be changed while it is enumerated.
            List<string> emptyList = new List<string>();

            foreach (KeyValuePair<string, List<IAccessible>> entry in this.elementsByFamily)
            {
                if (entry.Value.Contains(toUnregister))
                {
                    List<IAccessible> elements = entry.Value;

                    // List.Remove drops only one occurrence, so an element added twice to a family
                    // stays there once.
                    elements.Remove(toUnregister);

                    if (elements.Count == 0)
                    {
                        emptyList.Add(entry.Key);
                    }
                }
            }

            foreach (string familyName in emptyList)
            {
                this.elementsByFamily.Remove(familyName);
            }
        }

        /// <summary>
        /// Unregister an element by its types and the registered types it had
        /// </summary>
        /// <param name="toUnregister">Element which must be unregistered</param>
        /// <param name="type">Element type</param>
        private void UnregisterByType(IAccessible toUnregister, Type type)
        {
            if (this.elementsByType.ContainsKey(type))
            {
                List<IAccessible> elements = this.elementsByType[type];

                if (elements.Contains(toUnregister))
                {
                    elements.Remove(toUnregister);

                    if (elements.Count == 0)
                    {
                        // Empty type lists are removed, so ContainsKey on a type means at least
                        // one element is registered under it.
                        this.elementsByType.Remove(type);
                    }

                    if (type.BaseType != null)
                    {
                        this.UnregisterByType(toUnregister, type.BaseType);
                    }

                    foreach (Type interfaceType in type.GetInterfaces())
                    {
                        this.UnregisterByType(toUnregister, interfaceType);
                    }
                }
            }
        }

        /// <summary>
        /// Gets an element by its Type and Id
        /// </summary>
        /// <typeparam name="T">Element typeName</typeparam>
        /// <param name="elementInstanceId">Element Id</param>
        /// <returns>Element instance</returns>
        public T GetElement<T>(string elementInstanceId) where T : IAccessible
        {
            // Throws KeyNotFoundException for an unknown id, and InvalidCastException if the
            // element is not a T.
            return (T)this.elementsById[elementInstanceId];
        }

        /// <summary>
        /// Gets an element by its Id
        /// </summary>
        /// <param name="elementInstanceId">Element Id</param>
        /// <returns>Element instance</returns>
        public IAccessible GetElement(string elementInstanceId)
        {
            // Unlike GetElement<T>, this overload returns null for an unknown id instead of
            // throwing.
            IAccessible ret = null;

            if (this.elementsById.ContainsKey(elementInstanceId))
            {
                ret = this.elementsById[elementInstanceId];
            }

            return ret;
        }

        /// <summary>
        /// Gets a list of elements by their family and type
        /// </summary>
        /// <typeparam name="T">Element typeName</typeparam>
        /// <param name="familyId">Family Id</param>
        /// <returns>Elements list</returns>
        public IList<T> GetElements<T>(string familyId) where T : IAccessible
        {
            // An unknown family gives an empty list. Every member of the family must be a T, or
            // the cast throws.
            List<T> ret = new List<T>();

            if (this.elementsByFamily.ContainsKey(familyId))
            {
                foreach (IAccessible accessibleElement in this.elementsByFamily[familyId])
                {
                    ret.Add((T)accessibleElement);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets a list of elements by type
        /// </summary>
        /// <typeparam name="T">Element typeName</typeparam>
        /// <returns>Elements list</returns>
        public IList<T> GetElements<T>() where T : IAccessible
        {
            List<T> ret = new List<T>();

            // Lookup is by the exact type key. Because RegisterByType indexed every base type and
            // interface, asking for any of them finds the element.
            if (this.elementsByType.ContainsKey(typeof(T)))
            {
                foreach (IAccessible accessibleElement in this.elementsByType[typeof(T)])
                {
                    ret.Add((T)accessibleElement);
                }
            }

            return ret;
        }

        /// <summary>
        /// Determines if the family exist
        /// </summary>
        /// <param name="familyName">Family name</param>
        /// <returns>True if family exist</returns>
        public bool ContainsFamily(string familyName)
        {
            return this.elementsByFamily.ContainsKey(familyName);
        }

        /// <summary>
        /// Determines if the element exist
        /// </summary>
        /// <param name="elementName">Element name</param>
        /// <returns>True if element exist</returns>
        public bool ContainsElement(string elementName)
        {
            return this.elementsById.ContainsKey(elementName);
        }
    }
}
