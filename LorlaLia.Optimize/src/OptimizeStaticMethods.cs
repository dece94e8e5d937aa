namespace LorlaLia.Optimize
{
    public static class OptimizeStaticMethods
    {
        /// <summary>
        /// The share of the sheet area left unused, as a fraction: 6 m² with 4.5 m² used gives
        /// 0.25. No sheet area gives no wastage.
        /// </summary>
        public static double CalculateWastage(double sheetAreaTotal, double sheetAreaUsed)
        {
            return sheetAreaTotal > 0 ? (sheetAreaTotal - sheetAreaUsed) / sheetAreaTotal : 0;
        }
    }
}
