using System.Collections.Generic;

namespace Display
{
    /// <summary>
    /// The values the Display forms share: the mode-shape rows of a run (one list per result,
    /// one value per channel), the mode's frequency and time text, the result columns saved to
    /// CSV, the time/frequency series and the averaging-filter options.
    /// </summary>
    public static class DisplayMain
    {
        public static List<List<double>> Magnitude = new List<List<double>>();
        public static List<List<double>> Angle = new List<List<double>>();
        public static List<List<double>> MSID = new List<List<double>>();
        public static double ModeFre;
        public static string timeinfo = "";
        public static List<double> MeanSTDforSave = new List<double>();
        public static List<string> timeForSave = new List<string>();
        public static List<double> freqForSave = new List<double>();
        public static List<double> dampForSave = new List<double>();
        public static List<double> ConfForSave = new List<double>();
        public static List<double> EnergyForSave = new List<double>();
        public static List<double> time = new List<double>();
        public static List<double> Frequency = new List<double>();
        public static int AverageIndex = 3;
        public static double AverageExponent;
        public static bool AveragingFilter = true, RecursiveFilter = true, FastStartFilter, WeightedMovingAverageFilter;
    }
}
