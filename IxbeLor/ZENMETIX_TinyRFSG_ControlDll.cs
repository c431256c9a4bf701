namespace ZENMETIX_TinyRFSG_ControlDll
{
    /// <summary>
    /// Step type codes, in the item order of the type combo box.
    /// </summary>
    public enum USB_STICK_PROGRAM_TYPE
    {
        END = 0,
        LOOP = 1,
        SIGNAL = 2
    }
    /// <summary>
    /// Modulation codes, in the item order of the modulation combo box.
    /// </summary>
    public enum USB_STICK_MODULATION_MODE
    {
        CW = 0,
        SWEEP = 1,
        PLUSED = 2
    }
    /// <summary>
    /// Sweep direction codes, in the item order of the direction combo box.
    /// </summary>
    public enum USB_STICK_SWEEP_DIR
    {
        UP = 0
    }
}
