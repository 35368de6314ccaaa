using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface wich represents a trigger group
    /// </summary>
    public interface ITriggerGroup
    {
        /// <summary>
        /// Gets or sets the trigger sets of the trigger group
        /// </summary>
        List<ITriggerSet> TriggerSets
        {
            // Each set carries its own CombineOption (AND or OR) and Enabled flag. The group's
            // Enabled flag is separate from these.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the triggeraction of the trigger group
        /// </summary>
        TriggerEventAction TriggerAction
        {
            // One action per group, from START_RECORD (0) to EXECUTE_REPORT (6).
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the title of the trigger group
        /// </summary>
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the triggerpre percent
        /// </summary>
        int TriggerPrePercent
        {
            // A percentage held in an int. No 0 to 100 range is enforced here.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the comment of the trigger group
        /// </summary>
        string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets ctrlChopPostTrigg bit
        /// </summary>
        bool ChopPostTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets ctrlChopPreTrigg bit
        /// </summary>
        bool ChopPreTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the pretrigger time
        /// </summary>
        long PretriggerTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the posttrigger time
        /// </summary>
        long PosttriggerTime
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the subsave path
        /// </summary>
        string SubSavePath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sub save length time
        /// </summary>
        long SubSaveLength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the enabled flag of the group
        /// </summary>
        bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sort priority of the group
        /// </summary>
        int SortPriority
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the report settings of this trigger group.
        /// </summary>
        ExecuteReportSettings ReportSettings
        {
            get;
            set;
        }
    }
}
