namespace LorlaLia.Settings
{
    #region

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Prism event raised through the event aggregator when the unit type changes. The object
    /// payload carries no fixed type, so subscribers must not rely on its contents.
    /// </summary>
    public class UnitTypeChangedEvent : CompositePresentationEvent<object>
    {
        #region  Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitTypeChangedEvent"/> class.
        /// </summary>
        public UnitTypeChangedEvent()
        {
        }

        #endregion
    }
}
