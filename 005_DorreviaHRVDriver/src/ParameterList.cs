/*
 * Builds the driver's parameter table. AddParameters registers each value with a node number, a
 * numeric id, a C# value type with a matching ParameterType, an access flag, and a final integer
 * that is either Param1 (1) or the literal 2. The node 0 block comes first, then one loop gives
 * nodes 1 to 3 identical blocks, then nodes 4 and 6 to 10 follow as fixed blocks. The same id
 * recurs under different nodes, so the later GetParameter lookups pass both node and id. The typed
 * properties at the end are filled only inside AddParameters, from AddParameter's return value or
 * from lookups made after the matching registration.
 */
using System;
using System.Collections;
using Dorrevia.HRV.Driver.CCM;

namespace Dorrevia.HRV.Driver
{
    /// <summary>
    /// Sealed subclass whose behaviour is the table built in AddParameters. It stores nothing
    /// itself beyond the handle properties; registration and lookup go through the inherited
    /// AddParameter and GetParameter.
    /// </summary>
    public sealed class ParameterList : ParameterListBase
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create a list. Construction only writes
        /// a line to standard output. No parameter is registered and no property is assigned until
        /// AddParameters runs, so every handle property below is unset straight after construction.
        /// </summary>
        internal ParameterList()
        {
            Console.WriteLine( "ParameterList created" );
            // Nothing more to do
        }

