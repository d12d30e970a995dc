namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Base of the controls that send a command to the device.
    /// </summary>
    public class UserControlBaseCommand : UserControlBaseFeature
    {
        public virtual void SendCommand() { }
    }
}
