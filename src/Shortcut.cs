using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace JalveVex.Windows.Shortcuts
{
    /// <summary>
    /// The type holds a keyboard shortcut combination.
    /// </summary>
    [TypeConverter(typeof(ShortcutConverter))]
    public sealed class Shortcut
    {
        /// <summary>
        /// Type converter for Shortcut type.
        /// </summary>
        public class ShortcutConverter : ExpandableObjectConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type t)
            {
                return t == typeof(string) || base.CanConvertFrom(context, t);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type t)
            {
                return t == typeof(string) || base.CanConvertTo(context, t);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, Object value)
            {
                if (value is string)
                {
                    var s = new Shortcut();
                    // The text form joins parts with '+', but Enum.Parse combines flag names only
                    // when they are separated by commas, so "Control+S" becomes "Control,S" before
                    // parsing. Unknown names throw an ArgumentException, and case is ignored.
                    var text = value.ToString().Replace('+', ',');
                    s.Keys = (Keys) Enum.Parse(typeof (Keys), text, true);
                    return s;
                }
                return base.ConvertFrom(context, info, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
            {
                if (destType == typeof(string) && value is Shortcut)
                {
                    return value.ToString();
                }
                return base.ConvertTo(context, culture, value, destType);
            }

            public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] filter)
            {
                PropertyDescriptorCollection props = base.GetProperties(context, value, filter);
                // Fixes the property grid order to Key, Alt, Control, Shift instead of the default
                // alphabetical order.
                return props.Sort(new[] { "Key", "Alt", "Control", "Shift" });
            }
        }

        private Keys _keys;

        /// <summary>
        /// Override for equals.
        /// </summary>
        /// <param name="obj">Object to be compared.</param>
        /// <returns>Returns true if objects are equal.</returns>
        public override bool Equals(Object obj)
        {
            var s = obj as Shortcut;
            // Equality depends only on the combined Keys value, so two separate instances with the
            // same key and modifiers are equal. This is what Contains and Remove in the collection
            // depend on.
            return s != null && s.Keys == Keys;
        }

        /// <summary>
        /// Returns the hashcode for this instance.
        /// </summary>
        /// <returns>Hashcode.</returns>
        public override int GetHashCode()
        {
            // Hashes the same value Equals compares, so equal shortcuts get equal hash codes. The
            // value is mutable, so an instance should not be changed while it is used as a hash
            // key.
            return Keys.GetHashCode();
        }

        /// <summary>
        /// Removes the key modifiers and key.
        /// Equals <see cref="Empty"/> property set to true.
        /// </summary>
        public void Reset()
        {
            // Clears both the key and all modifiers, whereas Empty only checks the key part.
            _keys = Keys.None;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The modifiers are prepended in the order Shift, Control, Alt, so the result reads
            // "Alt+Control+Shift+Key". Control plus S gives "Control+S", which ConvertFrom can
            // parse back.
            var text = Key.ToString();
            if (Shift)
            {
                text = "Shift+" + text;
            }
            if (Control)
            {
                text = "Control+" + text;
            }
            if (Alt)
            {
                text = "Alt+" + text;
            }
            return text;
        }

        /// <summary>
        ///	Gets or sets a value indicating whether the ALT key was pressed.
        /// </summary>
        [Description("ALT key modifier.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool Alt
        {
            get
            {
                return (Keys & Keys.Alt) == Keys.Alt;
            }
            set
            {
                if (value)
                {
                    _keys |= Keys.Alt;
                }
                else
                {
                    _keys &= ~Keys.Alt;
                }
            }
        }

        /// <summary>
        ///	Gets or sets a value indicating whether the CTRL key was pressed.
        /// </summary>
        [Description("CONTROL key modifier.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool Control
        {
            get
            {
                return (Keys & Keys.Control) == Keys.Control;
            }
            set
            {
                if (value)
                {
                    _keys |= Keys.Control;
                }
                else
                {
                    _keys &= ~Keys.Control;
                }
            }
        }

        /// <summary>
        ///	A value indicating that key is not set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Empty
        {
            get
            {
                // Only the key part is tested, so a shortcut that holds modifiers but no key still
                // counts as empty.
                return (_keys & ~(Keys.Shift | Keys.Control | Keys.Alt)) == Keys.None;
            }
            set
            {
                Reset();
            }
        }

        /// <summary>
        ///	Gets or sets the key text value without modifiers.
        /// </summary>
        [Description("Key text value without modifiers.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue("None")]
        public string Key
        {
            get
            {
                return (_keys & ~(Keys.Shift | Keys.Control | Keys.Alt)).ToString();
            }

            set
            {
                // Keeps the current modifier bits and replaces only the key part, so setting Key
                // never clears Alt, Control or Shift.
                var modifiers = _keys & (Keys.Shift | Keys.Control | Keys.Alt);
                // An empty string is treated as "None" because Enum.Parse throws on an empty
                // value. A null value is not handled here.
                if (value == string.Empty)
                    value = "None";
                var key = (Keys) Enum.Parse(typeof (Keys), value, true);
                // If the parsed text itself names a modifier, such as "Shift", that bit is added
                // to the ones already kept.
                _keys = modifiers | key;
            }
        }

        /// <summary>
        ///	Gets or sets the key value combined with key modifiers.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Keys Keys
        {
            get
            {
                return _keys;
            }
            set
            {
                _keys = value;
            }
        }

        /// <summary>
        ///	Gets or sets a value indicating whether the SHIFT key was pressed.
        /// </summary>
        [Description("SHIFT key modifier.")]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool Shift
        {
            get
            {
                return (Keys & Keys.Shift) == Keys.Shift;
            }
            set
            {
                if (value)
                {
                    _keys |= Keys.Shift;
                }
                else
                {
                    _keys &= ~Keys.Shift;
                }
            }
        }
    }
}
