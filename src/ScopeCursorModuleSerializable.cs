/*
 * Holds the cursor list and the display flags for cursor readouts in serializable form. The list
 * is exposed as List<ScopeCursorSerializable> for serialization and, explicitly and under
 * XmlIgnore, as List<IScopeCursor>. Reading through the interface returns a new list holding the
 * same cursor objects. Writing through it replaces the list with new copies of each cursor. The
 * copy constructor uses that setter, so the new module owns its own cursor copies.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    [Serializable()]
    public class ScopeCursorModuleSerializable : IScopeCursorModule
    {
        List<ScopeCursorSerializable> cursors;
        bool showSelectedOnly;
        bool absTimeVisible;
        bool recordTimeVisible;
        bool chartTimeVisible;
        bool deltaValues;

        public ScopeCursorModuleSerializable()
        {
            this.cursors = new List<ScopeCursorSerializable>();
            this.absTimeVisible = true;
            this.chartTimeVisible = true;
            this.deltaValues = false;
            this.recordTimeVisible = true;
            this.showSelectedOnly = false;
        }

        /// <summary>
        /// Does not chain to this(), but it assigns all six fields, so no field relies on a
        /// default. A null icm, or a null icm.Cursors, throws NullReferenceException.
        /// </summary>
        public ScopeCursorModuleSerializable(IScopeCursorModule icm)
        {
            ((IScopeCursorModule)this).Cursors = icm.Cursors;
            this.AbsTimeVisible = icm.AbsTimeVisible;
            this.ChartTimeVisible = icm.ChartTimeVisible;
            this.DeltaValues = icm.DeltaValues;
            this.RecordTimeVisible = icm.RecordTimeVisible;
            this.ShowSelectedOnly = icm.ShowSelectedOnly;
        }

        #region IScopeCursorModule Members

        public List<ScopeCursorSerializable> Cursors
        {
            get
            {
                return this.cursors;
            
            }
            set
            {
                this.cursors = value;
            }
        }

        [XmlIgnore]
        List<IScopeCursor> IScopeCursorModule.Cursors
        {
            get
            {
                // ConvertAll builds a new list, so adding to or removing from the result leaves
                // this module unchanged. The elements are the stored cursors themselves, so
                // editing one does change this module.
                return this.cursors.ConvertAll<IScopeCursor>(delegate(ScopeCursorSerializable scs) { return scs; });
                
            }
            set
            {
                // Each IScopeCursor becomes a new ScopeCursorSerializable, so the stored list
                // shares no cursor object with value. An empty value gives an empty list.
                this.cursors = value.ConvertAll<ScopeCursorSerializable>(delegate(IScopeCursor isc) { return new ScopeCursorSerializable(isc); });                
            }
        }

        public bool ShowSelectedOnly
        {
            get
            {
                return this.showSelectedOnly;
            }
            set
            {
                this.showSelectedOnly = value;
            }
        }

        public bool AbsTimeVisible
        {
            get
            {
                return this.absTimeVisible;
            }
            set
            {
                this.absTimeVisible = value;
            }
        }

        public bool RecordTimeVisible
        {
            get
            {
                return this.recordTimeVisible;
            }
            set
            {
                this.recordTimeVisible = value;
            }
        }

        public bool ChartTimeVisible
        {
            get
            {
                return this.chartTimeVisible;
            }
            set
            {
                this.chartTimeVisible = value;
            }
        }

        public bool DeltaValues
        {
            get
            {
                return this.deltaValues;
            }
            set
            {
                this.deltaValues = value;
            }
        }

        #endregion
    }
}
