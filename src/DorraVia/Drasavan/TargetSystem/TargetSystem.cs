/*
 * Keeps the feature list and the information record of one target, and raises
 * HasTargetInformationEvent whenever the record is assigned. HasTargetInformation decides whether
 * the record is visible: the getter hands out null while it is false, even though the constructor
 * already created an empty record.
 */
using System;
using System.Collections.Generic;

namespace DorraVia.Drasavan.TargetSystem
{
    using Features;

    public class HasTargetInformationEventArgs : EventArgs
    {
        public HasTargetInformationEventArgs(bool HasTargetInformation)
        {
            this.HasTargetInformation = HasTargetInformation;
        }

        public bool HasTargetInformation { get; private set; }
    }

    public class TargetSystem
    {
        /// <summary>
        /// Public field: writing it directly changes what the TargetInformation getter returns
        /// without raising the event.
        /// </summary>
        public bool HasTargetInformation;

        private TargetInformation targetInformation;

        public TargetSystem()
        {
            Features = new List<Feature>();
            targetInformation = new TargetInformation();
        }

        public List<Feature> Features { get; set; }

        public TargetInformation TargetInformation
        {
            get
            {
                if (HasTargetInformation)
                {
                    return targetInformation;
                }
                return null;
            }
            set
            {
                // Each assignment raises the event, also when the value and the flag are
                // unchanged; null clears the flag.
                targetInformation = value;
                if (targetInformation != null)
                {
                    HasTargetInformation = true;
                }
                else
                {
                    HasTargetInformation = false;
                }

                NotifyHasTargetInformation(HasTargetInformation);
            }
        }

        public void NotifyHasTargetInformation(bool hasTargetInformation)
        {
            // Copied to a local first so a subscriber removed on another thread between the check
            // and the call cannot leave a null delegate to invoke.
            EventHandler handler = HasTargetInformationEvent;

            if (handler != null)
            {
                handler(this, new HasTargetInformationEventArgs(hasTargetInformation));
            }
        }

        public event EventHandler HasTargetInformationEvent;
    }
}
