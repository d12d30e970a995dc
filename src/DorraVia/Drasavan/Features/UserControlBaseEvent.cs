using System.Collections.Generic;

namespace DorraVia.Drasavan.Features
{
    /// <summary>
    /// Base of the controls that show a value the device reports.
    /// </summary>
    public class UserControlBaseEvent : UserControlBaseFeature
    {
        /// <summary>
        /// msg is a whole unescaped value frame; a control takes only the frames of its feature.
        /// </summary>
        public virtual void ProcessMessage(List<byte> msg) { }
    }
}
