namespace LorlaLia.Settings.Entity
{
    #region using

    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     The SettingsOptimizationRenderOffset class implements the
    ///     ISettingsOptimizationRenderOffset interface.
    ///     It is using by the SettingsIO class to return object which contains
    ///     settings that contains the preview offset.
    /// </summary>
    /// <remarks>
    ///     SettingsIO -- returns --> SettingsOptimizationRenderOffset
    /// </remarks>
    public class SettingsOptimizationRenderOffset : ISettingsOptimizationRenderOffset
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="SettingsOptimizationRenderOffset" /> class.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizationRenderOffset interface.
        /// </remarks>
        public SettingsOptimizationRenderOffset() : this(80, 80) { }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="SettingsOptimizationRenderOffset" /> class.
        /// </summary>
        /// <param name="positionX">The position x.</param>
        /// <param name="positionY">The position y.</param>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsOptimizationRenderOffset interface.
        /// </remarks>
        public SettingsOptimizationRenderOffset(int positionX, int positionY)
        {
            // The setters are private, so these two values are fixed once the constructor runs; a
            // changed offset needs a new instance. The parameterless constructor chains here with
            // 80 for both axes, which is therefore the offset any caller gets when none is given.
            XPosition = positionX;
            // Nothing checks the range, so zero or negative values are stored as given.
            YPosition = positionY;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the offset position in the x axis.
        /// </summary>
        public int XPosition { get; private set; }

        /// <summary>
        ///     Gets the offset position in the y axis.
        /// </summary>
        public int YPosition { get; private set; }

        #endregion
    }
}
