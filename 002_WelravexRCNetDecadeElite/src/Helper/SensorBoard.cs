namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>Input lines of the sensor board.</summary>
    internal enum SensorBoardInput
    {
        /// <summary>
        /// The values are single bits, so the inputs can be combined as flags; bits 1, 2 and 4 are
        /// not used.
        /// </summary>
        Autozero = 8,
        Start = 16,
        CellOff = 32,
        Reset = 64,
        CellOn = 128
    }

    /// <summary>Output lines of the sensor board.</summary>
    internal enum SensorBoardOutput
    {
        /// <summary>
        /// AllOff is zero, no line set; Aux4 is 64, so bit 32 is not used.
        /// </summary>
        AllOff = 0,
        Aux1 = 1,
        Aux2 = 2,
        Relay1 = 4,
        Relay2 = 8,
        Aux3 = 16,
        Aux4 = 64
    }

    /// <summary>Status flags of the sensor.</summary>
    internal enum SensorStatus
    {
        /// <summary>
        /// Each status is its own bit, so one status value can hold several of these flags at once.
        /// </summary>
        Overload = 1,
        ExcMaxComp = 2,
        Autozero = 4,
        AutoAdjust = 8,
        ScanTerminated = 16,
        CellPresent = 32,
        PADOverload = 64,
        DataOverflow = 128
    }
}
