namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Specifies an orientation that can be used for a graphical element.
    /// </summary>
    public enum RenderOrientation
    {
        /// <summary>
        /// The vertical orientation.   
        /// </summary>
        Vertical,
        /// <summary>
        /// The horizontal orientation.  
        /// </summary>
        Horizontal
    } 

}
