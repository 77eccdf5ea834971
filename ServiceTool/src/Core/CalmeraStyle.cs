namespace ServiceTool
{
    /// <summary>Column values shared by the service-data rows (DataSets.13).</summary>
    public static class CalmeraStyle
    {
        /// <summary>Values of the Bitset column: None (-1) reads the whole value.</summary>
        public enum LineEnd { None = -1, SinglePumpOrMaster = 6 }

        /// <summary>Values of the parameterEinheit column.</summary>
        public static class LineNr
        {
            public const int doc = 54;
        }
    }
}
