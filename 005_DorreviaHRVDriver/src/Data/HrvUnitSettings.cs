/*
 * Persists a list of unit records, each pairing a serial string with a UnitID, through one shared
 * HrvUnitSettings instance whose base is given the machine-wide common application data folder.
 */
using System;
using SELTEVIA.Util.Configuration;
using System.Collections.Generic;

namespace Dorrevia.HRV.Driver.Data
{
	[Serializable]
	public class HrvUnitType
	{		
		public HrvUnitType()
		{
			UnitId = UnitID.Unknown;
			CCMSerialNumber = "";
		}

		public HrvUnitType(string ccmSerialNumber, UnitID unitId)
		{
			this.CCMSerialNumber = ccmSerialNumber;
			this.UnitId = unitId;
		}

		public string CCMSerialNumber { get; set; }

		public UnitID UnitId { get; set; }
	}

	public sealed class HrvUnitSettings : PersistentSettings
	{		
		static readonly HrvUnitSettings m_instance;

		static HrvUnitSettings()
		{
			m_instance = new HrvUnitSettings();
		}

		HrvUnitSettings() : base(Environment.SpecialFolder.CommonApplicationData)
		{
		}

		public static HrvUnitSettings Instance
		{
			get { return m_instance; }
		}

		public List<HrvUnitType> HrvUnitType
		{
			// Reads and writes share the "HrvUnitType" key, and every read passes a fresh empty
			// list as the default.
			get { return Get("HrvUnitType", new List<HrvUnitType>()); }
			set { Set("HrvUnitType", value); }
		}
	}
}
