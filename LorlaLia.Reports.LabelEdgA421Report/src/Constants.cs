namespace LorlaLia.Core
{
    /// <summary>
    /// Unit factors for laying out pages.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Points in a centimetre: 72 points to the inch, 2.54 centimetres to the inch.
        /// </summary>
        public const float CM_TO_POINTS = 72f / 2.54f;
    }
}
