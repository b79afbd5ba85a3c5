using System;
using System.Collections.Generic;
using CenterSpace.NMath.Core;

namespace PRITEVEL
{
    /// <summary>
    /// The types of the main window's fields that a saved case keeps: the signals, the settings
    /// and the results. Controls are not among them; their values go to form.xml.
    /// </summary>
    public static class BravaTro
    {
        public static IList<Type> ToSaveTypeList = new List<Type>
        {
            typeof(double), typeof(int), typeof(bool), typeof(string), typeof(DateTime),
            typeof(double[]), typeof(string[]),
            typeof(List<int>), typeof(List<double>), typeof(List<string>), typeof(List<double[]>),
            typeof(List<string[]>), typeof(List<List<double>>), typeof(List<List<List<double>>>),
            typeof(DoubleMatrix), typeof(DoubleVector), typeof(List<DoubleMatrix>),
            typeof(List<DoubleVector>), typeof(List<List<DoubleVector>>)
        };
    }
}
