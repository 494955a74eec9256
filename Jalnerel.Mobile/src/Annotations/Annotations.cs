/*
 * Enums for assertion conditions and for flag sets of collection access and implicit use, where
 * the combined members are unions of single bits.
 */
using System;

namespace Jalnerel.Mobile.Annotations {

public enum AssertionConditionType {
    IS_TRUE  = 0,
    IS_FALSE = 1,
    IS_NULL  = 2,
    IS_NOT_NULL  = 3
}
[Flags]
public enum CollectionAccessType {
    None = 0x0,
    Read = 0x1,
    ModifyExistingContent = 0x2,
    /// <summary>
    /// UpdatedContent is 0x2 | 0x4 = 6, so a flag test for ModifyExistingContent on it succeeds.
    /// </summary>
    UpdatedContent = ModifyExistingContent | 0x4
}
[Flags]
public enum ImplicitUseKindFlags {
    /// <summary>
    /// Default is 1 | 2 | 4 = 7, so InstantiatedNoFixedConstructorSignature (8) is not included in
    /// it.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8,
}
    [Flags]
public enum ImplicitUseTargetFlags {
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
    }
}
