/*
 * Checks how Shortcut composes its Keys from a key name plus Alt, Control and Shift flags. It also
 * covers the text round trip and property list exposed through its converter, equality by Keys
 * value, Reset, and the rule that a shortcut without a key is Empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalveVex.Windows.Shortcuts.Tests
{
    /// <summary>
    /// Tests of <see cref="Shortcut"/> and its <see cref="Shortcut.ShortcutConverter"/>.
    /// </summary>
    public class ShortcutTests
    {
        [Fact]
        public void ComposesFromParts()
        {
            // Key is set before the modifiers, yet the text lists modifiers first, in the fixed
            // order Control then Shift.
            var s = new Shortcut { Key = "F5", Control = true, Shift = true };
            Assert.Equal(Keys.Control | Keys.Shift | Keys.F5, s.Keys);
            Assert.Equal("Control+Shift+F5", s.ToString());

            // Clearing one modifier removes only its flag and keeps the key and other modifiers.
            s.Control = false;
            Assert.Equal(Keys.Shift | Keys.F5, s.Keys);
        }

        [Fact]
        public void ConverterTurnsTextIntoShortcutAndBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Shortcut));
            // Parsing ignores case and modifier order, and converting back yields the canonical
            // "Alt+Control+F4".
            var s = (Shortcut) converter.ConvertFromString("alt+control+f4");
            Assert.Equal(Keys.Alt | Keys.Control | Keys.F4, s.Keys);
            Assert.Equal("Alt+Control+F4", converter.ConvertToString(s));
        }

        [Fact]
        public void ConverterExpandsKeyAltControlShiftInOrder()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Shortcut));
            Assert.True(converter.GetPropertiesSupported());
            // An alphabetical sort would give Alt, Control, Key, Shift, so this expected order
            // catches a converter that sorts by name.
            var props = converter.GetProperties(null, new Shortcut(), new Attribute[] { BrowsableAttribute.Yes });
            var names = props.Cast<PropertyDescriptor>().Select(p => p.Name);
            Assert.Equal(new[] { "Key", "Alt", "Control", "Shift" }, names);
        }

        [Fact]
        public void EqualsByKeysAndResetClears()
        {
            var a = new Shortcut { Keys = Keys.Control | Keys.S };
            var b = new Shortcut { Keys = Keys.Control | Keys.S };
            Assert.Equal(a, b);
            // Equal shortcuts need equal hash codes for hash-based containers to agree with
            // Equals.
            Assert.Equal(a.GetHashCode(), b.GetHashCode());

            a.Reset();
            Assert.Equal(Keys.None, a.Keys);
            Assert.True(a.Empty);
        }

        [Fact]
        public void KeyAndEmptyRules()
        {
            var s = new Shortcut { Alt = true, Shift = true, Key = "A" };
            // Setting Key replaces the earlier key rather than adding a flag, so A then B yields
            // Alt+Shift+B.
            s.Key = "B";
            Assert.Equal(Keys.Alt | Keys.Shift | Keys.B, s.Keys);
            // An empty key text clears only the key and keeps the modifiers.
            s.Key = "";
            Assert.Equal(Keys.Alt | Keys.Shift, s.Keys);

            var control = new Shortcut { Control = true };
            // A modifier alone still counts as Empty, while the Control flag stays readable.
            Assert.True(control.Empty);
            Assert.True(control.Control);
        }

        [Fact]
        public void ConverterThrowsOnTextThatNamesNoKey()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Shortcut));
            Assert.Throws<ArgumentException>(() => converter.ConvertFromString("Control+Bogus"));
        }
    }
}
