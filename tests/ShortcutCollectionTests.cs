/*
 * Exercises ShortcutCollection's list operations with shortcuts built from Keys values. Lookups
 * and removals compare by value, so fresh instances from Make match ones already stored.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace JalveVex.Windows.Shortcuts.Tests
{
    /// <summary>
    /// Tests of <see cref="ShortcutCollection"/>.
    /// </summary>
    public class ShortcutCollectionTests
    {
        private static Shortcut Make(Keys keys)
        {
            return new Shortcut { Keys = keys };
        }

        [Fact]
        public void AddsInsertsFindsRemovesAndEnumerates()
        {
            var list = new ShortcutCollection();
            // Add returns the index the item landed at, which is 0 on an empty list.
            Assert.Equal(0, list.Add(Make(Keys.Control | Keys.S)));
            list.Add(Make(Keys.F1));
            list.Insert(1, Make(Keys.Alt | Keys.F4));
            // The collection itself accepts a duplicate, leaving Control+S, Alt+F4, F1, Control+S.
            list.Add(Make(Keys.Control | Keys.S));
            Assert.Equal(Keys.Alt | Keys.F4, list[1].Keys);
            Assert.True(list.Contains(Make(Keys.F1)));

            // Only the first equal item, at index 0, is removed, so the later Control+S stays last
            // in the expected order.
            list.Remove(Make(Keys.Control | Keys.S));
            var seen = new List<Keys>();
            foreach (Shortcut s in list)
            {
                seen.Add(s.Keys);
            }
            Assert.Equal(new List<Keys> { Keys.Alt | Keys.F4, Keys.F1, Keys.Control | Keys.S }, seen);
        }

        [Fact]
        public void RemoveOfAbsentItemChangesNothing()
        {
            var list = new ShortcutCollection();
            list.Add(Make(Keys.F1));
            // Removing F2, which was never added, must neither throw nor remove F1.
            list.Remove(Make(Keys.F2));
            Assert.Single(list);
        }
    }
}
