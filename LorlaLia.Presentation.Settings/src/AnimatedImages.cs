namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Image names of the piece rotation and edging choices.
    /// </summary>
    public static class AnimatedImages
    {
        public const string JobIndicatorRotationNone = "JobIndicatorRotationNone";
        public const string JobIndicatorRotationRotate = "JobIndicatorRotationRotate";
        public const string JobIndicatorRotationGrain = "JobIndicatorRotationGrain";
        public const string JobIndicatorEdgeIn = "JobIndicatorEdgeIn";
        public const string JobIndicatorEdgeOut = "JobIndicatorEdgeOut";
    }
}
