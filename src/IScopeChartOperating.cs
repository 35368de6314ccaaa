namespace TwinCAT.Scope2.Communications
{
    /// <summary>
    /// The interface representing a scopechart operating.
    /// </summary>
    public interface IScopeChartOperating
    {
        /// <summary>
        /// Gets or sets the width of the display in 100 ns ticks.
        /// </summary>
        long DisplayWidth
        {
            // For example, 10 s is 10 × ScopeTimes.Second = 100000000 ticks.
            get;
            set;
        }
    }
}
