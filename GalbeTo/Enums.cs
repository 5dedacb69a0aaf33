/*
 * Enumerations for turn-on states, approval decisions, display modes and page add or copy choices,
 * each with explicit values starting at zero.
 */
namespace GalbeTo {
    public enum DNDTurnOn {
        Last = 0,
        On = 1,
        Off = 2,
        None = 3
    }
    /// <summary>
    /// Numbered the same as DNDTurnOn, so casting a value from one to the other keeps its member
    /// name.
    /// </summary>
    public enum DRCTurnOn {
        Last = 0,
        On = 1,
        Off = 2,
        None = 3
    }

    public enum ApprovalType {
        Approve = 0,
        Deny = 1,
        NoDecision = 2,
        DenySpecialCase1 = 3
    }

    public enum AddDisplayType {
        doNotDisplay = 0,
        displayThisOnly = 1,
        displayWithChildren = 2,
        displayCheckChildren = 3,
        checkChildren = 4
    }

    public enum AddCopyPages {
        add = 0,
        copy = 1,
        addRemoveOthers = 2,
        noDecision = 3
    }
}
