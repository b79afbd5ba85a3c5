/*
 * Provides fixed coefficient tables as static double arrays, each holding one row of four values.
 */
namespace OscillationMonitoringSystem.coefDPSS
{
    public static class Constant
    {
       /// <summary>
       /// In every row the third and fourth values sum to 1, for example 0.9032 + 0.0968.
       /// </summary>
       public static double[,] coefficientDPSS_5400_nw3 = new double[,]{{ 0.9966,-0.9964,0.9032,0.0968, },};
       public static double[,] coefficientDPSS_7200_nw3 = new double[,]{{ 0.9947,-0.9944,0.7693,0.2307, },};
       public static double[,] coefficientDPSS_18000_nw3 = new double[,]{{ 0.9862,-0.9854,0.2266,0.7734, },};
       public static double[,] coefficientDPSS_9000_nw3 = new double[,]{{ 0.9925,-0.9920,0.6178,0.3822, },};
    }
}
