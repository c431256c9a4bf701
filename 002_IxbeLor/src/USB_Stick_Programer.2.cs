using CooperationClass;

namespace IxbeLor
{
    /// <summary>
    /// Receives a single success or failure flag.
    /// </summary>
    public delegate void USB_Stick_Programer_Callback(bool b);
}
