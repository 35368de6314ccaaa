/*
 * Holds one scope channel in a serializable form: name, ident handle, sort priority, an
 * acquisition object and a style object. Each nested object is exposed twice. A public property of
 * the concrete serializable type is the one XML serialization writes. An explicit interface
 * property marked XmlIgnore converts any value it is given into a new serializable copy. The copy
 * constructor goes through the interface setters, so the new channel owns copies rather than
 * sharing the source's nested objects.
 */
using System;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeChannelSerializable : IScopeChannel
    {
        private string name;
        private int identHandle;
        private ScopeChannelAcquisitionSerializable acquisition;
        private ScopeChannelStyleSerializable style;
        private int sortPriority;

        /// <summary>
        /// The acquisition and style start with their own defaults, the name is "Channel", sort
        /// priority is -1 and identHandle stays 0.
        /// </summary>
        public ScopeChannelSerializable()
        {         
            this.acquisition = new ScopeChannelAcquisitionSerializable();
            this.style = new ScopeChannelStyleSerializable();
            this.name = "Channel";
            this.sortPriority = -1;
        }

        /// <summary>
        /// Casting this to IScopeChannel routes the assignments through the explicit setters, which
        /// copy. A null Acquisition or Style on ichan throws inside those copy constructors.
        /// </summary>
        public ScopeChannelSerializable(IScopeChannel ichan)
            : this()
        {
            ((IScopeChannel)this).Acquisition = ichan.Acquisition;
            this.Name = ichan.Name;
            ((IScopeChannel)this).Style = ichan.Style;
            this.identHandle = ichan.IdentHandle;
            this.SortPriority = ichan.SortPriority;
        }

        #region IScopeChannel Members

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

        public int IdentHandle
        {
            get
            {
                return this.identHandle;
            }
            set
            {
                this.identHandle = value;
            }
        }
               
        /// <summary>
        /// Stores the reference as given, with no copy, so a null is kept.
        /// </summary>
        public ScopeChannelAcquisitionSerializable Acquisition
        {
            get
            {
                return acquisition;
            }
            set
            {
                acquisition = value;
            }
        }
		
        /// <summary>
        /// XmlIgnore keeps this view out of XML output, so the acquisition is written only once.
        /// The getter returns the stored object itself, so edits made through it reach this
        /// channel.
        /// </summary>
        [XmlIgnore]
        IScopeChannelAcquisition IScopeChannel.Acquisition
        {
            get
            {
                return this.acquisition;
            }
            set
            {
                this.acquisition = new ScopeChannelAcquisitionSerializable(value);
            }
        }
               
        public ScopeChannelStyleSerializable Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
		
        [XmlIgnore]
        IScopeChannelStyle IScopeChannel.Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = new ScopeChannelStyleSerializable(value);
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
