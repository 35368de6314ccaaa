/*
 * Holds one trigger condition as plain fields behind properties: name, enabled flag, combine
 * option, release option, threshold, connected channel handle and sort priority.
 */
namespace TwinCAT.Scope2.Communications
{
    public class ScopeTriggerSingleSetSerializable : ITriggerSet
    {
        TriggerCombineOptions combineOption;
        string name;
        TriggerReleaseOptions releaseOption;
        double threshold;
        bool enabled;
        int connectedChannelHandle;
        int sortPriority;

        /// <summary>
        /// Defaults are AND combination, RisingEdge release, threshold 0.0, enabled, name
        /// "Trigger", channel handle 0 and sort priority -1.
        /// </summary>
        public ScopeTriggerSingleSetSerializable()
        {
            this.combineOption = TriggerCombineOptions.AND;
            this.connectedChannelHandle = 0;
            this.name = "Trigger";
            this.enabled = true;
            this.releaseOption = TriggerReleaseOptions.RisingEdge;
            this.threshold = 0.0;
            this.sortPriority = -1;
        }

        /// <summary>
        /// Does not chain to this(), but it sets all seven fields from iset, so no default
        /// survives. A null iset throws NullReferenceException.
        /// </summary>
        public ScopeTriggerSingleSetSerializable(ITriggerSet iset)
        {
            this.combineOption = iset.CombineOption;
            this.connectedChannelHandle = iset.ConnectedChannelHandle;
            this.enabled = iset.Enabled;
            this.name = iset.Name;
            this.releaseOption = iset.ReleaseOption;
            this.threshold = iset.Threshold;
            this.sortPriority = iset.SortPriority;

        }

        #region ITriggerSet Members

        public TriggerCombineOptions CombineOption
        {
            get
            {
                return this.combineOption;
            }
            set
            {
                this.combineOption = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public TriggerReleaseOptions ReleaseOption
        {
            get
            {
                return this.releaseOption;
            }
            set
            {
                this.releaseOption = value;
            }
        }

        /// <summary>
        /// Threshold is a double and is stored without a range check, so negative values are kept.
        /// </summary>
        public double Threshold
        {
            get
            {
                return this.threshold;
            }
            set
            {
                this.threshold = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// The handle is stored as given, and nothing here checks it against an existing channel.
        /// </summary>
        public int ConnectedChannelHandle
        {
            get
            {
                return this.connectedChannelHandle;
            }
            set
            {
                this.connectedChannelHandle = value;
            }
        }

        public int SortPriority
        {
            get
            {
                return this.sortPriority;
            }
            set
            {
                this.sortPriority = value;
            }
        }
        #endregion
    }
}
