/*
 * Holds one trigger group: its trigger sets, the action to run, pre- and post-trigger times and
 * percentage, chop flags, sub-save path and length, enabled flag, sort priority and report
 * settings. The sets are exposed as a concrete list for serialization and, explicitly and under
 * XmlIgnore, as List<ITriggerSet>. Reading that view builds a new list of the same objects.
 * Writing it appends copies to the stored list. The copy constructor assigns most fields directly
 * and fills the sets through that interface setter.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    public class ScopeTriggerGroupSerializable : ITriggerGroup
    {
        List<ScopeTriggerSingleSetSerializable> triggerSets;
        TriggerEventAction triggerAction;
        string title;
        int triggerPrePercent;
        long pretriggerTime;
        long posttriggerTime;
        string comment;
        bool chopPostTrigger;
        bool chopPreTrigger;
        string subSavePath;
        long subSaveLength;
        bool enabled;
        int sortPriority;
        ExecuteReportSettings reportSettings;

        /// <summary>
        /// Only the set list and sort priority (-1) get values here. The other fields keep their
        /// CLR defaults, such as null strings, zero numbers and false flags.
        /// </summary>
        public ScopeTriggerGroupSerializable()
        {
            this.triggerSets = new List<ScopeTriggerSingleSetSerializable>();
            this.sortPriority = -1;
        }

        /// <summary>
        /// Chaining this() creates triggerSets before the interface setter in this constructor
        /// appends to it. Without it the append would hit a null list.
        /// </summary>
        public ScopeTriggerGroupSerializable(ITriggerGroup iTGroup)
            : this()
        {
            this.title = iTGroup.Title;
            this.triggerAction = iTGroup.TriggerAction;
            this.triggerPrePercent = iTGroup.TriggerPrePercent;
            this.pretriggerTime = iTGroup.PretriggerTime;
            this.posttriggerTime = iTGroup.PosttriggerTime;
            ((ITriggerGroup)this).TriggerSets = iTGroup.TriggerSets;
            this.comment = iTGroup.Comment;
            this.chopPostTrigger = iTGroup.ChopPostTrigger;
            this.chopPreTrigger = iTGroup.ChopPreTrigger;
            this.subSavePath = iTGroup.SubSavePath;
            this.subSaveLength = iTGroup.SubSaveLength;
            this.enabled = iTGroup.Enabled;
            this.sortPriority = iTGroup.SortPriority;
            this.reportSettings = iTGroup.ReportSettings;
        }

        #region ITriggerGroup Members

        /// <summary>
        /// This setter replaces the list and stores it as given, while the interface setter appends
        /// copies to whatever list is already held.
        /// </summary>
        public List<ScopeTriggerSingleSetSerializable> TriggerSets
        {
            get
            {
                return this.triggerSets;
            }
            set
            {
                this.triggerSets = value;
            }
        }

        [XmlIgnore]
        List<ITriggerSet> ITriggerGroup.TriggerSets
        {
            get
            {
                // A List<ScopeTriggerSingleSetSerializable> cannot be returned as
                // List<ITriggerSet>, so the references are copied into a new list. Adding to the
                // result leaves this group unchanged.
                List<ITriggerSet> transism = new List<ITriggerSet>();
                foreach (ITriggerSet ts in this.triggerSets)
                {
                    transism.Add(ts);
                }
                return transism;
            }
            set
            {
                // Appends rather than replaces: existing sets stay, and each given set is added as
                // a new copy. Assigning a two-set list twice leaves four sets. An empty value
                // changes nothing, and a null one throws.
                foreach (ITriggerSet ts in value)
                {
                    triggerSets.Add(new ScopeTriggerSingleSetSerializable(ts));
                }
            }
        }

        /// <summary>
        /// This and the scalar properties below store the value as given. TriggerPrePercent is not
        /// limited to 0–100 here, and the times are not checked for sign.
        /// </summary>
        public TriggerEventAction TriggerAction
        {
            get
            {
                return this.triggerAction;
            }
            set
            {
                this.triggerAction = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public int TriggerPrePercent
        {
            get
            {
                return this.triggerPrePercent;
            }
            set
            {
                this.triggerPrePercent = value;
            }
        }

        public long PretriggerTime
        {
            get
            {
                return this.pretriggerTime;
            }
            set
            {
                this.pretriggerTime = value;
            }
        }

        public long PosttriggerTime
        {
            get
            {
                return this.posttriggerTime;
            }
            set
            {
                this.posttriggerTime = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        public bool ChopPostTrigger
        {
            get
            {
                return this.chopPostTrigger;
            }
            set
            {
                this.chopPostTrigger = value;
            }
        }

        public bool ChopPreTrigger
        {
            get
            {
                return this.chopPreTrigger;
            }
            set
            {
                this.chopPreTrigger = value;
            }
        }

        public string SubSavePath
        {
            get
            {
                return this.subSavePath;
            }
            set
            {
                this.subSavePath = value;
            }
        }

        public long SubSaveLength
        {
            get
            {
                return this.subSaveLength;
            }
            set
            {
                this.subSaveLength = value;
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

        public ExecuteReportSettings ReportSettings
        {
            get
            {
                return this.reportSettings;
            }
            set
            {
                this.reportSettings = value;
            }
        }

        #endregion
    }
}
