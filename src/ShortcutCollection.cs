using System;
using System.Collections.Generic;
using System.Collections;

namespace JalveVex.Windows.Shortcuts
{
    /// <summary>
    /// Represents a strong-typed collection of <see cref="Shortcut"/> objects.
    /// </summary>
    /// <remarks>
    /// The class derives from CollectionBase, that makes it a strongly typed collection.
    /// This class provides the ICollection,IList and IEnumerable interfaces. 
    /// The class declaration sample:
    /// <code>
    /// public sealed class ShortcutCollection : CollectionBase
    /// </code>
    /// </remarks>
    public sealed class ShortcutCollection : CollectionBase
    {
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The <see cref="Shortcut"/> object to be added to the collection.</param>
        /// <returns>The position into which the new element was inserted.</returns>
        public int Add(Shortcut item)
        {
            // The list performs no duplicate check, so an equal shortcut can be added more than
            // once. Null is accepted because the parameter is a reference type.
            return List.Add(item);
        }

        /// <summary>
        /// Determines whether a <see cref="Shortcut"/> object belongs to the collection.
        /// </summary>
        /// <param name="item">Item to be checked.</param>
        /// <returns>True if the item is already in the collection. Elsewhere - false.</returns>
        /// <remarks><see cref="Shortcut"/> overrides Equals for similarity test.</remarks>
        public bool Contains(Shortcut item)
        {
            // Matching uses Shortcut.Equals, so a different instance with the same keys is found.
            return List.Contains(item);
        }

        /// <summary>
        /// Gets an indexed element.
        /// </summary>
        /// <param name="index">Ordinal position of the element in the collection.</param>
        public Shortcut this[int index]
        {
            get { return (Shortcut)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Gets strong type enumerator for the collection elements.
        /// </summary>
        /// <returns>Element enumerator.</returns>
        public ShortcutEnumerator GetEnumerator()
        {
            // The typed GetEnumerator hides the base one, so foreach over a ShortcutCollection
            // yields Shortcut values without the caller casting.
            return new ShortcutEnumerator(this);
        }

        /// <summary>
        /// Inserts a <see cref="Shortcut"/> object to the collection.
        /// </summary>
        /// <param name="index">Position into which to insert the object.
        /// The remaining unsorted objects are moved right.</param>
        /// <param name="item">The <see cref="Shortcut"/> object to be inserted in the collection.</param>
        public void Insert(int index, Shortcut item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Removes the specific element from the collection.
        /// </summary>
        /// <param name="item">Element to be removed.</param>
        public void Remove(Shortcut item)
        {
            // Removes only the first element equal to the item. An item that is not present is
            // ignored and no exception is thrown, which is why the inner list is used: List.Remove
            // throws an ArgumentException for an absent item.
            InnerList.Remove(item);
        }

        /// <summary>
        /// The class provides strong type enumerator for the <see cref="Shortcut"/> collection's elements.
        /// </summary>
        public sealed class ShortcutEnumerator : IEnumerator
        {
            private readonly IEnumerator _enumerator;

            /// <summary>
            /// Wraps the collection's untyped enumerator, so it keeps the base class rules about
            /// the collection changing during enumeration.
            /// </summary>
            internal ShortcutEnumerator(IEnumerable source)
            {
                _enumerator = source.GetEnumerator();
            }

            public bool MoveNext()
            {
                return _enumerator.MoveNext();
            }

            public void Reset()
            {
                _enumerator.Reset();
            }

            object IEnumerator.Current
            {
                get { return _enumerator.Current; }
            }

            public Shortcut Current
            {
                // The cast fails with an InvalidCastException if something other than a Shortcut
                // was stored through the untyped IList interface.
                get { return (Shortcut) _enumerator.Current; }
            }
        }
    }
}
