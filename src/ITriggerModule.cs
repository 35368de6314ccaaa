using System.Collections.Generic;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// Represents a trigger module
    /// </summary>
    public interface ITriggerModule
    {
        /// <summary>
        /// Gets or sets all trigger groups
        /// </summary>
        List<ITriggerGroup> TriggerGroups
        {
            // Holds every trigger group of one view, reached through IScopeView.TriggerModule.
            get;
            set;
        }
    }
}
