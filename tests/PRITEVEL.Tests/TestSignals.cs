using System;
using System.Reflection;
using CenterSpace.NMath.Core;

namespace PRITEVEL.Tests
{
    /// <summary>
    /// Synthetic PMU data and reflection access to the main window's private members.
    /// </summary>
    static class TestSignals
    {
        public const int Fs = 30;

        /// <summary>
        /// A damped oscillation of the given frequency and damping ratio on each channel, with
        /// amplitude 1 + ch/2, phase ch·0.6 rad and a DC offset, starting at sample start.
        /// </summary>
        public static DoubleMatrix Damped(int channels, int samples, double f = 0.5, double zeta = 0.05, int start = 0, double noise = 0)
        {
            Random random = new Random(1);
            double omega = 2 * Math.PI * f;
            double sigma = -zeta * omega / Math.Sqrt(1 - zeta * zeta);
            DoubleMatrix data = new DoubleMatrix(channels, samples);
            for (int ch = 0; ch < channels; ch++)
                for (int i = 0; i < samples; i++)
                {
                    double t = (double)(i - start) / Fs;
                    double wave = i < start ? 0 : (1 + ch / 2.0) * Math.Exp(sigma * t) * Math.Cos(omega * t + ch * 0.6);
                    data[ch, i] = 100 + ch + wave + noise * (random.NextDouble() - 0.5);
                }
            return data;
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
