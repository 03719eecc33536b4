/*
 * Combo box whose items are ValueComboBoxItem pairs: the list shows each item's Text, and callers
 * read or select by its Value through typed helpers. The constructor fixes the style to a
 * non-editable list and binds the value and display members. The shadowing properties hide these
 * from the designer and make them read-only for callers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class ValueComboBox : ComboBox
    {
        public ValueComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ValueMember = "Value";
            this.DisplayMember = "Text";
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return base.DropDownStyle;
            }
            private set
            {
                base.DropDownStyle = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string ValueMember
        {
            get
            {
                return base.ValueMember;
            }
            private set
            {
                base.ValueMember = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new string DisplayMember
        {
            get
            {
                return base.DisplayMember;
            }
            private set
            {
                base.DisplayMember = value;
            }
        }

        public ValueComboBoxItem SelectedValueItem
        {
            get
            {
                // Items added other than through AddItem, such as plain strings, give null here.
                if (SelectedItem != null && SelectedItem is ValueComboBoxItem)
                {
                    return SelectedItem as ValueComboBoxItem;
                }
                return null;
            }
        }

        public bool GetSelectedValue<TValue>(out TValue value)
        {
            value = default(TValue);
            ValueComboBoxItem item = SelectedValueItem;
            if (item != null)
            {
                // The cast unboxes the stored object, so it throws unless TValue matches the
                // stored type exactly, for example an int value read as long.
                value = (TValue)(item.Value);
                return true;
            }
            return false;
        }

        public TValue GetSelectedValue<TValue>(TValue defaultValue)
        {
            TValue value;
            // When nothing is selected this returns defaultValue; a type mismatch still throws
            // from the cast.
            if (GetSelectedValue(out value))
            {
                return value;
            }
            return defaultValue;
        }

        public bool SetSelectedValue(Object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            foreach (var item in this.Items)
            {
                // Compares with Equals and stops at the first match, so with duplicate values the
                // earliest item is selected. With no match the selection stays as it was and false
                // is returned.
                if (item is ValueComboBoxItem && value.Equals(((ValueComboBoxItem)item).Value))
                {
                    this.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        public void ClearItems()
        {
            this.Items.Clear();
        }

        public void AddItem(Object value, string text)
        {
            this.Items.Add(new ValueComboBoxItem(value, text));
        }
    }

    public sealed class ValueComboBoxItem
    {
        public ValueComboBoxItem(Object value, string text)
        {
            // Debug.Assert checks only in debug builds; a release build stores a null value
            // without complaint.
            Debug.Assert(value != null);
            Value = value;
            Text = text;
        }

        public Object Value { get; private set; }

        public string Text { get; private set; }
    }
}
