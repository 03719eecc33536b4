/*
 * A value type holding the five fields of a binding entry that CommandDataReader decodes from a
 * SetGet response. Its fields are set only by the internal constructor or by CopyTo, which writes
 * them into another instance passed by reference. Equality compares every field, while the hash
 * uses only the device address.
 */
using System;

namespace Dorrevia.HECTArch.AppLayer.SetGet
{
    #region BindingEntry
    /// <summary>
    /// Binding entry as read with <see cref="ParameterDataType.BINDINGENTRY"/>.
    /// </summary>
    public struct BindingEntry
    {
        /// <summary>
        /// default(BindingEntry) has every field set to zero. Because this is a struct, Empty hands
        /// out a copy of it on each call.
        /// </summary>
        private static readonly BindingEntry m_empty = default(BindingEntry);

        private ushort m_deviceAddress;
        private byte m_divisionID;
        private byte m_brandID;
        private ushort m_productID;
        private byte m_bindingContext;

        /// <summary>
        /// The parameter order matches the order in which CommandDataReader reads the bytes off the
        /// wire.
        /// </summary>
        internal BindingEntry(ushort deviceAddress, byte divisionID, byte brandID, ushort productID, byte bindingContext)
        {
            m_deviceAddress = deviceAddress;
            m_divisionID = divisionID;
            m_brandID = brandID;
            m_productID = productID;
            m_bindingContext = bindingContext;
        }

        /// <summary>Gets the device address.</summary>
        public ushort DeviceAddress
        {
            get { return m_deviceAddress; }
        }

        /// <summary>Gets the division ID.</summary>
        public byte DivisionID
        {
            get { return m_divisionID; }
        }

        /// <summary>Gets the brand ID.</summary>
        public byte BrandID
        {
            get { return m_brandID; }
        }

        /// <summary>Gets the product ID.</summary>
        public ushort ProductID
        {
            get { return m_productID; }
        }

        /// <summary>Gets the binding context.</summary>
        public byte BindingContext
        {
            get { return m_bindingContext; }
        }

        /// <summary>Gets an empty binding entry.</summary>
        public static BindingEntry Empty
        {
            get { return m_empty; }
        }

        /// <summary>Copies the values of this instance to another instance.</summary>
        /// <param name="destination"></param>
        public void CopyTo(ref BindingEntry destination)
        {
            // CopyTo writes through the ref parameter, so the caller's own variable changes; a
            // copy would leave the original untouched.
            destination.m_deviceAddress = m_deviceAddress;
            destination.m_divisionID = m_divisionID;
            destination.m_brandID = m_brandID;
            destination.m_productID = m_productID;
            destination.m_bindingContext = m_bindingContext;
        }

        /// <summary>Gets the instance in a textual form.</summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Device address and context print in decimal. Division and brand print as two hex
            // digits and product as four, so ProductID 26 shows as 0x001A.
            return string.Format("[DeviceAddress={0}, DivisionID=0x{1:X2}, BrandID=0x{2:X2}, ProductID=0x{3:X4}, BindingContext={4}]",
                DeviceAddress, DivisionID, BrandID, ProductID, BindingContext);
        }

        /// <summary>Determines whether this instance equals another instance.</summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            // The inherited value-type comparison runs first, and obj must pass it before the
            // field-by-field checks below are reached.
            if(!base.Equals(obj))
            {
                return false;
            }

            // Boxed values of other types are turned away here, before the unboxing cast below
            // would throw InvalidCastException.
            if(this.GetType() != obj.GetType())
            {
                return false;
            }

            BindingEntry other = (BindingEntry)obj;
            if(DeviceAddress != other.DeviceAddress)
            {
                return false;
            }
            if(DivisionID != other.DivisionID)
            {
                return false;
            }
            if(BrandID != other.BrandID)
            {
                return false;
            }
            if(ProductID != other.ProductID)
            {
                return false;
            }
            if(BindingContext != other.BindingContext)
            {
                return false;
            }

            return true;
        }

        /// <summary>Gets the hash code of the instance.</summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Equal entries always share a device address, so hashing on it alone stays consistent
            // with Equals. Entries that differ only in other fields get the same hash.
            return DeviceAddress.GetHashCode();
        }
    }
    #endregion
}
