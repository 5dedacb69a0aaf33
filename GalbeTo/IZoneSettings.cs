/*
 * Read-only zone capabilities, mostly grouped as a CanSet flag, a default and sometimes a list of
 * choices, plus group limits per chassis and per system.
 */
using System.Collections;
using System.Data;

namespace GalbeTo
{
    public interface IZoneSettings
    {
        bool CanSourceBeLockedOutPerZone{ get; }
        bool WHMDefault { get; }
        bool CanSetWHM { get; }
        bool LoudnessDefault { get; }
        /// <summary>
        /// This string default sits beside the bool LoudnessDefault above; they are separate
        /// members, and an implementor must supply both.
        /// </summary>
        string LoudnessDefault1 { get; }
        bool CanSetLoudness { get; }
        ArrayList LoudnessTurnOn { get; }
        bool CanSetDNDTurnOn { get; }
        string DNDTurnOnDefault { get; }
        ArrayList DNDTurnOnList  { get; }
        bool CanSetDRCTurnOn  { get; }
        string DRCTurnOnDefault  { get; }
        ArrayList DRCTurnOnList  { get; }
        bool CanSetMaxZoneVolume   { get; }
        int MaxZoneVolumeDefault { get; }
        /// <summary>
        /// The only choice list held as a DataTable; the others here are ArrayLists.
        /// </summary>
        DataTable ZoneVolumeList { get; }
        bool CanSetMaxZonePageVolume { get; }
        int MaxZonePageVolumeDefault { get; }
        bool CanSetZoneDBVolume { get; }
        int ZoneDBVolumeDefault { get; }
        bool CanSetLocalSourceInputLevel { get; }
        string ZoneLocalSourceInputLevelDefault { get; }
        ArrayList ZoneLocalSourceInputLevelList { get; }
        bool CanSetMaxZoneVolumeTurnOn { get; }
        int MaxZoneVolumeTurnOnDefault { get; }
        bool CanSetMinZoneVolumeTurnOn { get; }
        int MinZoneVolumeTurnOnDefault { get; }
        bool CanSetTrebleTurnOn { get; }
        string ZoneTrebleTurnOnDefault { get; }
        /// <summary>
        /// Together with ZoneBassTurnOnList, this is one of only two settable members here; every
        /// other member is get-only.
        /// </summary>
        ArrayList ZoneTrebleTurnOnList { get; set; }
        bool CanSetBassTurnOn { get; }
        string ZoneBassTurnOnDefault { get; }
        ArrayList ZoneBassTurnOnList { get; set; }
        bool CanSetZoneGroups { get; }
        int NumberOfZoneGroupsPerChassis { get; }
        int NumberOfZoneGroupsPerSystem { get; }
        GroupLogic ZonesCanBeInMultZoneGroups { get; }
        bool CanSetPageGroups { get; }
        int NumberOfPageGroupsPerChassis { get; }
        int NumberOfPageGroupsPerSystem { get; }
        GroupLogic ZonesCanBeInMultPageGroups { get; }
        bool CanSetBalance { get; }
        string BalanceDefault { get; }
        /// <summary>
        /// BalanceMin and BalanceMax are ints while BalanceDefault is a string, so the default must
        /// be parsed before it can be compared with them.
        /// </summary>
        int BalanceMin { get; }
        int BalanceMax { get; }
    }
}
