/*
 * Enumerations for commands, devices, connections, CRC kinds, autobuild and conditional logic.
 * Most members take default values counting from zero, while the Flags types give each member its
 * own bit.
 */
using System;

namespace GalbeTo {
    /// <summary>
    /// These are bit flags, but none is 1 rather than 0, so it has to be tested as a bit like any
    /// other member.
    /// </summary>
    [Flags]
    public enum CommandGroupExists {
        none = 1,
        dll = 2,
        noDll = 4,
        db = 8,
        noDB = 16,
        inProject = 32,
        twoWay = 64,
        oneWay = 128,
        special = 256,
        conditional = 512,
        belongsToConditional = 1024,
        normal = 2048,
        associatedDevice = 4096,
        localDevice = 8192,
        sourceProgramming = 16384,
        /// <summary>
        /// 65503 has every bit from 1 through 32768 set except inProject (32); ANDing a value with
        /// it clears inProject and leaves the other bits alone.
        /// </summary>
        clearInProject = 65503
    }

    public enum ThreeAxisDir {
        x,
        y,
        z
    }

    public enum CmdColAssignment {
        autobuild,
        none,
        oneWay,
        specialComponent,
        twoWay,
        importWizard,
        driver
    }

    public enum CRCType {
        VNetLike,
        EthernetLike,
        CCITT_standard
    }

    public enum ControllerType {
        IR,
        Serial,
        VIANET
    }

    public enum AprilaireSystemType {
        normal,
        heatPump
    }

    public enum CounterType {
        increment = 0,
        decrement = 1,
        set = 2
    }

    public enum ConnectionType {
        NoConnection,
        Ethernet,
        SerialPort
    }

    public enum AutobuildSpecialComponents {
        anyCmd = 0,
        anyCmdIR = 1,
        anyCmdSerial = 2,
        nextCmdIR = 3,
        nextCmdSerial = 4,
        previousCmdIR = 5,
        previousCmdSerial = 6
    }

    public enum BuildOrder {
        InputToOutput,
        OutputToInput,
        None
    }

    public enum CommPortAssignment {
        doesNotNeedAssigned,
        mustAssign,
        notFound

    }

    public enum AutobuildType {
        IR,
        Serial
    }

    /// <summary>
    /// None is 0, so a value with neither Delete nor ChangeName set equals None.
    /// </summary>
    [Flags]
    public enum ChangeEvents {
        None = 0,
        Delete = 1,
        ChangeName = 2
    }

    public enum ConditionalObjectStateType {
        StateDateTime,
        StateValue,
        StateOnOff
    }

    public enum ConditionalEnum {
        AND,
        OR
    }

    public enum CloneType {
        ObjectOnly,
        DownOnly
    }
}
