namespace Weldetec.Devices
{
    public enum DeviceFieldAccess
    {
        ReadWrite,
        ReadOnly,
        WriteOnly,
    }

    /// <summary>
    /// How a field's value is shown: a plain number, a choice by name, or false/true.
    /// </summary>
    public enum DeviceFieldType
    {
        Number,
        Enumerated,
        TrueFalse,
    }

    /// <summary>
    /// Bitfield: a named part of a location. Value: a whole location.
    /// </summary>
    public enum DeviceFieldDescription
    {
        Bitfield,
        Value,
    }
}
