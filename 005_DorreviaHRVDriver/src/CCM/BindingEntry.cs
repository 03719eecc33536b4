/*
 * Holds one binding table entry as a small value type whose public members expose no setters. The
 * internal constructor fills five fields, and Protocol builds instances from a BINDINGENTRY reply.
 * Equality compares all five fields. Hashing uses the device address alone, so equal entries still
 * hash alike.
 */
using System;

namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary>
    /// CCM binding table entry structure definition.
    /// </summary>
    public struct BindingEntry
    {
        /// <summary>
        /// Set binding table entry values.
        /// </summary>
        /// <param name="deviceAddress">device address for binding table entry</param>
        /// <param name="divisionID">division id for binding table entry</param>
        /// <param name="brandID">brand id for binding table entry</param>
        /// <param name="productID">product id for binding table entry</param>
        /// <param name="bindingContext">binding context for binding table entry</param>
        internal BindingEntry(UInt16 deviceAddress, byte divisionID, byte brandID, UInt16 productID, byte bindingContext)
        {
            // Field widths match the wire layout Protocol reads: two bytes for address and
            // product, and one byte each for division, brand and context.
            m_deviceAddress = deviceAddress;
            m_divisionID = divisionID;
            m_brandID = brandID;
            m_productID = productID;
            m_bindingContext = bindingContext;
        }

        public UInt16 DeviceAddress
        {
            get { return m_deviceAddress; }
        }

        private UInt16 m_deviceAddress;

        public byte DivisionID
        {
            get { return m_divisionID; }
        }

        private byte m_divisionID;

        public byte BrandID
        {
            get { return m_brandID; }
        }

        private byte m_brandID;

        public UInt16 ProductID
        {
            get { return m_productID; }
        }

        private UInt16 m_productID;

        public byte BindingContext
        {
            get { return m_bindingContext; }
        }

        private byte m_bindingContext;

        public static BindingEntry Empty
        {
            get { return m_empty; }
        }

        /// <summary>
        /// Default-constructed, so every field holds its type's default value and Empty equals new
        /// BindingEntry().
        /// </summary>
        private static readonly BindingEntry m_empty = new BindingEntry();

        /// <summary>
        /// Overwrites every field of the caller's variable through the ref parameter, so the
        /// destination ends up equal to this entry.
        /// </summary>
        public void CopyTo(ref BindingEntry destination)
        {
            destination.m_deviceAddress = m_deviceAddress;
            destination.m_divisionID = m_divisionID;
            destination.m_brandID = m_brandID;
            destination.m_productID = m_productID;
            destination.m_bindingContext = m_bindingContext;
        }

        public override string ToString()
        {
            // Division and brand print as two hex digits and product as four, while address and
            // context stay decimal; division 10 shows as 0x0A and product 300 as 0x012C.
            return String.Format("[DeviceAddress={0}, DivisionID=0x{1:X2}, BrandID=0x{2:X2}, ProductID=0x{3:X4}, BindingContext={4}]", DeviceAddress, DivisionID, BrandID, ProductID, BindingContext);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            if (base.Equals(obj) == false) { return false; }
            // The type check guards the unboxing cast on the next line, which would otherwise
            // throw InvalidCastException for a boxed value of another type.
            if (GetType() != obj.GetType()) { return false; }

            BindingEntry other = (BindingEntry)obj;

            if (DeviceAddress != other.DeviceAddress) { return false; }
            if (DivisionID != other.DivisionID) { return false; }
            if (BrandID != other.BrandID) { return false; }
            if (ProductID != other.ProductID) { return false; }
            if (BindingContext != other.BindingContext) { return false; }

            return true;
        }

        public override int GetHashCode()
        {
            // Hashing only the address is consistent with Equals: entries that compare equal share
            // an address and hence a hash, while entries differing only in other fields simply
            // collide.
            return DeviceAddress.GetHashCode();
        }
    }
}
