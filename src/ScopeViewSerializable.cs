using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// Serializable wrapper for IScopeView. Assigning through the interface copies each nested part
    /// into its own serializable class so that XmlSerializer can write the whole tree.
    /// </summary>
    [Serializable()]
    public class ScopeViewSerializable : IScopeView
    {
        #region class/instance members

        private string version;
        private string name;
        private string layoutString;
        private ScopeOperatingSerializable operating;
        private List<ScopeChartSerializable> charts;
        private ScopeTriggerModuleSerializable triggerModule;

		private int sortPriority;

        #endregion

        #region constructors

        /// <summary>
        /// Constructs an empty <see cref="ScopeViewSerializable"/>.
        /// </summary>
        public ScopeViewSerializable()
        {
            charts = new List<ScopeChartSerializable>();
            operating = new ScopeOperatingSerializable();
            triggerModule = new ScopeTriggerModuleSerializable();
            layoutString = "";
            // A new instance is stamped with the current version. The copy constructor then
            // overwrites it with the source view's Version.
            version = ScopeXmlSerializer.ActualVersion;
            name = "Scope";
			sortPriority = -1;
      }

        /// <summary>
        /// Constructs a <see cref="IScopeView"/> from an <see cref="IScopeView"/>.
        /// </summary>
        /// <param name="iview">The input scope.</param>
        public ScopeViewSerializable(IScopeView iview)
            : this()
        {
            ((IScopeView)this).Charts = iview.Charts;
            ((IScopeView)this).Operating = iview.Operating;
            ((IScopeView)this).TriggerModule = iview.TriggerModule;
            Title = iview.Title;
            Version = iview.Version;
            LayoutString = iview.LayoutString;
			SortPriority = iview.SortPriority;
		}
        #endregion //constructors

        #region properties

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string Title
        {
            get { return name; }
            set { name = value; }
        }
        [XmlElement(DataType = "string")]
        public string LayoutString
        {
            get { return layoutString; }
            set { layoutString = value; }
        }
        public ScopeOperatingSerializable Operating
        {
            get { return operating; }
            set { operating = value; }
        }

        [XmlIgnore]
        IScopeOperating IScopeView.Operating
        {
            get { return operating; }
            // Assigning through the interface always stores a new serializable copy, so the source
            // object is not kept by reference.
            set { operating = new ScopeOperatingSerializable(value); }
        }

        public List<ScopeChartSerializable> Charts
        {
            get { return charts; }
            set { charts = value; }
        }

        [XmlIgnore]
        List<IScopeChart> IScopeView.Charts
        {
            // The getter returns a new list each time, so adding or removing items on that list
            // does not change the stored charts.
            get { return charts.ConvertAll<IScopeChart>(
                new Converter<ScopeChartSerializable, IScopeChart>(scs => { return scs ; })); }
            // A null list assigned through the interface throws a NullReferenceException inside
            // ConvertAll.
            set { charts = value.ConvertAll<ScopeChartSerializable>(
                new Converter<IScopeChart, ScopeChartSerializable>(ichart => { return new ScopeChartSerializable(ichart); })); }
        }

        public ScopeTriggerModuleSerializable TriggerModule
        {
            get { return triggerModule; }
            set { triggerModule = value; }
        }

        [XmlIgnore]
        ITriggerModule IScopeView.TriggerModule
        {
            get { return triggerModule; }
            set { triggerModule = new ScopeTriggerModuleSerializable(value); }
        }

		/// <summary>
		/// Serializable variant of <see cref="IScopeView.SortPriority"/>.
		/// </summary>
		public int SortPriority
		{
			get { return sortPriority; }
			set { sortPriority = value; }
		}
        #endregion //properties
    }

    /// <summary>
    /// The operating settings.
    /// </summary>
    [Serializable()]
    public class ScopeOperatingSerializable : IScopeOperating
    {
        private long recordTime;
        private string mainDataFolder;
        private RunMode runMode;
        private StopMode stopMode;
        private bool serverUseFileStore;
        private string comment;

        #region constructors

        public ScopeOperatingSerializable()
        {
            mainDataFolder = "default";
            // A value of 36000000000 ticks of 100 ns each equals 3600 s.
            recordTime = 36000000000; // = 1 hour
            runMode = RunMode.ClientStart;
            serverUseFileStore = true;
            stopMode = StopMode.AutoStop;
            comment = "";
        }

        /// <summary>
        /// This constructor does not run the default constructor, so mainDataFolder and the other
        /// fields take only the copied values.
        /// </summary>
        public ScopeOperatingSerializable(IScopeOperating iops)
        {
            this.DataFileName = iops.DataFileName;
            this.RecordTime = iops.RecordTime;
            this.RunMode = iops.RunMode;
            this.ServerUseFileStore = iops.ServerUseFileStore;
            this.StopMode = iops.StopMode;
            this.Comment = iops.Comment;
        }

        #endregion //constructors

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.RecordTime"/>
        /// and implements <see cref="IScopeOperating.RecordTime"/>.
        /// </summary>
        public long RecordTime
        {
            get { return recordTime; }
            set { recordTime = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.DataFileName"/>
        /// and implements <see cref="IScopeOperating.DataFileName"/>.
        /// </summary>
        public string DataFileName
        {
            get { return mainDataFolder; }
            set { mainDataFolder = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.RunMode"/>
        /// and implements <see cref="IScopeOperating.RunMode"/>.
        /// </summary>
        public RunMode RunMode
        {
            get { return runMode; }
            set { runMode = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.StopMode"/>
        /// and implements <see cref="IScopeOperating.StopMode"/>.
        /// </summary>
        public StopMode StopMode
        {
            get { return stopMode; }
            set { stopMode = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.ServerUseFileStore"/>
        /// and implements <see cref="IScopeOperating.ServerUseFileStore"/>.
        /// </summary>
        public bool ServerUseFileStore
        {
            get { return serverUseFileStore; }
            set { serverUseFileStore = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeOperating.Comment"/>
        /// and implements <see cref="IScopeOperating.Comment"/>.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        #endregion //properties
    }

    /// <summary>
    /// The container class holding the related settings of a chart.
    /// </summary>
    [Serializable()]
    public class ScopeChartSerializable : IScopeChart
    {
        private string name;
        private Guid guid;
        private ScopeChartStyleSerializable style;
        private ScopeXAxisSerializable xAxis;
        private List<ScopeYAxisSerializable> yAxes;
        private ScopeCursorModuleSerializable cursorModule;
        private ScopeChartOperatingSerializable operating;
        /// <summary>
        /// The type name keeps its lowercase spelling as declared elsewhere. Its values are written
        /// as text and must match what ChageChartType produces, such as XT.
        /// </summary>
        private scopeDisplayModes chartType;

		private int sortPriority;

		#region constructors

        /// <summary>
        /// Constructs an
        /// <see cref="ScopeChartSerializable"/>.
        /// </summary>
        public ScopeChartSerializable()
        {
            cursorModule = new ScopeCursorModuleSerializable();
            operating = new ScopeChartOperatingSerializable();
            style = new ScopeChartStyleSerializable();
            xAxis = new ScopeXAxisSerializable();
            yAxes = new List<ScopeYAxisSerializable>();
            chartType = scopeDisplayModes.XT;
            name = "Chart";
            guid = Guid.NewGuid();
            sortPriority = -1;
        }

        /// <summary>
        /// Constructs an
        /// <see cref="ScopeChartSerializable"/> from an
        /// <see cref="IScopeChart"/>.
        /// </summary>
        /// <param name="icrt">The <see cref="IScopeChart"/> to convert from.</param>
        public ScopeChartSerializable(IScopeChart icrt)
        {
            this.ChartType = icrt.ChartType;
            ((IScopeChart)this).CursorModule = icrt.CursorModule;
            this.Name = icrt.Name;
            // The GUID is copied from the source chart, so the copy keeps the same identity
            // instead of getting a new one.
            this.GUID = icrt.GUID;
            ((IScopeChart)this).Operating = icrt.Operating;
            ((IScopeChart)this).Style = icrt.Style;
            ((IScopeChart)this).XAxis = icrt.XAxis;
            ((IScopeChart)this).YAxes = icrt.YAxes;
			this.SortPriority = icrt.SortPriority;
		}
        #endregion

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.Name"/>
        /// and implements <see cref="IScopeChart.Name"/>.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.GUID"/>
        /// and implements <see cref="IScopeChart.GUID"/>.
        /// </summary>
        public Guid GUID
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.Style"/>
        /// and implements <see cref="IScopeChart.Style"/>.
        /// </summary>
        public ScopeChartStyleSerializable Style
        {
            get { return style; }
            set { style = value; }
        }

        [XmlIgnore]
        IScopeChartStyle IScopeChart.Style
        {
            // The getter returns the stored instance itself, so changes made through it affect
            // this object.
            get { return style; }
            set { style = new ScopeChartStyleSerializable(value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.XAxis"/>
        /// and implements <see cref="IScopeChart.XAxis"/>.
        /// </summary>
        public ScopeXAxisSerializable XAxis
        {
            get { return xAxis; }
            set { xAxis = value; }
        }

        [XmlIgnore]
        IScopeXAxis IScopeChart.XAxis
        {
            get { return xAxis; }
            set { xAxis = new ScopeXAxisSerializable(value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.YAxes"/>
        /// and implements <see cref="IScopeChart.YAxes"/>.
        /// </summary>
        public List<ScopeYAxisSerializable> YAxes
        {
            get { return yAxes; }
            set { yAxes = value; }
        }

        [XmlIgnore]
        List<IScopeYAxis> IScopeChart.YAxes
        {
            get
            {
                return yAxes.ConvertAll<IScopeYAxis>(
                    new Converter<ScopeYAxisSerializable, IScopeYAxis>(
                        sax => { return sax; }));
            }

            set
            {
                yAxes = value.ConvertAll<ScopeYAxisSerializable>(
                    new Converter<IScopeYAxis, ScopeYAxisSerializable>(iax => { return new ScopeYAxisSerializable(iax); }));
            }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.CursorModule"/>
        /// and implements <see cref="IScopeChart.CursorModule"/>.
        /// </summary>
        public ScopeCursorModuleSerializable CursorModule
        {
            get { return cursorModule; }
            set { cursorModule = value; }
        }

        [XmlIgnore]
        IScopeCursorModule IScopeChart.CursorModule
        {
            get { return cursorModule; }
            set { cursorModule = new ScopeCursorModuleSerializable(value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.Operating"/>
        /// and implements <see cref="IScopeChart.Operating"/>.
        /// </summary>
        public ScopeChartOperatingSerializable Operating
        {
            get { return operating; }
            set { operating = value; }
        }

        [XmlIgnore]
        IScopeChartOperating IScopeChart.Operating
        {
            get { return operating; }
            set { operating = new ScopeChartOperatingSerializable (value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChart.ChartType"/>
        /// and implements <see cref="IScopeChart.ChartType"/>.
        /// </summary>
        public scopeDisplayModes ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        [XmlIgnore]
        scopeDisplayModes IScopeChart.ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

		/// <summary>
		/// Serializable variant of <see cref="IScopeChart.SortPriority"/>.
		/// </summary>
		public int SortPriority
		{
			get { return sortPriority; }
			set { sortPriority = value; }
		}
        #endregion
    }

    /// <summary>
    /// The style settings of the chart.
    /// </summary>
    [Serializable()]
    public class ScopeChartStyleSerializable : IScopeChartStyle
    {
        private int backgroundColorValue;
        private int borderColorValue;
        private bool isSmooth;
        private int smoothTime;
        private bool yZoom;
        private bool stackedYAxes;
        private bool legend;
        private bool visibleToolstrip;
        private bool visibleTimestrip;
        private long baseTime;
        private string comment;
        private bool scaleOnZoom;

        private bool autoStartOnRecord;

        private System.Drawing.Size buttonSize;

        private float toolStripFontSize;

        private float timeStripFontSize;

        private ButtonsEnabled enabledButtons;

        private TimesEnabled enabledTimeLabels;

        private bool showName;

        #region constructors

        public ScopeChartStyleSerializable()
        {
            backgroundColorValue = System.Drawing.Color.White.ToArgb();
            // The border color starts as white as well, the same as the background.
            borderColorValue = System.Drawing.Color.White.ToArgb();
            isSmooth = false;
            legend = false;
            smoothTime = 100;
            stackedYAxes = false;
            visibleTimestrip = true;
            visibleToolstrip = true;
            yZoom = true;
            // A value of 100000000 ticks of 100 ns each equals 10 s.
            baseTime = 100000000;
            comment = "";
            scaleOnZoom = true;
            autoStartOnRecord = true;
            buttonSize = new System.Drawing.Size(16,16);
            toolStripFontSize = 8.25F;
            timeStripFontSize = 8.25F;
            enabledButtons = ButtonsEnabled.RunButton |
                ButtonsEnabled.PauseButton |
                ButtonsEnabled.Splitter1 |
                ButtonsEnabled.DisplaywidthTextBox |
                ButtonsEnabled.Splitter2 |
                ButtonsEnabled.ScrollBackBig |
                ButtonsEnabled.ScrollBackSmall |
                ButtonsEnabled.ScrollForwardSmall |
                ButtonsEnabled.ScrollForwardBig |
                ButtonsEnabled.Splitter3 |
                ButtonsEnabled.PositionTextBox |
                ButtonsEnabled.Splitter4 |
                ButtonsEnabled.UndoButton |
                ButtonsEnabled.RedoButton |
                ButtonsEnabled.Splitter5 |
                ButtonsEnabled.CursorButton |
                ButtonsEnabled.PanButton |
                ButtonsEnabled.ZoomButton |
                ButtonsEnabled.UnzoomButton;

            enabledTimeLabels =
                TimesEnabled.StartTimeLabel |
                TimesEnabled.Splitter1 |
                TimesEnabled.EndTimeLabel |
                TimesEnabled.Splitter2 |
                TimesEnabled.PositionLabel |
                TimesEnabled.Splitter3 |
                TimesEnabled.AbsTimeLabel |
                TimesEnabled.Splitter4 |
                TimesEnabled.DateLabel;
            showName = false;
        }

        /// <summary>
        /// IScopeChartStyle has no Legend flag, so it is taken only from another
        /// ScopeChartStyleSerializable; a style created from any other interface has Legend false.
        /// </summary>
        public ScopeChartStyleSerializable(IScopeChartStyle istyle)
        {
            if (istyle is ScopeChartStyleSerializable)
                this.Legend = ((ScopeChartStyleSerializable)istyle).Legend;
            this.BackgroundColorValue = istyle.BackgroundColorValue;
            this.BorderColorValue = istyle.BorderColorValue;
            this.IsSmooth = istyle.IsSmooth;
            this.SmoothTime = istyle.SmoothTime;
            this.StackedYAxes = istyle.StackedYAxes;
            this.VisibleTimestrip = istyle.VisibleTimestrip;
            this.VisibleToolstrip = istyle.VisibleToolstrip;
            this.YZoom = istyle.YZoom;
            // Writes the field directly; the BaseTime property setter does nothing more than this.
            this.baseTime = istyle.BaseTime;
            this.Comment = istyle.Comment;
            this.ScaleOnZoom = istyle.ScaleOnZoom;
            this.AutoStartOnRecord = istyle.AutoStartOnRecord;
            this.ButtonSize = istyle.ButtonSize;
            this.TimeStripFontSize = istyle.TimeStripFontSize;
            this.ToolStripFontSize = istyle.ToolStripFontSize;
            this.EnabledButtons = istyle.EnabledButtons;
            this.EnabledTimeLabels = istyle.EnabledTimeLabels;
            this.ShowName = istyle.ShowName;
        }

        #endregion //constructors

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.BackgroundColorValue"/>
        /// and implements <see cref="IScopeChartStyle.BackgroundColorValue"/>.
        /// </summary>
        public int BackgroundColorValue
        {
            get { return backgroundColorValue; }
            set { backgroundColorValue = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.BorderColorValue"/>
        /// and implements <see cref="IScopeChartStyle.BorderColorValue"/>.
        /// </summary>
        public int BorderColorValue
        {
            get { return borderColorValue; }
            set { borderColorValue = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.IsSmooth"/>
        /// and implements <see cref="IScopeChartStyle.IsSmooth"/>.
        /// </summary>
        public bool IsSmooth
        {
            get { return isSmooth; }
            set { isSmooth = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.SmoothTime"/>
        /// and implements <see cref="IScopeChartStyle.SmoothTime"/>.
        /// </summary>
        public int SmoothTime
        {
            get { return smoothTime; }
            set { smoothTime = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.YZoom"/>
        /// and implements <see cref="IScopeChartStyle.YZoom"/>.
        /// </summary>
        public bool YZoom
        {
            get { return yZoom; }
            set { yZoom = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.StackedYAxes"/>
        /// and implements <see cref="IScopeChartStyle.StackedYAxes"/>.
        /// </summary>
        public bool StackedYAxes
        {
            get { return stackedYAxes; }
            set { stackedYAxes = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.Legend"/>
        /// and implements <see cref="IScopeChartStyle.Legend"/>.
        /// </summary>
        public bool Legend
        {
            get { return legend; }
            set { legend = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.VisibleToolstrip"/>
        /// and implements <see cref="IScopeChartStyle.VisibleToolstrip"/>.
        /// </summary>
        public bool VisibleToolstrip
        {
            get { return visibleToolstrip; }
            set { visibleToolstrip = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.VisibleTimestrip"/>
        /// and implements <see cref="IScopeChartStyle.VisibleTimestrip"/>.
        /// </summary>
        public bool VisibleTimestrip
        {
            get { return visibleTimestrip; }
            set { visibleTimestrip = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.BaseTime"/>
        /// and implements <see cref="IScopeChartStyle.BaseTime"/>.
        /// </summary>
        public long BaseTime
        {
            get { return baseTime; }
            set { baseTime = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.Comment"/>
        /// and implements <see cref="IScopeChartStyle.Comment"/>.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.ScaleOnZoom"/>
        /// and implements <see cref="IScopeChartStyle.ScaleOnZoom"/>.
        /// </summary>
        public bool ScaleOnZoom
        {
            get { return scaleOnZoom; }
            set { scaleOnZoom = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.AutoStartOnRecord"/>
        /// and implements <see cref="IScopeChartStyle.AutoStartOnRecord"/>.
        /// </summary>
        public bool AutoStartOnRecord
        {
            get { return autoStartOnRecord; }
            set { autoStartOnRecord = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.ButtonSize"/>
        /// and implements <see cref="IScopeChartStyle.ButtonSize"/>.
        /// </summary>
        public System.Drawing.Size ButtonSize
        {
            get { return buttonSize; }
            set { buttonSize = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.ToolStripFontSize"/>
        /// and implements <see cref="IScopeChartStyle.ToolStripFontSize"/>.
        /// </summary>
        public float ToolStripFontSize
        {
            get { return toolStripFontSize; }
            set { toolStripFontSize = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.TimeStripFontSize"/>
        /// and implements <see cref="IScopeChartStyle.TimeStripFontSize"/>.
        /// </summary>
        public float TimeStripFontSize
        {
            get { return timeStripFontSize; }
            set { timeStripFontSize = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.EnabledButtons"/>
        /// and implements <see cref="IScopeChartStyle.EnabledButtons"/>.
        /// </summary>
        public ButtonsEnabled EnabledButtons
        {
            get { return enabledButtons; }
            set { enabledButtons = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.EnabledTimeLabels"/>
        /// and implements <see cref="IScopeChartStyle.EnabledTimeLabels"/>.
        /// </summary>
        public TimesEnabled EnabledTimeLabels
        {
            get { return enabledTimeLabels; }
            set { enabledTimeLabels = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeChartStyle.ShowName"/>
        /// and implements <see cref="IScopeChartStyle.ShowName"/>.
        /// </summary>
        public bool ShowName
        {
            get { return showName; }
            set { showName = value; }
        }

        #endregion
    }

    /// <summary>
    /// The scope x-axis.
    /// </summary>
    [Serializable()]
    public class ScopeXAxisSerializable : IScopeXAxis
    {
        private ScopeXAxisStyleSerializable style;

        private int sortPriority;

        #region constructors

        public ScopeXAxisSerializable()
        {
            style = new ScopeXAxisStyleSerializable();
            sortPriority = -1;
        }

        public ScopeXAxisSerializable(IScopeXAxis iaxis)
        {
            ((IScopeXAxis)this).Style = iaxis.Style;
            SortPriority = iaxis.SortPriority;
        }
        #endregion //constructors

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxis.Style"/>
        /// and implements <see cref="IScopeXAxis.Style"/>.
        /// </summary>
        public ScopeXAxisStyleSerializable Style
        {
            get { return style; }
            set { style = value; }
        }

        [XmlIgnore]
        IScopeXAxisStyle IScopeXAxis.Style
        {
            get { return style; }
            set { style = new ScopeXAxisStyleSerializable(value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxis.SortPriority"/>.
        /// </summary>
        public int SortPriority
        {
            get { return sortPriority; }
            set { sortPriority = value; }
        }

        #endregion
    }

    [Serializable()]
    public class ScopeXAxisStyleSerializable : IScopeXAxisStyle
    {
        private int colorValue;
        private bool useGrid;
        private int ticks;
        private int lineWidth;
        private int gridColorValue;
        private int gridLineWidth;
        private bool useSubGrid;
        private int subDivisions;
        private string comment;

        #region constructors

        public ScopeXAxisStyleSerializable()
        {
            colorValue = System.Drawing.Color.Black.ToArgb();
            lineWidth = 1;
            ticks = 10;
            useGrid = true;
            gridColorValue = System.Drawing.Color.Black.ToArgb();
            gridLineWidth = 1;
            useSubGrid = false;
            subDivisions = 5;
            comment = "";
        }

        /// <summary>
        /// The constructor copies each value from the source style into this object.
        /// </summary>
        public ScopeXAxisStyleSerializable(IScopeXAxisStyle istyle)
        {
            ColorValue = istyle.ColorValue;
            LineWidth = istyle.LineWidth;
            Ticks = istyle.Ticks;
            UseGrid = istyle.UseGrid;
            GridColorValue = istyle.GridColorValue;
            GridLineWidth = istyle.GridLineWidth;
            this.useSubGrid = istyle.UseSubGrid;
            this.subDivisions = istyle.SubDivisions;
            Comment = istyle.Comment;
        }
        #endregion //constructors

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.ColorValue"/>
        /// and implements <see cref="IScopeXAxisStyle.ColorValue"/>.
        /// </summary>
        public int ColorValue
        {
            get { return colorValue; }
            set { colorValue = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.UseGrid"/>
        /// and implements <see cref="IScopeXAxisStyle.UseGrid"/>.
        /// </summary>
        public bool UseGrid
        {
            get { return useGrid; }
            set { useGrid = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.Ticks"/>
        /// and implements <see cref="IScopeXAxisStyle.Ticks"/>.
        /// </summary>
        public int Ticks
        {
            get { return ticks; }
            set { ticks = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.LineWidth"/>
        /// and implements <see cref="IScopeXAxisStyle.LineWidth"/>.
        /// </summary>
        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.GridColorValue"/>
        /// and implements <see cref="IScopeXAxisStyle.GridColorValue"/>.
        /// </summary>
        public int GridColorValue
        {
            get { return gridColorValue; }
            set { gridColorValue = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.GridLineWidth"/>
        /// and implements <see cref="IScopeXAxisStyle.GridLineWidth"/>.
        /// </summary>
        public int GridLineWidth
        {
            get { return gridLineWidth; }
            set { gridLineWidth = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.UseSubGrid"/>
        /// and implements <see cref="IScopeXAxisStyle.UseSubGrid"/>.
        /// </summary>
        public bool UseSubGrid
        {
            get { return useSubGrid; }
            set { useSubGrid = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.SubDivisions"/>
        /// and implements <see cref="IScopeXAxisStyle.SubDivisions"/>.
        /// </summary>
        public int SubDivisions
        {
            get { return subDivisions; }
            set { subDivisions = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeXAxisStyle.Comment"/>
        /// and implements <see cref="IScopeXAxisStyle.Comment"/>.
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        #endregion //properties
    }

    /// <summary>
    /// A scope y-axis.
    /// </summary>
    [Serializable()]
    public class ScopeYAxisSerializable : IScopeYAxis
    {
        private string name;
        private ScopeYAxisStyleSerializable style;
        private List<ScopeChannelSerializable> channels;

        private int sortPriority;

        #region constructors

        public ScopeYAxisSerializable()
        {
            channels = new List<ScopeChannelSerializable>();
            style = new ScopeYAxisStyleSerializable();
            name = "Axis";
            sortPriority = -1;
        }

        /// <summary>
        /// The channels are converted with the interface setter, so each one becomes a new
        /// ScopeChannelSerializable.
        /// </summary>
        public ScopeYAxisSerializable(IScopeYAxis iaxis)
        {
            ((IScopeYAxis)this).Channels = iaxis.Channels;
            this.Name = iaxis.Name;
            ((IScopeYAxis)this).Style = iaxis.Style;
            SortPriority = iaxis.SortPriority;
        }
        #endregion //constructors

        #region properties

        /// <summary>
        /// Serializable variant of <see cref="IScopeYAxis.Name"/>
        /// and implements <see cref="IScopeYAxis.Name"/>.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeYAxis.Style"/>
        /// and implements <see cref="IScopeYAxis.Style"/>.
        /// </summary>
        public ScopeYAxisStyleSerializable Style
        {
            get { return style; }
            set { style = value; }
        }

        [XmlIgnore]
        IScopeYAxisStyle IScopeYAxis.Style
        {
            get { return style; }
            set { style = new ScopeYAxisStyleSerializable(value); }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeYAxis.Channels"/>
        /// and implements <see cref="IScopeYAxis.Channels"/>.
        /// </summary>
        public List<ScopeChannelSerializable> Channels
        {
            get { return channels; }
            set { channels = value; }
        }

        [XmlIgnore]
        List<IScopeChannel> IScopeYAxis.Channels
        {
            get
            {
                return channels.ConvertAll<IScopeChannel>(new Converter<ScopeChannelSerializable, IScopeChannel>(scs => { return scs; } ));
            }
            set
            {
                // Each channel is replaced by a new serializable copy, so later changes to the
                // source channels do not reach this axis.
                channels = value.ConvertAll<ScopeChannelSerializable>
                    (new Converter<IScopeChannel, ScopeChannelSerializable>
                    (isc => { return new ScopeChannelSerializable(isc); }));
            }
        }

        /// <summary>
        /// Serializable variant of <see cref="IScopeYAxis.SortPriority"/>.
        /// </summary>
        public int SortPriority
        {
            get { return sortPriority; }
            set { sortPriority = value; }
        }

        #endregion
    }
}
