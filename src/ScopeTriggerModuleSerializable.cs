/*
 * Holds the list of trigger groups in serializable form. The list is exposed as a concrete list
 * for serialization and, under XmlIgnore, as List<ITriggerGroup>. The copy constructor fills it
 * through the interface setter. That setter adds a new ScopeTriggerGroupSerializable for each
 * source group, and each new group copies its own trigger sets.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeTriggerModuleSerializable : ITriggerModule
    {
        List<ScopeTriggerGroupSerializable> triggerGroups;

        public ScopeTriggerModuleSerializable()
        {
            this.triggerGroups = new List<ScopeTriggerGroupSerializable>();
        }

        public ScopeTriggerModuleSerializable(ITriggerModule iTMod)
            : this()
        {
            ((ITriggerModule)this).TriggerGroups = iTMod.TriggerGroups;
        }

        #region ITriggerModule Members

        public List<ScopeTriggerGroupSerializable> TriggerGroups
        {
            get
            {
                return this.triggerGroups;
            }
            set
            {
                this.triggerGroups = value;
            }
        }

        [XmlIgnore]
        List<ITriggerGroup> ITriggerModule.TriggerGroups
        {
            get
            {
                // The concrete list cannot be returned as List<ITriggerGroup>, so a new list of
                // the same group objects is built. Adding to it does not change this module.
                List<ITriggerGroup> transism = new List<ITriggerGroup>();
                foreach (ITriggerGroup tg in this.triggerGroups)
                {
                    transism.Add(tg);
                }
                return transism;
            }
            set
            {
                // Appends to the existing list rather than replacing it. A null value throws.
                foreach (ITriggerGroup tg in value)
                {
                    triggerGroups.Add(new ScopeTriggerGroupSerializable(tg));
                }
            }
        }

        #endregion
    }
}
