using System.Collections.Generic;
using CenterSpace.NMath.Core;
using Xunit;

namespace PRITEVEL.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// Runs one engine the way timer1 does (preprocess, identify, CalculateOutput) on a clean
        /// 0.5 Hz, 5 % mode and returns the frequency and damping ratio of the largest mode.
        /// </summary>
        static double[] Identify(int engine)
        {
            int n = 10 * TestSignals.Fs, channels = 3;
            // Prony reads the frequency limit from the main window and Fs from frmMain.
            Program.frmmain = new frmMain();
            Program.frmmain.FreqUp = 2;
            frmMain.Fs = TestSignals.Fs;
            DoubleMatrix data = TestSignals.Damped(channels, n);
            List<double> maxAbs, dc;
            CommonModule.DataPreprocess(ref data, n, channels, true, true, false, out maxAbs, out dc);
            DoubleComplexVector z;
            bool success;
            int modeNum;
            if (engine == 0)
                ModelAnalysisEngine.PronyFunction(data, n, channels, 125, out z, out success, out modeNum);
            else if (engine == 1)
                ModelAnalysisEngine.MatrixPencilFunction(data, n, channels, out modeNum, out z, out success, 0.1);
            else if (engine == 2)
                ModelAnalysisEngine.HTLStackFunction(data, n, channels, out modeNum, out z, out success, 0.1);
            else
                ModelAnalysisEngine.ERAFunction(data, n, channels, out modeNum, out z, out success, 0.1);
            Assert.True(success);
            DoubleMatrix amplitude = new DoubleMatrix(channels, modeNum), angle = new DoubleMatrix(channels, modeNum);
            DoubleVector damping = new DoubleVector(modeNum), frequency = new DoubleVector(modeNum), ratio = new DoubleVector(modeNum);
            CommonModule.CalculateOutput(data, n, channels, modeNum, z, 1.0 / TestSignals.Fs, ref amplitude, ref angle, ref damping, ref frequency, ref ratio, out success, 0.0001);
            Assert.True(success);
            int best = 0;
            for (int m = 0; m < modeNum; m++)
                if (frequency[m] > 0 && amplitude[0, m] > amplitude[0, best])
                    best = m;
            return new[] { frequency[best], ratio[best] };
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void Each_method_gives_back_the_damped_mode(int engine)
        {
            double[] mode = Identify(engine);
            Assert.InRange(mode[0], 0.49, 0.51);
            Assert.InRange(mode[1], 0.045, 0.055);
        }
    }
}