        /// <summary>
        /// Order matters here. Each GetParameter call below comes after the AddParameter call that
        /// registered its node and id, and it uses the same type argument. A new lookup has to be
        /// placed after its registration in the same way, and any reordering has to keep that
        /// sequence.
        /// </summary>
        protected override internal void AddParameters()
        {
            // Local constant passed as the final argument to most registrations. The remaining
            // calls pass the literal 2 in the same position, so changing Param1 affects every call
            // that names it in all node blocks but none of the calls that pass 2.
            const int Param1 = 1;

            // Node 0 block. AddParameter returns the registered Parameter<T>, and here that return
            // is kept in CCMSerialNumber. Most calls discard it, so those entries can only be
            // reached later by a GetParameter(node, id) lookup, as ProductID is below.
            CCMSerialNumber = AddParameter<uint>("CCM SerialNumber", 0, 22, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
            // Ids in this block are not registered in ascending order (22, then 6000, then 16 to
            // 21). The table follows the order of these calls, not numeric order, and each id is
            // used once within node 0.
            AddParameter<byte[]>("MAC Addresses", 0, 6000, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("NumberOfEndpoints", 0, 16, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("DivisionID", 0, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("BrandID", 0, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("ProductID", 0, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<string>("CountryISOCode", 0, 20, ParameterType.STRING, ParameterFlags.ReadOnly, Param1);
            // The second handle kept from node 0: id 21, as a uint with DWORD. Like
            // CCMSerialNumber it is read-only and passes Param1.
            CCMRevision = AddParameter<uint>("Revision", 0, 21, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("TextRevision", 0, 23, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            // The generic argument and the ParameterType are chosen together on each call:
            // BitArray with BITFIELD256 here, short with TEMPERATURE and bool with BOOL elsewhere.
            // The lookups after the loop repeat the registration's type argument, so a new entry
            // should keep the pair consistent.
            AddParameter<BitArray>("Available Endpoints", 0, 24, ParameterType.BITFIELD256, ParameterFlags.ReadOnly, Param1);
            AddParameter<uint>("Operation Time", 0, 992, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);

            // From here to the end of the node 0 block, every call passes the literal 2 as the
            // final argument instead of Param1.
            AddParameter<ushort>("HRV ProductID", 0, 5606, ParameterType.WORD, ParameterFlags.ReadOnly, 2);
            AddParameter<uint>("HRV HW SW revision", 0, 5604, ParameterType.DWORD, ParameterFlags.ReadOnly, 2);

            // The access flag is set per entry. The setpoints at 5264 and 5265 are Writeable,
            // while the surface temperatures at 5266 to 5269 further down are ReadOnly.
            AddParameter<short>("Pre Heat Temperature Setpoint", 0, 5264, ParameterType.TEMPERATURE, ParameterFlags.Writeable, 2);
            AddParameter<short>("After Heat Temperature Setpoint", 0, 5265, ParameterType.TEMPERATURE, ParameterFlags.Writeable, 2);
            AddParameter<bool>("IsPumpOn", 0, 6001, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);

            AddParameter<short>("Room Temperature", 0, 768, ParameterType.TEMPERATURE, ParameterFlags.Writeable, 2);
            AddParameter<short>("Calculated Room Temperature", 0, 5270, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("Outdoor Temperature", 0, 820, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);

            // Node 0 registers 5184 to 5186 as Writeable. In the loop the same ids get Threshold
            // on node 1 and Writeable on nodes 2 and 3, so the access rule for one id depends on
            // the node.
            AddParameter<byte>("Basic Step Stored Supply", 0, 5184, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Basic Step Stored Exhaust", 0, 5185, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<bool>("Basic Step Tuning Guard", 0, 5186, ParameterType.BOOL, ParameterFlags.Writeable, 2);
            AddParameter<bool>("Basic Steps Adjusted", 0, 5187, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);
            AddParameter<ushort>("Actual Supply Fan Speed", 0, 5200, ParameterType.WORD, ParameterFlags.ReadOnly, 2);
            AddParameter<ushort>("Actual Exhaust Fan Speed", 0, 5201, ParameterType.WORD, ParameterFlags.ReadOnly, 2);
            AddParameter<byte>("CCM Mode of Operation", 0, 5138, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Step Supply Fan", 0, 5160, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Step Exhaust Fan", 0, 5161, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Bypass", 0, 5216, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<bool>("Bypass Exists", 0, 5217, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);
            // Filter Period and its Min and Max (5225, 5227, 5228) use TIME_MONTH, while Filter
            // Fouling (5226) is a plain BYTE here. The loop registers 5226 as PERCENT, so one id
            // can carry a different ParameterType on different nodes.
            AddParameter<byte>("Filter Period", 0, 5225, ParameterType.TIME_MONTH, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Filter Fouling", 0, 5226, ParameterType.BYTE, ParameterFlags.ReadOnly, 2);
            AddParameter<byte>("Filter Period Min", 0, 5227, ParameterType.TIME_MONTH, ParameterFlags.ReadOnly, 2);
            AddParameter<byte>("Filter Period Max", 0, 5228, ParameterType.TIME_MONTH, ParameterFlags.ReadOnly, 2);
            AddParameter<bool>("Filter Reset Exists", 0, 5230, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);
            AddParameter<bool>("Filter Reset", 0, 5231, ParameterType.BOOL, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Relative Humidity", 0, 5232, ParameterType.BYTE, ParameterFlags.ReadOnly, 2);
            // The numbered temperatures run on consecutive ids: Temperature 01 is 5234, up to
            // Temperature 04 at 5237. The loop uses the same numbering and extends it further.
            AddParameter<short>("Temperature 01", 0, 5234, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("Temperature 02", 0, 5235, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("Temperature 03", 0, 5236, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("Temperature 04", 0, 5237, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);

            AddParameter<short>("Pre Heat Surface In", 0, 5266, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("Pre Heat Surface Out", 0, 5267, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("After Heat Surface In", 0, 5268, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);
            AddParameter<short>("After Heat Surface Out", 0, 5269, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, 2);

            AddParameter<byte>("Mounted Heating Surfaces", 0, 5456, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Fireplace Option", 0, 5895, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Cookerhood Option", 0, 5428, ParameterType.BYTE, ParameterFlags.Writeable, 2);

            // Four fan step entries sit at consecutive ids 6016 to 6019. They alternate between a
            // Writeable entry (6016, 6018) and a ReadOnly one (6017, 6019).
            AddParameter<byte>("FanStep SP", 0, 6016, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("FanStep", 0, 6017, ParameterType.BYTE, ParameterFlags.ReadOnly, 2);
            AddParameter<byte>("Additional FanStep SP", 0, 6018, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Resultant FanStep", 0, 6019, ParameterType.BYTE, ParameterFlags.ReadOnly, 2);

            AddParameter<byte>("Maximum BoostStep", 0, 5891, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            AddParameter<bool>("Boost", 0, 5424, ParameterType.BOOL, ParameterFlags.Writeable, 2);
            AddParameter<bool>("Disable Boost Demand", 0, 5890, ParameterType.BOOL, ParameterFlags.Writeable, 2);
            // On node 0, Boost Duration 2 (5426) is a Writeable DateTime. The loop's copy of 5426
            // is ReadOnly, and the loop's Boost Duration 1 (5425) is a byte of type TIME_HOURS.
            AddParameter<DateTime>("Boost Duration 2", 0, 5426, ParameterType.DATETIME, ParameterFlags.Writeable, 2);

            // Node 0's own entry at id 1008. The HasAlarm property is not taken from this entry.
            AddParameter<ushort>("Alarm / Error Code", 0, 1008, ParameterType.WORD, ParameterFlags.ReadOnly, 2); // Alarm Status

            // The byte counter takes the values 1, 2 and 3. Each pass registers the same list of
            // ids under node i, so the three nodes end up with identical id sets. This loop is the
            // only place those nodes are registered, and the AirDial arrays after it rely on all
            // three passes having run.
            for( byte i = 1; i <= (byte)3; ++i ) // EXnodes 1 to 3
            {
                // Id 128 is the first of three per-node entries (with 768 and 783) that are
                // gathered into the AirDial arrays after the loop. It is registered as a
                // BindingEntry with BINDINGENTRY.
                AddParameter<BindingEntry>("BindingPeer", i, 128, ParameterType.BINDINGENTRY, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Room Temperature (T11)", i, 768, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                // The ternary gives node 1 the Threshold flag and nodes 2 and 3 Writeable. For
                // example, i = 1 yields Threshold and i = 2 yields Writeable. The same ternary is
                // repeated on most settable entries in this loop, so a new settable entry has to
                // choose whether to repeat it.
                AddParameter<short>("Option Temperature - Room Temperature Setpoint", i, 769, ParameterType.TEMPERATURE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<short>("Option Temperature - Room Temperature Setpoint Min", i, 770, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Option Temperature - Room Temperature Setpoint Max", i, 771, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Option Temperature - Room Temperature Night Setback Setpoint", i, 823, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<DateTime>("Option Temperature - Room Temperature Night Setback Start", i, 824, ParameterType.DATETIME, ParameterFlags.ReadOnly, Param1);
                AddParameter<DateTime>("Option Temperature - Room Temperature Night Setback End", i, 825, ParameterType.DATETIME, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Option Temperature - Room Temperature Night Setback Active", i, 826, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                // Id 783 is one of the three per-node entries collected into
                // AirDialBatteryIndications after the loop.
                AddParameter<byte>("Battery Indication Percent", i, 783, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // Battery indication in percent
                AddParameter<ushort>("Check-In Interval", i, 800, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
                AddParameter<ushort>("Wake Up Interval", i, 801, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Check-In Temperature Change", i, 802, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Outdoor Temperature", i, 820, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<ushort>("Alarm / Error Code", i, 1008, ParameterType.WORD, ParameterFlags.ReadOnly, Param1); // Alarm Status
                // The ACK at 1009 follows the read-only code at 1008. Only the ACK is settable,
                // with Threshold on node 1 and Writeable on nodes 2 and 3.
                AddParameter<ushort>("Alarm / Error Code ACK", i, 1009, ParameterType.WORD, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Mode of Operation (CCM)", i, 5138, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Step supply fan", i, 5160, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Step extract fan", i, 5161, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Basic step stored supply", i, 5184, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Basic step stored extract", i, 5185, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<bool>("Basic step tuning guard", i, 5186, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);

                // The bypass group covers ids 5214 to 5223, but 5214 is registered after 5221 and
                // 5222 is not registered for these nodes. 5216 is a bool here, while node 0
                // registers it as a byte.
                AddParameter<DateTime>("Option Bypass - Bypass Duration 2", i, 5215, ParameterType.DATETIME, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Option Bypass - Bypass Setting", i, 5216, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<bool>("Option Bypass Exists", i, 5217, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Option Bypass - Bypass Duration 1", i, 5218, ParameterType.TIME_HOURS, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<short>("Option Bypass - Bypass Temperature", i, 5219, ParameterType.TEMPERATURE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<short>("Option Bypass - Bypass Temperature Min", i, 5220, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Option Bypass - Bypass Temperature Max", i, 5221, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                // Unlike its neighbours, this call passes the literal 2 instead of Param1. In this
                // loop the same holds for 5230, 5231, 5427, 5428, 5429 and 5895, and the settable
                // ones among them use plain Writeable on all three nodes, node 1 included, with no
                // Threshold ternary.
                AddParameter<bool>("Bypass Cooling Active", i, 5214, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);
                AddParameter<bool>("Bypass Active", i, 5223, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                // These are read-only copies of the filter entries that node 0 registers with
                // mixed access. Here 5226 is typed PERCENT rather than BYTE.
                AddParameter<byte>("Filter Period", i, 5225, ParameterType.TIME_MONTH, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Filter Fouling", i, 5226, ParameterType.PERCENT, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Filter Period Min", i, 5227, ParameterType.TIME_MONTH, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Filter Period Max", i, 5228, ParameterType.TIME_MONTH, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Filter Reset Exists", i, 5230, ParameterType.BOOL, ParameterFlags.ReadOnly, 2);
                AddParameter<bool>("Filter Reset", i, 5231, ParameterType.BOOL, ParameterFlags.Writeable, 2);

                // Both branches register the same entry. The only difference is that the node 1
                // handle is stored in Humidity, while the handles for nodes 2 and 3 are discarded.
                // Inside this branch i equals 1, so the literal (byte)1 names the same node i
                // would.
                if(i == 1)
                {
                    Humidity = AddParameter<byte>("Relative Humidity (calculated)", (byte)1, 5232, ParameterType.PERCENT, ParameterFlags.ReadOnly, Param1);
                }
                else
                {
                    AddParameter<byte>("Relative Humidity (calculated)", i, 5232, ParameterType.PERCENT, ParameterFlags.ReadOnly, Param1);
                }
                // The bitmask at 5233 precedes the numbered temperatures, which map Temperature NN
                // to id 5233 + NN. For example, Temperature 10 is 5243 and Temperature 12 is 5245,
                // and no entry is registered here for 5244.
                AddParameter<ushort>("Temperature Bitmask", i, 5233, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 01", i, 5234, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 02", i, 5235, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 03", i, 5236, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 04", i, 5237, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 05", i, 5238, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 06", i, 5239, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 07", i, 5240, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 08", i, 5241, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 09", i, 5242, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 10", i, 5243, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 12", i, 5245, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Temperature 13", i, 5246, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);

                // Ids 5392, 5394 and 5395 are registered, and 5393 is not. All three are read-only
                // booleans with Param1.
                AddParameter<bool>("Alarms acknowledged", i, 5392, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Sound Beeper", i, 5394, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Beeper Function", i, 5395, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                // The node 1 copies of 5408, 5409 and 5411 are fetched after the loop into
                // AwayEndTime, AwayStartTime and AwayPeriodActiveOrPlanned. End time is the lower
                // id (5408) and start time the higher (5409). The node 2 and 3 copies are
                // reachable only by lookup.
                AddParameter<DateTime>("Away End Time", i, 5408, ParameterType.DATETIME, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<DateTime>("Away Start Time", i, 5409, ParameterType.DATETIME, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<bool>("Away Period Active", i, 5410, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Away Period Active Or Planned", i, 5411, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Boost", i, 5424, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Boost Duration 1", i, 5425, ParameterType.TIME_HOURS, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<DateTime>("Boost Duration 2", i, 5426, ParameterType.DATETIME, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Forced Boost", i, 5427, ParameterType.BOOL, ParameterFlags.Writeable, 2);
                AddParameter<bool>("Cooker Hood Option", i, 5428, ParameterType.BOOL, ParameterFlags.Writeable, 2);
                AddParameter<bool>("Cooker Hood Status", i, 5429, ParameterType.BOOL, ParameterFlags.Writeable, 2);
                // On nodes 1 to 3, id 5456 is ReadOnly, while node 0 registers the same id as
                // Writeable.
                AddParameter<byte>("Mounted Heating Surfaces", i, 5456, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // Bit mapped
                AddParameter<byte>("Active Heating Surfaces", i, 5457, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // Bit mapped
                AddParameter<byte>("Heating Surface - Water Surface Mode", i, 5458, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // Bit mapped
                AddParameter<bool>("Option Fan Speed Exists", i, 5472, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                // The bounds for this setting are separate read-only entries at 5474 and 5475, not
                // arguments to AddParameter. This registration receives no minimum or maximum.
                AddParameter<byte>("Option Fan Speed - Fan Speed Setting", i, 5473, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1); // variable range 1-4..
                AddParameter<byte>("Option Fan Speed - Minimum", i, 5474, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Option Fan Speed - Maximum", i, 5475, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Option Night Cooling Exists", i, 5488, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Option Night Cooling - Night Cooling Setting", i, 5489, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<bool>("Option Temperature - Supply Air Temperature Set Exists", i, 5521, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Option Temperature - Supply Air Temperature", i, 5522, ParameterType.TEMPERATURE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<short>("Option Temperature - Supply Air Temperature Min", i, 5523, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<short>("Option Temperature - Supply Air Temperature Max", i, 5524, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Option Temperature - Room Temperature Set Exists", i, 5525, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Profile", i, 5536, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1); // variable range 1-6
                AddParameter<byte>("Profile Bitmask", i, 5537, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // Bit0=1:Profile 0, Bit1=1:Profile 1...
                AddParameter<bool>("Restore Settings to Default", i, 5568, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
                AddParameter<string>("Set Language", i, 5584, ParameterType.STRING, ParameterFlags.ReadOnly, Param1); // "2-Letter code default en"
                // The node 1 copy of Clock (5600) becomes CCMClock after the loop. It is a
                // read-only DateTime on every node.
                AddParameter<DateTime>("Clock", i, 5600, ParameterType.DATETIME, ParameterFlags.ReadOnly, Param1);
                AddParameter<uint>("HRV HW SW Revision", i, 5604, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
                AddParameter<string>("HRV Unit ID", i, 5605, ParameterType.STRING, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Defrost status", i, 5617, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);

                // Ids 5890 to 5895 form the last group in the loop body. The settable ones use the
                // Threshold ternary, except 5895, which passes plain Writeable and 2.
                AddParameter<bool>("Disable Boost Demand", i, 5890, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Maximum Boost Step", i, 5891, ParameterType.BYTE, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Maximum Boost Step - Minimum", i, 5892, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<byte>("Maximum Boost Step - Maximum", i, 5893, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
                AddParameter<bool>("Disable Automatic Bypass", i, 5894, ParameterType.BOOL, i == (byte)1 ? ParameterFlags.Threshold : ParameterFlags.Writeable, Param1);
                AddParameter<byte>("Fireplace Option", i, 5895, ParameterType.BYTE, ParameterFlags.Writeable, 2);
            }

            // Each array has three slots, and index i holds node i + 1. The size matches the
            // loop's node range of 1 to 3, so widening that loop also requires widening these
            // arrays and the fill loop below.
            AirDialBindingEntries = new Parameter<BindingEntry>[ 3 ];
            AirDialRoomTemperatures = new Parameter<short>[ 3 ];
            AirDialBatteryIndications = new Parameter<byte>[ 3 ];

            // The int index is converted to a byte node number: i = 0 fetches node 1 and i = 2
            // fetches node 3. Each lookup repeats the type argument the loop used for ids 128, 768
            // and 783.
            for( int i = 0; i < 3; ++i )
            {
                AirDialBindingEntries[ i ] = GetParameter<BindingEntry>( (byte)( i + 1 ), 128 );
                AirDialRoomTemperatures[ i ] = GetParameter<short>( (byte)( i + 1 ), 768 );
                AirDialBatteryIndications[ i ] = GetParameter<byte>( (byte)( i + 1 ), 783 );
            }

            // Single-entry lookups, all from node 1 except ProductID. ProductID comes from node 0,
            // id 19, whose AddParameter return value was not kept at registration.
            AwayEndTime = GetParameter<DateTime>( 1, 5408 );
            AwayStartTime = GetParameter<DateTime>( 1, 5409 );
            AwayPeriodActiveOrPlanned = GetParameter<bool>( 1, 5411 );
            CCMClock = GetParameter<DateTime>( 1, 5600 );
            // HasAlarm is node 1's id 1008, not node 0's entry with the same id. It is typed
            // ushort, so it carries the code value itself rather than a yes/no flag.
            HasAlarm = GetParameter<ushort>( 1, 1008 );
            ProductID = GetParameter<ushort>( 0, 19 );

            //*********** Now N5 (RFT3) Parameters ***************
            AddParameter<byte>("DivisionID", 4, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Node 4 block. Every entry here is ReadOnly and passes Param1, except Filter Time at
            // 5229. Id 19 is captured below as UnitID, the same id that ProductID reads from node
            // 0, and the node number keeps the two apart.
            AddParameter<byte>("BrandID", 4, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            UnitID = AddParameter<ushort>("Unit ID", 4, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("TextRevision", 4, 23, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            // The country code is registered here as two WORD entries at 32 and 33, while node 0
            // registers a single STRING at id 20. Nothing in this table joins the two words.
            AddParameter<ushort>("CountryISOCode High Word", 4, 32, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("CountryISOCode Low Word", 4, 33, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            UnitHardwareRevision = AddParameter<ushort>("Unit Hardware Revision", 4, 34, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            UnitSoftwareRevision = AddParameter<ushort>("Unit Software Revision", 4, 35, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            // The serial number is split into a high word at 36 and a low word at 37, each with
            // its own ushort handle. If the high word is shifted left 16 bits and ORed with the
            // low word, high 0x0001 and low 0x0002 give 0x00010002.
            UnitSerialNumberHi = AddParameter<ushort>("Unit SerialNumber High Word", 4, 36, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            UnitSerialNumberLo = AddParameter<ushort>("Unit SerialNumber Low Word", 4, 37, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);

            AddParameter<byte>("Modbus Network Address", 4, 5120, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("RS485 Baudrate", 4, 5121, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("RS485 Serial Mode", 4, 5122, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Command Parameter", 4, 5123, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // The counter at 5125 is captured from node 4 as UnitPowerCycleCounter. The node 6
            // entry with the same id becomes CCMPowerCycleCounter further down.
            UnitPowerCycleCounter = AddParameter<byte>("Power Cycle Counter", 4, 5125, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Test Sample Time", 4, 5127, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Mode of Operation", 4, 5136, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Actual mode of operation", 4, 5137, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Desired Supply Fan Speed", 4, 5152, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Desired Extract Fan Speed", 4, 5153, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<bool>("Supply Fan Off", 4, 5154, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            AddParameter<bool>("Extract Fan Off", 4, 5155, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Desired Step supply fan", 4, 5160, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Desired Step extract fan", 4, 5161, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Minimum Supported Fan Speed", 4, 5168, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Maximum Fan Speed Supported", 4, 5169, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Minimum Step Supported supply", 4, 5176, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Maximum Step Supported supply", 4, 5177, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Minimum Step Supported extract", 4, 5178, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Maximum Step Supported extract", 4, 5179, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Basic step stored supply", 4, 5184, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Basic step stored extract", 4, 5185, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Actual Supply Fan Speed", 4, 5200, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Actual Extract Fan Speed", 4, 5201, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Bypass", 4, 5216, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Bypass Actual", 4, 5222, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Filter Mode", 4, 5224, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Default Filter Period", 4, 5225, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Filter Fouling", 4, 5226, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // This is the only Writeable entry in node 4 and the only one there that passes 2
            // instead of Param1.
            AddParameter<ushort>("Filter Time", 4, 5229, ParameterType.WORD, ParameterFlags.Writeable, 2);
            AddParameter<byte>("Relative Humidity (measured)", 4, 5232, ParameterType.PERCENT, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("Temperature 1", 4, 5234, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("Temperature 2", 4, 5235, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("Temperature 3", 4, 5236, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("Temperature 4", 4, 5237, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<bool>("Defrost status", 4, 5617, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            // Two alarm words at 5632 and 5633 are followed by 32 context bytes at consecutive ids
            // 5648 to 5679. Alarm NN Context therefore sits at 5647 + NN; for example, Alarm 20 is
            // 5667.
            AddParameter<ushort>("Alarm field 01", 4, 5632, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("Alarm field 02", 4, 5633, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 01 Context", 4, 5648, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 02 Context", 4, 5649, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 03 Context", 4, 5650, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 04 Context", 4, 5651, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 05 Context", 4, 5652, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 06 Context", 4, 5653, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 07 Context", 4, 5654, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 08 Context", 4, 5655, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 09 Context", 4, 5656, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 10 Context", 4, 5657, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 11 Context", 4, 5658, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 12 Context", 4, 5659, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 13 Context", 4, 5660, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 14 Context", 4, 5661, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 15 Context", 4, 5662, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 16 Context", 4, 5663, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 17 Context", 4, 5664, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 18 Context", 4, 5665, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 19 Context", 4, 5666, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 20 Context", 4, 5667, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 21 Context", 4, 5668, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 22 Context", 4, 5669, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 23 Context", 4, 5670, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 24 Context", 4, 5671, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 25 Context", 4, 5672, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 26 Context", 4, 5673, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 27 Context", 4, 5674, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 28 Context", 4, 5675, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 29 Context", 4, 5676, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 30 Context", 4, 5677, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 31 Context", 4, 5678, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Alarm 32 Context", 4, 5679, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);

            //*********** Now N6 (AirClient) Parameters ***************
            AddParameter<BindingEntry>("BindingPeer", 6, 128, ParameterType.BINDINGENTRY, ParameterFlags.ReadOnly, 2);
            // Node 6 block. Its BindingPeer at 128 passes 2, unlike the node 1 to 3 copies. The
            // settable node 6 entries are the two profile byte fields, the four configuration-step
            // bytes and the network command byte.
            AddParameter<uint>("Operation Time", 6, 992, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
            // Same id as the node 4 counter captured earlier. The two handles stay distinct
            // because they are registered under different nodes.
            CCMPowerCycleCounter = AddParameter<byte>("Power Cycle Counter", 6, 5125, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Relative Humidity", 6, 5232, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Profile schedules are stored as raw byte arrays of type BYTEFIELD. This table gives
            // no length or layout for them.
            AddParameter<byte[]>("Profile 6 Weekdays", 6, 5888, ParameterType.BYTEFIELD, ParameterFlags.Writeable, Param1);
            AddParameter<byte[]>("Profile 6 Weekend", 6, 5889, ParameterType.BYTEFIELD, ParameterFlags.Writeable, Param1);
            AddParameter<bool>("Disable Boost Demand", 6, 5890, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Maximum Boost Step", 6, 5891, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<bool>("Is Wireless Configured", 6, 5904, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            AddParameter<bool>("Is HRV Modbus Configured", 6, 5905, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Geo Modbus Configuration Step", 6, 5906, ParameterType.BYTE, ParameterFlags.Writeable, Param1); // 0=not configured, 1=2nd Time TCP IP, 2=2nd Time High Speed Addr,3=Another EXNode Wireless Role, 4=Last time = OK, 5=MODBUS Error
            AddParameter<byte>("Communication Error Wireless", 6, 5907, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Communication Error Modbus", 6, 5908, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Was Factory Activated", 6, 5909, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Elec Pre Modbus Configuration Step", 6, 5910, ParameterType.BYTE, ParameterFlags.Writeable, Param1);// 0=not configured, 1=Privileges OK
            AddParameter<byte>("Elec After Modbus Configuration Step", 6, 5911, ParameterType.BYTE, ParameterFlags.Writeable, Param1);// 0=not configured, 1=Privileges OK
            AddParameter<byte>("Water After Modbus Configuration Step", 6, 5912, ParameterType.BYTE, ParameterFlags.Writeable, Param1);// 0=not configured, 1=Privileges OK
            AddParameter<bool>("Disable Daylight Savings Time", 6, 5927, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1); // 0 = DST enabled, 1 = DST disabled
            AddParameter<byte>("Wireless Network Management Command", 6, 5952, ParameterType.BYTE, ParameterFlags.Writeable, Param1); // 3 = Acess Rights
            AddParameter<byte[]>("Wireless Security Key", 6, 5953, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Wireless Server Address", 6, 5954, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Remember Water After Surface Frost Protection", 6, 5956, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Calculated RH Setpoint", 6, 5957, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("User Extract Step", 6, 5958, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1); // 0xFF = unavailable
            AddParameter<bool>("Enable UDP Output", 6, 5959, ParameterType.BOOL, ParameterFlags.ReadOnly, Param1);
            // Ki and Kp use UInt32 with DWORD. UInt32 is the same CLR type as the uint used
            // elsewhere, so lookups may name either.
            AddParameter<UInt32>("Demand Algorithm Ki", 6, 5968, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<UInt32>("Demand Algorithm Kp", 6, 5969, ParameterType.DWORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Demand Algorithm Minimum Step", 6, 5970, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Ten log entries sit at consecutive ids 5984 to 5993, so Alarm Log Entry N is at 5983
            // + N. Each is a read-only byte array.
            AddParameter<byte[]>("Alarm Log Entry 1", 6, 5984, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 2", 6, 5985, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 3", 6, 5986, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 4", 6, 5987, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 5", 6, 5988, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 6", 6, 5989, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 7", 6, 5990, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 8", 6, 5991, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 9", 6, 5992, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte[]>("Alarm Log Entry 10", 6, 5993, ParameterType.BYTEFIELD, ParameterFlags.ReadOnly, Param1);

            // Nodes 1 to 3 register id 5457 under the name Active Heating Surfaces. Node 6 gives
            // the same id a different name, and the node number keeps the entries separate.
            AddParameter<byte>("Heating Surfaces That Should Be Active", 6, 5457, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);

            // Water - HW DHW
            AddParameter<short>("Water Heat ECL Setpoint Limited", 6, 5971, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            // This entry and the one before it form a pair of read-only temperatures at 5971 and
            // 5972, registered on node 6 only.
            AddParameter<short>("Water Heat ECL Setpoint Non-Limited", 6, 5972, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);

            //********* Echo Now N7 (Water NodeEnc) Parameters *********************
            AddParameter<byte>("DivisionID", 7, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Node 7 is the first of four blocks (nodes 7 to 10) with the same six ids: 17, 18,
            // 19, 5120, 11204 and 11203, all ReadOnly with Param1. T1 maps to 11204 and T2 to
            // 11203, so the ids descend while the names ascend.
            AddParameter<byte>("BrandID", 7, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("ProductID", 7, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Modbus Network Address", 7, 5120, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("DH - T1 Heat Surface In", 7, 11204, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("DH - T2 Heat Surface Out", 7, 11203, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);

            //********* Now N8 (Demand Priority) Parameters ***************
            AddParameter<byte>("DivisionID", 8, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Node 8 repeats the node 7 shape exactly; only the node number differs. No handle is
            // kept from nodes 7 to 10, so their entries are reachable only by lookup.
            AddParameter<byte>("BrandID", 8, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("ProductID", 8, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Modbus Network Address", 8, 5120, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);

            AddParameter<short>("DH - T1 Heat Surface In", 8, 11204, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("DH - T2 Heat Surface Out", 8, 11203, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);

            //*********** Now N9 (Electric Water) Parameters ***********
            AddParameter<byte>("DivisionID", 9, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // Node 9 repeats the same six ids, including the T1 to 11204 and T2 to 11203 mapping.
            AddParameter<byte>("BrandID", 9, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("ProductID", 9, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Modbus Network Address", 9, 5120, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);

            AddParameter<short>("DH - T1 Heat Surface In", 9, 11204, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("DH - T2 Heat Surface Out", 9, 11203, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);

            //*********** Now N10 (Electric Duct) Parameters *************
            AddParameter<byte>("DivisionID", 10, 17, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            // This is the last block. Lookups are keyed by node and id, so these entries do not
            // collide with the identical ids in nodes 7 to 9.
            AddParameter<byte>("BrandID", 10, 18, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);
            AddParameter<ushort>("ProductID", 10, 19, ParameterType.WORD, ParameterFlags.ReadOnly, Param1);
            AddParameter<byte>("Modbus Network Address", 10, 5120, ParameterType.BYTE, ParameterFlags.ReadOnly, Param1);

            AddParameter<short>("DH - T1 Heat Surface In", 10, 11204, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
            AddParameter<short>("DH - T2 Heat Surface Out", 10, 11203, ParameterType.TEMPERATURE, ParameterFlags.ReadOnly, Param1);
        }

        /// <summary>
        /// Handle properties with private setters, all assigned inside AddParameters. UnitID is
        /// node 4, id 19, taken from AddParameter's return value.
        /// </summary>
        internal Parameter<ushort> UnitID { get; private set; }
        /// <summary>
        /// Node 0, id 19, obtained by lookup rather than from the registration call.
        /// </summary>
        internal Parameter<ushort> ProductID { get; private set; }
        internal Parameter<byte> UnitPowerCycleCounter { get; private set; }
        /// <summary>
        /// Node 0, id 22, kept from AddParameter's return value.
        /// </summary>
        internal Parameter<uint> CCMSerialNumber { get; private set; }
        internal Parameter<uint> CCMRevision { get; private set; }
        internal Parameter<DateTime> CCMClock { get; private set; }
        /// <summary>
        /// Node 6, id 5125. UnitPowerCycleCounter holds node 4's entry with the same id.
        /// </summary>
        internal Parameter<byte> CCMPowerCycleCounter { get; private set; }
        internal Parameter<ushort> HasAlarm { get; private set; }
        /// <summary>
        /// Node 1, id 5232, kept from the first pass of the loop. The node 2 and 3 copies are not
        /// held by any property.
        /// </summary>
        internal Parameter<byte> Humidity { get; private set; }
        /// <summary>
        /// This array and the two after it are created with three slots each, index i holding node
        /// i + 1. They stay null until AddParameters reaches the array allocations.
        /// </summary>
        internal Parameter<BindingEntry>[] AirDialBindingEntries { get; private set; }
        internal Parameter<short>[] AirDialRoomTemperatures { get; private set; }
        internal Parameter<byte>[] AirDialBatteryIndications { get; private set; }
        internal Parameter<DateTime> AwayStartTime { get; private set; }
        internal Parameter<DateTime> AwayEndTime { get; private set; }
        internal Parameter<bool> AwayPeriodActiveOrPlanned { get; private set; }
        /// <summary>
        /// This handle and the three after it come from the node 4 block (ids 34, 35, 36 and 37),
        /// each a separate ushort.
        /// </summary>
        internal Parameter<ushort> UnitHardwareRevision { get; private set; }
        internal Parameter<ushort> UnitSoftwareRevision { get; private set; }
        internal Parameter<ushort> UnitSerialNumberHi { get; private set; }
        internal Parameter<ushort> UnitSerialNumberLo { get; private set; }
    }
}
