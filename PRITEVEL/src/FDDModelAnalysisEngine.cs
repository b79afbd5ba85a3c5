/*
 * Estimates oscillation modes of multichannel data by frequency domain decomposition. FDDFunction
 * multiplies each channel by the rows of m_coefficientDPSS, turns the squared FFT magnitudes into
 * per-channel and total spectra, and picks peaks. For each peak it isolates a band from the
 * channels that pass its tests, inverse-transforms that band and hands the samples to
 * ModelAnalysisEngine routines for pole fitting. dpssfunc builds such a row-per-taper matrix:
 * tridieig bisects the eigenvalues and tridisolve and norm run inverse iteration, while fftfilt is
 * an FFT overlap-add filter. FDDFunction reads its settings from static members of frmMain, and it
 * changes m_nfft and two history lists there.
 */
using CenterSpace.NMath.Core;
using System;
using System.Collections.Generic;
namespace PRITEVEL
{
    /// <summary>
    /// Holds only static methods and no fields, so each call's state lives in its arguments, its
    /// locals and the frmMain members that FDDFunction reads and updates.
    /// </summary>
    public static class FDDModelAnalysisEngine
    {

        #region Methods

        /// <summary>
        /// Returns a p-by-N matrix whose rows are the p = max(1, min(round(2*NW), N)) discrete
        /// prolate spheroidal sequences of length N with half-bandwidth W = NW/N, largest
        /// eigenvalue first. For N = 1000 and NW = 4, W = 0.004 and eight rows of 1000 samples come
        /// back. N must be at least 2, because tridieig reads the first of N - 1 Gershgorin rows.
        /// </summary>
        public static DoubleMatrix dpssfunc(int N, double NW)
        {
            double W;
            DoubleVector d;
            DoubleVector e;
            double n;
            int p;
            DoubleVector idx;
            DoubleVector d0;
            DoubleVector e0;
            DoubleVector eigs;
            List<DoubleVector> vi;
            DoubleVector fi;
            DoubleVector ti;
            DoubleVector TEMPv;
            List<DoubleVector> nt;
            DoubleVector sqm1i;
            List<DoubleVector> i;
            int blocksize;

            int Nt;
            DoubleMatrix v;
            W = NW / N;                             // Analytic Band Half-width
            d = new DoubleVector(N);
            e = new DoubleVector(N - 1);

            for (int k = 0; k < N; k++)
            {
                // The diagonal ((N-1-2k)/2)² cos(2πW) and the off-diagonal k(N-k)/2 between rows
                // k-1 and k form the symmetric tridiagonal matrix whose eigenvectors are the
                // sequences, and its largest eigenvalues belong to the best-concentrated ones.
                d[k] = Math.Pow((N - 1 - 2 * k), 2) * 0.25 * Math.Cos(2 * Math.PI * W);
                if (k != 0)
                    e[k - 1] = k * (N - k) / 2.0;
            }
            // The taper count is the rounded time-bandwidth product 2NW, capped at N and raised to
            // at least 1.
            n = Math.Min((Math.Round(2 * N * W)), N);
            p = Math.Max((int)n, 1);
            idx = new DoubleVector(2);
            idx[0] = 1;
            idx[1] = p;
            // d0 is e shifted right by one with a leading zero, the layout tridieig expects, where
            // entry k couples rows k-1 and k.
            d0 = new DoubleVector(N);
            d0[0] = 0.0;
            for (int j = 0; j < N - 1; j++)
            {
                d0[j + 1] = e[j];
            }
            // Asking for eigenvalues N-p+1 through N (1-based, ascending) yields the p largest in
            // ascending order, and the loop below reverses them so index 0 holds the largest.
            e0 = tridieig(d, d0, N - (int)idx[1] + 1, N - (int)idx[0] + 1);
            eigs = new DoubleVector(e0.Length);
            for (int l = 0; l < e0.Length; l++)
                eigs[l] = e0[e0.Length - 1 - l];
            vi = new List<DoubleVector>();
            fi = new DoubleVector(N);
            ti = new DoubleVector(e0.Length);
            // fi runs evenly from 0 to π, so sin((k+1)·fi) gives the k-th inverse iteration a
            // start vector with k interior sign changes, close to the shape of the k-th sequence.
            for (int k = 0; k < N; k++)
                fi[k] = ((double)k / (N - 1)) * Math.PI;
            for (int k = 0; k < e0.Length; k++)
            {
                double V;
                double u = 0;
                TEMPv = new DoubleVector(N);
                DoubleVector x = new DoubleVector(N);
                DoubleVector b = new DoubleVector(N);
                DoubleVector xs;
                DoubleVector xt;
                DoubleVector xn;
                DoubleVector nx;
                // Three rounds of inverse iteration follow: each solves (T - λI)x = previous
                // vector and normalizes the result. Because λ is a computed eigenvalue the system
                // is nearly singular, and each solve strongly amplifies the matching eigenvector.
                for (int br = 0; br < N; br++)
                {
                    b[br] = Math.Sin((k + 1 + idx[0] - 1) * fi[br]);
                    x[br] = d[br] - eigs[k];
                }
                xs = tridisolve(e, x, b, N);
                // tridisolve overwrites its diagonal argument with elimination pivots, so x must
                // be rebuilt as d - λ before every solve, or the next call would solve a different
                // system.
                for (int br = 0; br < N; br++)
                {
                    x[br] = d[br] - eigs[k];
                }
                xt = tridisolve(e, x, norm(xs), N);
                for (int br = 0; br < N; br++)
                {
                    x[br] = d[br] - eigs[k];
                }
                xn = tridisolve(e, x, norm(xt), N);
                nx = norm(xn);

                // The mean of the normalized vector is kept in ti[k], and its sign drives the sign
                // rule for the symmetric sequences below.
                for (int crr = 0; crr < nx.Length; crr++)
                {
                    u += nx[crr];
                    TEMPv[crr] = nx[crr];
                }
                V = u / nx.Length;

                vi.Add(TEMPv);
                ti[k] = V;
            }
            // The eigensolver leaves each vector's sign arbitrary. Sequences at odd 1-based
            // positions (1, 3, ...) are flipped so their mean is positive, and the rest so their
            // second sample is positive. i0 - idx[0] maps the 1-based position to the list index.
            for (int i0 = (int)idx[0]; i0 < (int)idx[1] + 1; i0++)
            {
                if (i0 % 2 != 0)
                {
                    if (ti[i0 - (int)idx[0]] < 0)
                    {
                        for (int j = 0; j < N; j++)
                            vi[i0 - (int)idx[0]][j] = -vi[i0 - (int)idx[0]][j];
                    }
                }
                else
                {
                    if (vi[i0 - (int)idx[0]][1] < 0)
                        vi[i0 - (int)idx[0]] = -vi[i0 - (int)idx[0]];
                }
            }
            nt = new List<DoubleVector>();
            for (int l = 0; l < e0.Length; l++)
            {
                nt.Add(new DoubleVector(N));
                for (int j = 0; j < N; j++)
                {
                    nt[l][j] = vi[l][(N - 1) - j];
                }
            }
            sqm1i = new DoubleVector(N);
            sqm1i[0] = 2 * W;
            for (int i0 = 0; i0 < N - 1; i0++)
            {
                sqm1i[i0 + 1] = 4 * W * Math.Sin(2 * Math.PI * W * (i0 + 1)) / (2 * Math.PI * W * (i0 + 1));
            }
            i = new List<DoubleVector>();
            blocksize = e0.Length;
            for (int j = 0; j < e0.Length; j++)
                i.Add(new DoubleVector(vi[0].Length));
            for (int j = 0; j < e0.Length; j += blocksize)
            {
                Nt = Math.Min(j + blocksize - 1, e0.Length) + 1 - j;
                DoubleVector ind = new DoubleVector(Nt);
                int cont = 0;
                for (int id = j; id < Math.Min(j + blocksize - 1, e0.Length) + 1; id++)
                {
                    ind[cont] = id;
                    cont++;
                }

                for (int b = 0; b < ind.Length; b++)
                {
                    i[(int)ind[b]] = fftfilt(nt[(int)ind[b]], vi[(int)ind[b]]);

                }
            }
            DoubleVector ti1 = new DoubleVector(i.Count);

            for (int j = 0; j < i.Count; j++)
            {
                double x = 0;
                for (int i0 = 0; i0 < i[0].Length; i0++)
                    x += i[j][i0] * sqm1i[(N - 1) - i0];
                ti1[j] = x;
            }

            for (int j = 0; j < ti1.Length; j++)
            {
                if (ti1[j] > 1)
                    ti1[j] = 1;
                if (ti1[j] < 0)
                    ti1[j] = 0;
            }
            // Each taper becomes one row of the result; NMath's Range(0, N - 1) covers columns 0
            // through N-1 inclusive, so the whole row is assigned.
            v = new DoubleMatrix(vi.Count, N);

            Range range = new Range(0, N - 1);
            for (int j = 0; j < vi.Count; j++)
            {
                v[j, range] = vi[j];
            }
            return v;

        }
        /// <summary>
        /// Bisection for eigenvalues m1 through m2 (1-based, ascending) of the symmetric
        /// tridiagonal matrix with diagonal c and off-diagonal b, where b[k] couples rows k-1 and
        /// k. It returns m2 - m1 + 1 values in ascending order and writes zero into the caller's
        /// b[0].
        /// </summary>
        public static DoubleVector tridieig(DoubleVector c, DoubleVector b, int m1, int m2)
        {
            int N;
            DoubleVector b2;
            DoubleVector c1;
            DoubleVector c2;
            double B;
            double A;
            double FUDGE;
            double EPSI;
            double PIVMIN;
            DoubleVector v;
            DoubleVector x2;
            DoubleVector x1;

            N = c.Length;
            // With b[0] zero, b2[0] is zero too, so the first pivot in the Sturm count is simply
            // c[0] - xmid.
            b[0] = 0;
            b2 = new DoubleVector(b.Length);

            for (int k = 0; k < b.Length; k++)
                b2[k] = Math.Pow(b[k], 2);

            // Gershgorin bounds: every eigenvalue lies in some interval c[k] ± (|b[k]| +
            // |b[k+1]|). The loop covers rows 0 to N-2, and the last row, which has only b[N-1],
            // is folded in afterwards, so B and A bracket the whole spectrum.
            c1 = new DoubleVector(N - 1);
            c2 = new DoubleVector(N - 1);
            for (int k = 0; k < N - 1; k++)
            {
                c1[k] = c[k] - Math.Abs(b[k]) - Math.Abs(b[k + 1]);
                c2[k] = c[k] + Math.Abs(b[k]) + Math.Abs(b[k + 1]);
            }

            B = c1[0];
            A = c2[0];
            for (int k = 0; k < N - 1; k++)
            {
                if (c1[k] < B)
                    B = c1[k];
                if (c2[k] > A)
                    A = c2[k];
            }
            B = Math.Min(c[N - 1] - Math.Abs(b[N - 1]), B);
            A = Math.Max(c[N - 1] + Math.Abs(b[N - 1]), A);
            // FUDGE is about double machine epsilon. PIVMIN scales it by the larger bound
            // magnitude and, as EPSI, adds an absolute floor to the stopping test so eigenvalues
            // near zero still converge.
            FUDGE = 2.2204 * Math.Pow(10, -16);
            PIVMIN = FUDGE * Math.Max(A, -B);
            EPSI = PIVMIN;
            v = new DoubleVector(N);

            // v holds upper and x1 lower estimates, indexed by eigenvalue number minus one, and
            // only slots m1-1 through m2-1 are seeded with the Gershgorin bounds.
            x2 = new DoubleVector(m2 - m1 + 1);
            x1 = new DoubleVector(N);


            for (int k = m1 - 1; k < m2; k++)
            {
                v[k] = A;

                x1[k] = B;
            }
            double xatemp = A;
            // Eigenvalues are found from the largest wanted, m2, downward. xatemp only decreases,
            // so each search starts under the eigenvalue just found, and bisection steps that fall
            // between other eigenvalues store bounds for them to narrow later searches.
            for (int j = m2; j > m1 - 1; j--)
            {
                double xl = B;
                // The lower bound comes from the nearest slot at or below j that an earlier step
                // raised above B; if there is none, the search starts at B.
                for (int xui = j; xui > m1 - 1; xui--)
                {
                    if (xl < x1[xui - 1])
                    {
                        xl = x1[xui - 1];
                        break;
                    }
                }
                if (xatemp > v[j - 1])
                    xatemp = v[j - 1];
                while (true)
                {
                    double xmid = (xl + xatemp) / 2;
                    // The loop stops once the bracket is within 2·eps times the sum of its end
                    // magnitudes plus EPSI; ends near 100 stop at a width of about 8.9e-14 plus
                    // EPSI.
                    if (xatemp - xl <= 2 * FUDGE * (Math.Abs(xl) + Math.Abs(xatemp)) + EPSI)
                        break;
                    int sig = 0;
                    double dplus = 1;
                    for (int ik = 0; ik < N; ik++)
                    {
                        double div;
                        if (dplus != 0)
                            div = b2[ik] / dplus;
                        else
                            div = Math.Abs(b[ik]) / FUDGE;
                        dplus = c[ik] - xmid - div;

                        if (dplus < 0)
                            sig = sig + 1;
                    }

                    // Fewer than j eigenvalues below xmid means eigenvalue j lies above it, so
                    // xmid raises its lower bound. xmid is also a lower bound for eigenvalue sig+1
                    // (slot sig) and an upper bound for eigenvalue sig (slot sig-1), and both are
                    // saved. When fewer than m1 lie below, the bound goes to the first wanted
                    // slot.
                    if (sig < j)
                    {
                        if (sig < m1)
                        {
                            xl = xmid;
                            x1[m1 - 1] = xmid;
                        }
                        else
                        {
                            xl = xmid;
                            x1[sig] = xmid;
                            if (v[sig - 1] > xmid)
                                v[sig - 1] = xmid;
                        }
                    }
                    else
                    {
                        // At least j eigenvalues lie below xmid, so eigenvalue j does too and xmid
                        // becomes its upper bound.
                        xatemp = xmid;
                    }
                }
                // The final midpoint is the estimate. It also stays in v, where the next, smaller
                // eigenvalue's search reads it as an upper bound.
                v[j - 1] = (xatemp + xl) / 2;
            }
            int index = 0;
            for (int ui = m1; ui < m2 + 1; ui++)
            {
                x2[index] = v[ui - 1];
                index++;
            }
            return x2;
        }

        /// <summary>
        /// Solves the symmetric tridiagonal system with diagonal b, off-diagonal a (a[i] couples i
        /// and i+1) and right side c for the first d unknowns, by elimination without pivoting. c
        /// is copied, but b is overwritten with the pivots. A zero pivot gives infinite or NaN
        /// entries, since double division does not throw. Example: diagonal [2, 2], off-diagonal
        /// [1] and right side [3, 3] give pivot 2 - 0.5·1 = 1.5, x[1] = 1.5/1.5 = 1 and x[0] = (3 -
        /// 1)/2 = 1.
        /// </summary>
        public static DoubleVector tridisolve(DoubleVector a, DoubleVector b, DoubleVector c, int d)
        {
            int n;
            DoubleVector x;

            n = d;
            x = new DoubleVector(c.Length);
            for (int i = 0; i < c.Length; i++)
                x[i] = c[i];

            for (int i = 0; i < n - 1; i++)
            {
                double xm = a[i] / b[i];
                b[i + 1] = b[i + 1] - xm * a[i];
                x[i + 1] = x[i + 1] - xm * x[i];
            }
            x[n - 1] = x[n - 1] / b[n - 1];
            for (int i = n - 2; i > -1; i--)
                x[i] = (x[i] - a[i] * x[i + 1]) / b[i];
            return x;
        }

        /// <summary>
        /// Scales a in place to unit Euclidean length and returns that same object, so the caller's
        /// vector changes too; [3, 4] becomes [0.6, 0.8]. An all-zero input yields NaN entries.
        /// </summary>
        public static DoubleVector norm(DoubleVector a)
        {
            DoubleVector b = new DoubleVector();

            double sum = 0;
            for (int i = 0; i < a.Length; i++)
            {
                sum += a[i] * a[i];
            }

            for (int i = 0; i < a.Length; i++)
            {
                a[i] = a[i] / Math.Sqrt(sum);
            }
            b = a;
            return b;

        }


        /// <summary>
        /// Filters x with the coefficients b by FFT overlap-add and returns the first x.Length
        /// samples of the full convolution, dropping the tail. One FFT size N is fixed up front.
        /// b's spectrum is computed once, and each block of x is zero-padded to N, transformed,
        /// multiplied, inverse-transformed and added into y at its offset.
        /// </summary>
        public static DoubleVector fftfilt(DoubleVector b, DoubleVector x)
        {
            int x_len;
            int b_len;
            int N;
            int blocksize;
            DoubleVector b_new;
            DoubleComplexVector B;
            DoubleComplexForward1DFFT fft;
            DoubleVector y;//real
            int emaxarray;
            DoubleVector xall;
            DoubleVector Nvalid;
            DoubleVector Ncost;
            DoubleVector MD;
            double Ncost_min;
            int Ncost_index;
            x_len = x.Length;
            b_len = b.Length;

            // A filter at least as long as the data gets a single FFT; the size is the smallest
            // power of two that holds the full convolution length.
            if (b_len >= x_len)
            {
                double m_log;
                // For b_len = x_len = 1000, the full length 1999 rounds up to N = 2048, and the
                // whole input is one block.
                m_log = Math.Ceiling(Math.Log(b_len + x_len - 1, 2));
                N = (int)Math.Pow(2, m_log);
                blocksize = x_len;

            }
            else
            {
                // The candidate sizes are the powers of two 2^1 through 2^20 that are at least
                // b_len. A size N yields N - (b_len - 1) new samples per block, and the size whose
                // block count times its n1 entry is smallest wins, with ties going to the smaller
                // size.
                DoubleVector n1 = new DoubleVector(20);
                DoubleVector p2 = new DoubleVector(20);
                emaxarray = 20;


                n1[0] = 18; n1[1] = 59; n1[2] = 138; n1[3] = 303; n1[4] = 660; n1[5] = 1441; n1[6] = 3150; n1[7] = 6875; n1[8] = 14952; n1[9] = 32373; n1[10] = 69762; n1[11] = 149647; n1[12] = 319644;
                n1[13] = 680105; n1[14] = 1.441974E+6; n1[15] = 3.0476190E+6; n1[16] = 6.4227360E+6; n1[17] = 1.35006370E+7; n1[18] = 2.831178600E+7; n1[19] = 5.924479100E+7;

                xall = new DoubleVector(emaxarray);
                DoubleVector exn1 = new DoubleVector(emaxarray);
                DoubleVector p21 = new DoubleVector(emaxarray);
                int m1 = 0;
                for (int i = 0; i < emaxarray; i++)
                {
                    xall[i] = Math.Pow(2, (i + 1));
                    if (xall[i] > b_len - 1)
                    {
                        p21[m1] = i;
                        m1++;
                    }
                }
                // p21 lists the qualifying positions, and exn1 and p2 pack the matching sizes and
                // n1 entries at the front, so only the first m1 slots of these arrays are
                // meaningful.
                for (int i = 0; i < m1; i++)
                {
                    exn1[i] = xall[(int)p21[i]];
                    p2[i] = n1[(int)p21[i]];
                }

                Nvalid = new DoubleVector(emaxarray);
                Ncost = new DoubleVector(emaxarray);
                MD = new DoubleVector(emaxarray);
                // For b_len = 100 and x_len = 1000: N = 256 gives 157 samples, 7 blocks and cost
                // 7·6875 = 48125; N = 512 gives 413, 3 blocks and 44856; N = 1024 gives 925, 2
                // blocks and 64746. So N = 512 with blocksize 413 is chosen.
                for (int i = 0; i < m1; i++)
                {

                    Nvalid[i] = exn1[i] - (b_len - 1);
                    // x_len is an int but Nvalid holds doubles, so the division is floating-point
                    // and Ceiling rounds partial blocks up.
                    MD[i] = Math.Ceiling(x_len / Nvalid[i]);
                    Ncost[i] = MD[i] * p2[i];
                }

                Ncost_min = Ncost[0];
                Ncost_index = 0;
                for (int i = 0; i < m1; i++)
                {
                    if (Ncost[i] < Ncost_min)
                    {
                        Ncost_min = Ncost[i];
                        Ncost_index = i;

                    }
                }

                N = (int)exn1[Ncost_index];
                blocksize = (int)Nvalid[Ncost_index];
            }
            // Zero-padding b to N lets its spectrum multiply each block's spectrum bin by bin.
            b_new = new DoubleVector(N);
            for (int i = 0; i < N; i++)
            {
                if (i < b_len)
                    b_new[i] = b[i];
                else
                    b_new[i] = 0;
            }

            B = new DoubleComplexVector(N);
            fft = new DoubleComplexForward1DFFT(N);
            // NMath's cast turns the real vector into a complex one with zero imaginary parts.
            fft.FFT((DoubleComplexVector)b_new, ref B);

            y = new DoubleVector(x.Length);
            // k is 1-based, and each pass takes samples k through min(k+blocksize-1, x_len), so
            // the last block may be short and is padded with zeros.
            for (int k = 1; k <= x_len; k += blocksize)
            {
                int temp4;
                temp4 = Math.Min(k + blocksize - 1, x_len);
                DoubleVector xd;
                xd = new DoubleVector(N);
                for (int i = 0; i < N; i++)
                {
                    if (i < (temp4 - k + 1))
                        xd[i] = x[k - 1 + i];
                    else
                        xd[i] = 0;

                }

                DoubleComplexVector X;
                X = new DoubleComplexVector(N);
                fft.FFT((DoubleComplexVector)xd, ref X);
                DoubleComplexVector Y;
                Y = new DoubleComplexVector(N);
                Y = DoubleComplexVector.Multiply(X, B);
                DoubleComplexVector yd;
                yd = new DoubleComplexVector(N);

                DoubleComplexBackward1DFFT ifft;
                ifft = new DoubleComplexBackward1DFFT(N);
                // The 1/N scale factor makes a forward then backward transform return the original
                // scale.
                ifft.SetScaleFactorByLength();
                ifft.FFT(Y, ref yd);
                int temp5;
                // Up to N result samples are added from offset k-1, overlapping the previous
                // block's tail to complete the convolution, and anything past x_len is cut off.
                temp5 = Math.Min(x_len, k + N - 1);
                for (int i = 0; i < temp5 - k + 1; i++)
                {
                    y[k - 1 + i] = y[k - 1 + i] + yd[i].Real;
                }

            }
            return y;

        }



        /// <summary>
        /// Runs one frequency domain decomposition over the first windowLength samples of each data
        /// row (rows are channels). The accepted poles come back in Z as discrete-time values, with
        /// parallel lists of mode shapes, energies and confidences. Any exception in the try block
        /// sets successful to false, and finally still builds every output from what was collected.
        /// data and each of the first 2·NW rows of m_coefficientDPSS need windowLength columns,
        /// 2·NW must be whole, and ScalingFactors needs one entry per channel.
        /// </summary>
        public static void FDDFunction(string[] PMUs, DoubleMatrix data, int length, int channelNum, DoubleVector ScalingFactors, out int modeNum, out DoubleComplexVector Z,
            out bool successful, double cutoff, out List<DoubleComplexVector> dataForProcessOut, out DoubleVector PSDOut, out List<DoubleComplexVector> DominantModeShapeout, out List<double> ModesEnergyout, out List<double> ModeConfiout,
            DoubleMatrix m_coefficientDPSS,
                                            out List<int[]> GoodChannelListOut, out List<double[]> ChannelEnergyListOut)
        {// "data" is an M*N matrix: M--Number of channels; N--Number of measurement points.
            GoodChannelListOut = new List<int[]>();
            ChannelEnergyListOut = new List<double[]>();
            successful = true;
            string method;
            method = "FDD";

            double window = frmMain.WindowLength;//PSD计算窗长（单位：s）
            double freqLowerBound = frmMain.FrequencyLowerBound;//频率下限
            double freqUpperBound = frmMain.FrequencyUpperBound;//频率上限
            int startingIndex = frmMain.PronyStartingIndex;
            int pronyLength = frmMain.PronyLength;

            // A sampleStep of 1 makes modeVC take every sample of the inverse transform.
            int sampleStep = 1;
            int samplingRate = (int)frmMain.Fs;
            double freqSamp = samplingRate;
            double refThresh = frmMain.MinConfi;
            // A mode band's edge lies at a twentieth of its peak. Peaks must pass a tenth of the
            // band maximum, and channels a fifth of their own maximum (2/peakRatio).
            int denominator_temp = 20;
            int peakRatio = 10;
            bool ifonedot = false;
            double threedB = 0.01;
            // When PSDavg is set, spectra are smoothed across calls by the weighted moving average
            // below, with PSDindex1 as window length and PSDindex2 as weight exponent.
            bool calculateMethod1 = frmMain.PSDavg;
            int MovingLength = frmMain.PSDindex1;
            double exponent = frmMain.PSDindex2;

            List<DoubleComplexVector> modeShapeList = new List<DoubleComplexVector>();
            int windowLength = (int)(window * samplingRate);
            // frmMain.m_nfft is doubled until it holds the window and stays enlarged for later
            // calls. A 60 s window at 30 samples/s gives 1800 samples and raises 1024 to 2048.
            // This must happen before the arrays below are sized from m_nfft.
            int NFFT = windowLength;
            while (NFFT > frmMain.m_nfft) frmMain.m_nfft *= 2;
            DoubleVector xw = new DoubleVector(frmMain.m_nfft);  // Working array
            // channelData[t, m] holds the whole spectrum of channel m under taper t, and
            // Gviapositive[bin] holds the per-channel magnitude pattern used as the mode shape at
            // that bin.
            DoubleComplexVector[,] channelData = new DoubleComplexVector[(int)(2 * frmMain.NW), channelNum];
            DoubleComplexVector[] Gviapositive = new DoubleComplexVector[frmMain.m_nfft];
            DoubleVector PSD = new DoubleVector(frmMain.m_nfft);
            DoubleVector avgIndependentPSD = new DoubleVector(frmMain.m_nfft);
            DoubleVector PSD2 = new DoubleVector(frmMain.m_nfft);
            DoubleMatrix independentPSD2 = new DoubleMatrix(channelNum, frmMain.m_nfft);
            List<int> modeShapeOrder = new List<int>();
            List<double> modeDampingList = new List<double>();
            List<double> modeFrequencyList = new List<double>();
            List<double> modeEnergyList = new List<double>();
            List<double> modeConfidenceList = new List<double>();
            DoubleVector independentPSD = new DoubleVector(frmMain.m_nfft);
            DoubleMatrix averagedPSD2 = new DoubleMatrix(channelNum, frmMain.m_nfft);
            DoubleMatrix modeVC = new DoubleMatrix(pronyLength, 1);
            List<int[]> validChannelListList = new List<int[]>();
            List<double[]> validChannelEnergyList = new List<double[]>();
            List<DoubleComplexVector> independentPSD2Array = new List<DoubleComplexVector>();
            DoubleComplexVector c = new DoubleComplexVector(512);
            List<DoubleComplex> modeList = new List<DoubleComplex>();
            double[] frequencies = new double[frmMain.m_nfft];
            bool MPStable = false;

            try
            {
                if (string.Compare(method, "FDD") == 0)
                {
                    int i, j, k, m;
                    int temp_start, temp_end, minidx, maxidx;
                    int minHalfWidth, maxHalfWidth;
                    DoubleComplexVector independ0;
                    double maxVal;
                    int peakIdx;
                    int[] modeIndex;
                    int mergeMode;
                    int validchannel;
                    bool ifgoodchannel;
                    int modeLow, modeUp;
                    double temp_max, temp_min, temp_division;
                    int temp_imax, temp_imin;
                    double peakValue, lowerMin, upperMin;
                    int flag2;
                    double macThreshold;
                    double mac;
                    DoubleComplex temp, temp1, temp2;
                    DoubleComplexVector ModeSeriesNormalized;
                    DoubleComplexVector ModeSeries2Normalized;
                    float temp_car_idxmax;

                    // Every channel is multiplied by every taper over windowLength samples,
                    // zero-padded to m_nfft and transformed, so four channels with 2·NW = 8 give
                    // 32 spectra.
                    for (m = 0; m < channelNum; m++)
                    {
                        for (k = 0; k < 2 * frmMain.NW; k++)
                        {
                            for (i = 0; i < frmMain.m_nfft; i++)
                            {
                                if (i < windowLength)
                                {
                                    xw[i] = data[m, i] * m_coefficientDPSS[k, i];
                                }
                                else
                                {
                                    xw[i] = 0.0d;
                                }
                            }
                            DoubleComplexVector X = new DoubleComplexVector(frmMain.m_nfft);
                            DoubleComplexForward1DFFT fft = new DoubleComplexForward1DFFT(frmMain.m_nfft);

                            fft.FFT((DoubleComplexVector)xw, ref X);
                            channelData[k, m] = X;
                        }
                    }

                    temp_start = 0;
                    temp_end = 0;
                    minidx = 0;
                    maxidx = 0;

                    // Bin i lies at i·Fs/m_nfft. The band runs from the first bin strictly above
                    // the lower bound to the last bin not above the upper bound: with Fs = 30,
                    // m_nfft = 2048 and bounds 0.1 to 2 Hz, that is bins 7 to 136. If no bin
                    // exceeds the upper bound, temp_end stays 0 and the accumulation loop does
                    // nothing.
                    for (i = 0; i < frmMain.m_nfft; i++)
                    {
                        frequencies[i] = (double)i / frmMain.m_nfft * freqSamp;
                        if (temp_start == 0 && frequencies[i] > freqLowerBound)
                            temp_start = i;
                        else if (temp_end == 0 && frequencies[i] > freqUpperBound)
                            temp_end = i - 1;
                    }

                    // Half-widths in bins scale with 1/Fs (Convert.ToInt32 rounds half to even):
                    // at Fs = 30, minHalfWidth = 25, maxHalfWidth = 80, and mergeMode below is 5.
                    minHalfWidth = Convert.ToInt32(750.0 / frmMain.Fs);
                    maxHalfWidth = Convert.ToInt32(2400.0 / frmMain.Fs);


                    // The same test as above is repeated, so minidx and maxidx end up equal to
                    // temp_start and temp_end.
                    for (i = 0; i < frmMain.m_nfft; i++)
                    {
                        if (minidx == 0 && frequencies[i] > freqLowerBound)
                            minidx = i;
                        else if (maxidx == 0 && frequencies[i] > freqUpperBound)
                            maxidx = i - 1;
                    }

                    PSD.Set(0);
                    PSD2.Set(0);
                    independ0 = new DoubleComplexVector(channelNum);
                    // For each band bin, |X|² is averaged over the 2·NW tapers: per channel in
                    // independentPSD2, summed over channels in PSD, and weighted by each channel's
                    // squared scaling factor in PSD2. independ0 adds |X|/NW per channel, twice the
                    // taper-average magnitude, and that constant cancels in the MAC ratio later.
                    for (k = temp_start; k <= temp_end; k++)
                    {

                        independ0.Set(new DoubleComplex(0.0, 0.0));
                        j = 0;
                        while (j < 2 * frmMain.NW)
                        {
                            for (m = 0; m < channelNum; m++)
                            {
                                independentPSD2[m, k] = independentPSD2[m, k] + 1.0 / (2 * frmMain.NW) * (NMathFunctions.Abs(channelData[j, m][k]) * NMathFunctions.Abs(channelData[j, m][k]));
                                PSD[k] = PSD[k] + 1.0 / (2 * frmMain.NW) * (NMathFunctions.Abs(channelData[j, m][k]) * NMathFunctions.Abs(channelData[j, m][k]));
                                PSD2[k] = PSD2[k] + 1.0 / (2 * frmMain.NW) * (ScalingFactors[m] * ScalingFactors[m]) * (NMathFunctions.Abs(channelData[j, m][k]) * NMathFunctions.Abs(channelData[j, m][k]));
                                independ0[m] = independ0[m] + 1.0 / frmMain.NW * NMathFunctions.Abs(channelData[j, m][k]);
                            }
                            j++;
                        }
                        // independ0 is reset and reused for the next bin, so a clone is stored;
                        // bins outside the band stay null in Gviapositive.
                        Gviapositive[k] = (DoubleComplexVector)independ0.Clone();
                    }



                    if (calculateMethod1 == true)
                    {
                        // The current spectra are appended to the shared history, and the newest
                        // entry becomes a weighted average where the k-th oldest of n entries has
                        // weight k^exponent. With exponent 1 and entries P1 to P3 this gives (P1 +
                        // 2·P2 + 3·P3)/6. The average replaces the stored newest entry, so later
                        // calls average earlier averages, not raw spectra.
                        frmMain.singularValueseMatrix.Add(PSD);
                        frmMain.autospectrumeMatrix.Add(independentPSD2);

                        //求取滑动平均值
                        int temp_cal = frmMain.singularValueseMatrix.Count;
                        double denominator;
                        if (temp_cal <= MovingLength)
                        {
                            denominator = 0;
                            for (int i1 = 1; i1 <= temp_cal; i1++)
                                denominator += Math.Pow(i1, exponent);
                            frmMain.singularValueseMatrix[temp_cal - 1] = frmMain.singularValueseMatrix[temp_cal - 1] * Math.Pow(temp_cal, exponent);
                            for (int i1 = 1; i1 < temp_cal; i1++)
                                frmMain.singularValueseMatrix[temp_cal - 1] = frmMain.singularValueseMatrix[temp_cal - 1] + frmMain.singularValueseMatrix[temp_cal - i1 - 1] * Math.Pow(temp_cal - i1, exponent);
                            frmMain.singularValueseMatrix[temp_cal - 1] = frmMain.singularValueseMatrix[temp_cal - 1] / denominator;
                            independentPSD = frmMain.singularValueseMatrix[temp_cal - 1];

                            frmMain.autospectrumeMatrix[temp_cal - 1] = frmMain.autospectrumeMatrix[temp_cal - 1] * Math.Pow(temp_cal, exponent);
                            for (int i1 = 1; i1 < temp_cal; i1++)
                                frmMain.autospectrumeMatrix[temp_cal - 1] = frmMain.autospectrumeMatrix[temp_cal - 1] + frmMain.autospectrumeMatrix[temp_cal - i1 - 1] * Math.Pow(temp_cal - i1, exponent);
                            frmMain.autospectrumeMatrix[temp_cal - 1] = frmMain.autospectrumeMatrix[temp_cal - 1] / denominator;
                            averagedPSD2 = frmMain.autospectrumeMatrix[temp_cal - 1];
                        }
                        else
                        {
                            // Once the history exceeds MovingLength, the oldest entry is dropped
                            // and the same weighting runs over the MovingLength entries at the
                            // front of the list.
                            frmMain.singularValueseMatrix.RemoveAt(0);
                            frmMain.autospectrumeMatrix.RemoveAt(0);

                            denominator = 0;
                            for (int i1 = 1; i1 <= MovingLength; i1++)
                                denominator += Math.Pow(i1, exponent);

                            frmMain.singularValueseMatrix[MovingLength - 1] = frmMain.singularValueseMatrix[MovingLength - 1] * Math.Pow(MovingLength, exponent);
                            for (int i1 = 1; i1 < MovingLength; i1++)
                                frmMain.singularValueseMatrix[MovingLength - 1] = frmMain.singularValueseMatrix[MovingLength - 1] + frmMain.singularValueseMatrix[MovingLength - i1 - 1] * Math.Pow(MovingLength - i1, exponent);
                            frmMain.singularValueseMatrix[MovingLength - 1] = frmMain.singularValueseMatrix[MovingLength - 1] / denominator;
                            independentPSD = frmMain.singularValueseMatrix[MovingLength - 1];

                            frmMain.autospectrumeMatrix[MovingLength - 1] = frmMain.autospectrumeMatrix[MovingLength - 1] * Math.Pow(MovingLength, exponent);
                            for (int i1 = 1; i1 < MovingLength; i1++)
                                frmMain.autospectrumeMatrix[MovingLength - 1] = frmMain.autospectrumeMatrix[MovingLength - 1] + frmMain.autospectrumeMatrix[MovingLength - i1 - 1] * Math.Pow(MovingLength - i1, exponent);
                            frmMain.autospectrumeMatrix[MovingLength - 1] = frmMain.autospectrumeMatrix[MovingLength - 1] / denominator;
                            averagedPSD2 = frmMain.autospectrumeMatrix[MovingLength - 1];
                        }

                        // PSD receives the averaged values by copy, so peak picking uses smoothed
                        // spectra while PSD2, used for energies, stays from this call only.
                        for (i = 0; i < frmMain.m_nfft; i++)
                            PSD[i] = independentPSD[i];
                        for (i = 0; i < frmMain.m_nfft; i++)
                        {
                            for (int j1 = 0; j1 < channelNum; j1++)
                                independentPSD2[j1, i] = averagedPSD2[j1, i];
                        }
                    }
                    else
                    {
                        // Without averaging, independentPSD and averagedPSD2 become copies, and
                        // independentPSD2 already holds this call's values.
                        independentPSD = (DoubleVector)PSD.Clone();
                        averagedPSD2 = (DoubleMatrix)independentPSD2.Clone();
                    }

                    //PSD and mode peaks seeking

                    CommonModule.FindMaximum(PSD, minidx, maxidx, out maxVal, out peakIdx);
                    // modeIndex keeps the band edges as sentinels: slot 0 is minidx and unused
                    // slots hold maxidx. The peaks in slots 1 through modeNum therefore always
                    // have a left and a right neighbour for the valley tests, with room for 99
                    // peaks.
                    modeNum = 0;
                    modeIndex = new int[100];
                    modeIndex[0] = minidx;

                    for (i = 1; i < 100; i++)
                        modeIndex[i] = maxidx;
                    mergeMode = Convert.ToInt32(150.0 / frmMain.Fs);

                    // A bin is a peak when it exceeds both neighbours. The first peak must pass a
                    // tenth of maxVal. A later one within 3·mergeMode bins of the last kept peak
                    // replaces it if higher instead of adding a mode, so with mergeMode = 5, peaks
                    // at bins 40 and 52 (12 < 15) merge into the higher one.
                    for (i = temp_start + 1; i < temp_end; i++)
                    {
                        if (PSD[i] > PSD[i - 1] && PSD[i] > PSD[i + 1])
                        {
                            if (modeNum == 0)
                            {
                                if (PSD[i] > maxVal / peakRatio)
                                {
                                    modeNum++;
                                    modeIndex[modeNum] = i;
                                }
                            }
                            else
                            {
                                if (i - modeIndex[modeNum] < 3 * mergeMode)
                                {
                                    if (PSD[i] > PSD[modeIndex[modeNum]])
                                    {
                                        modeIndex[modeNum] = i;
                                    }
                                }
                                else
                                {
                                    if (PSD[i] > maxVal / peakRatio)
                                    {
                                        modeNum++;
                                        modeIndex[modeNum] = i;
                                    }
                                }
                            }
                        }
                    }

                    // The neighbour lookups modeIndex[i-1] and modeIndex[i+1] below depend on the
                    // peaks being in ascending bin order.
                    Array.Sort(modeIndex, 1, modeNum);
                    for (i = 1; i <= modeNum; i++)
                    {
                        List<int> validChannelList = new List<int>();
                        List<double> validChannelEnergy = new List<double>();
                        DoubleComplexVector val4 = new DoubleComplexVector(frmMain.m_nfft);
                        bool check = false;
                        avgIndependentPSD.Set(0);
                        validchannel = 0;
                        // A channel counts for this mode only if its spectrum at the peak reaches
                        // a fifth of its band maximum, its local maximum lies close to the peak,
                        // and the valleys toward the neighbouring peaks are deep enough.
                        for (k = 0; k < channelNum; k++)
                        {
                            ifgoodchannel = true;
                            CommonModule.FindMaximum(independentPSD2[k, CenterSpace.NMath.Core.Range.All], minidx, maxidx, out temp_max, out temp_imax);
                            // For example, a channel whose band maximum is 50 needs at least 10 at
                            // the peak bin.
                            if (independentPSD2[k, modeIndex[i]] < 2 * temp_max / peakRatio)
                            {
                                ifgoodchannel = false;
                            }
                            else
                            {
                                modeLow = Math.Max(minidx, modeIndex[i] - 3 * mergeMode);
                                modeUp = Math.Min(maxidx, modeIndex[i] + 3 * mergeMode);
                                CommonModule.FindMaximum(independentPSD2[k, CenterSpace.NMath.Core.Range.All], modeLow, modeUp, out temp_max, out temp_imax);
                                // The channel's strongest bin within ±3·mergeMode of the peak must
                                // lie within mergeMode bins of it, which drops channels peaking at
                                // a nearby frequency.
                                if (Math.Abs(modeIndex[i] - temp_imax) > mergeMode)
                                {
                                    ifgoodchannel = false;
                                }

                                // A valley counts only when the minimum is not at the neighbouring
                                // peak itself, and the channel then fails if sqrt(1 - valley/peak)
                                // is below MinConfi. A valley at 0.36 of the peak gives sqrt(0.64)
                                // = 0.8, which passes with MinConfi 0.7. The right-hand valley is
                                // checked only when the left one exists and passes.
                                CommonModule.FindMinimum(independentPSD2[k, CenterSpace.NMath.Core.Range.All], modeIndex[i - 1], modeIndex[i], out temp_min, out temp_imin);
                                if (temp_imin != modeIndex[i - 1])
                                {
                                    temp_division = independentPSD2[k, temp_imin] / independentPSD2[k, modeIndex[i]];
                                    if (Math.Sqrt(1 - temp_division) < frmMain.MinConfi)
                                    {
                                        ifgoodchannel = false;
                                    }
                                    else
                                    {
                                        CommonModule.FindMinimum(independentPSD2[k, CenterSpace.NMath.Core.Range.All], modeIndex[i], modeIndex[i + 1], out temp_min, out temp_imin);
                                        if (temp_imin != modeIndex[i + 1])
                                        {
                                            temp_division = independentPSD2[k, temp_imin] / independentPSD2[k, modeIndex[i]];
                                            if (Math.Sqrt(1 - temp_division) < frmMain.MinConfi)
                                            {
                                                ifgoodchannel = false;
                                            }
                                        }
                                    }

                                }
                            }
                            // Each accepted channel adds its spectrum from minidx up to but not
                            // including maxidx into avgIndependentPSD, which is a sum, not a mean,
                            // and records its energy at the peak.
                            if (ifgoodchannel)
                            {
                                validchannel += 1;
                                validChannelList.Add(k);
                                validChannelEnergy.Add(independentPSD2[k, modeIndex[i]]);
                                for (j = minidx; j < maxidx; j++)
                                {
                                    avgIndependentPSD[j] = avgIndependentPSD[j] + independentPSD2[k, j];
                                }
                            }
                        }
                        // Sorting energies ascending with the channel numbers as companion items,
                        // then reversing both, lists the good channels from highest to lowest peak
                        // energy.
                        int[] GoodChannelList = validChannelList.ToArray();
                        double[] ChannelEnergyList = validChannelEnergy.ToArray();
                        Array.Sort(ChannelEnergyList, GoodChannelList);
                        Array.Reverse(ChannelEnergyList);
                        Array.Reverse(GoodChannelList);

                        // Because && binds tighter than ||, the three clauses reduce to: at least
                        // one good channel, and their summed spectrum at the peak below a tenth of
                        // the total PSD there; such a mode is rejected. With no good channel this
                        // test does not reject, and the band search then runs on an all-zero sum.
                        if (validchannel == 1 && avgIndependentPSD[modeIndex[i]] < 0.1 * PSD[modeIndex[i]] || (validchannel == 2 && avgIndependentPSD[modeIndex[i]] < 0.1 * PSD[modeIndex[i]]) || (validchannel > 2 && avgIndependentPSD[modeIndex[i]] < 0.1 * PSD[modeIndex[i]]))
                        {
                            check = true;
                        }

                        modeLow = Math.Max(minidx, modeIndex[i] - 3 * mergeMode);
                        modeUp = Math.Min(maxidx, modeIndex[i] + 3 * mergeMode);
                        macThreshold = 0.5;

                        // peakValue and flag2 give the strongest bin of the summed good-channel
                        // spectrum near the peak, and the magnitude pattern there is the reference
                        // shape for the band search.
                        CommonModule.FindMaximum(avgIndependentPSD, modeLow, modeUp, out peakValue, out flag2);

                        ModeSeriesNormalized = (DoubleComplexVector)Gviapositive[flag2].Clone();
                        j = flag2;
                        // The walk from flag2 toward lower bins finds the band's lower edge. It
                        // stops at temp_start, steps back after a zero bin, stops at the first bin
                        // below a twentieth of the peak, and steps back when a bin more than
                        // minHalfWidth away has MAC below 0.5.
                        while (true)
                        {
                            j--;
                            if (j < temp_start)
                            {
                                j = temp_start;
                                break;
                            }
                            if (avgIndependentPSD[j] == 0)
                            {
                                j++;
                                break;
                            }
                            if (avgIndependentPSD[j] < avgIndependentPSD[flag2] / denominator_temp)
                            {
                                break;
                            }

                            ModeSeries2Normalized = (DoubleComplexVector)Gviapositive[j].Clone();
                            temp = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeriesNormalized), ModeSeries2Normalized);
                            temp1 = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeriesNormalized), ModeSeriesNormalized);
                            temp2 = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeries2Normalized), ModeSeries2Normalized);
                            // MAC = |aᴴb|² / (|aᴴa|·|bᴴb|) lies between 0 and 1 and equals 1 when
                            // the two channel patterns are proportional; [1, 2] against [2, 4]
                            // gives 100/(5·20) = 1.
                            mac = NMathFunctions.Abs(temp * temp) / NMathFunctions.Abs(temp1 * temp2);
                            if (mac < macThreshold && j < flag2 - minHalfWidth)
                            {
                                j++;
                                break;
                            }
                        }


                        // The band is capped at maxHalfWidth bins from the peak.
                        if (j < flag2 - maxHalfWidth) j = flag2 - maxHalfWidth;

                        // The lower edge then moves to the spectrum minimum between it and the
                        // peak, and that minimum, lowerMin, later measures the valley depth.
                        CommonModule.FindMinimum(avgIndependentPSD, j, flag2, out lowerMin, out temp_imin);
                        j = temp_imin;

                        // The upper edge is found the same way, limited by temp_end.
                        k = flag2;
                        while (true)
                        {
                            k++;
                            if (k > temp_end)
                            {
                                k = temp_end;
                                break;
                            }
                            else if (avgIndependentPSD[k] == 0)
                            {
                                k -= 1;
                                break;
                            }
                            else if (avgIndependentPSD[k] < avgIndependentPSD[flag2] / denominator_temp)
                            {
                                break;
                            }

                            ModeSeries2Normalized = (DoubleComplexVector)Gviapositive[k].Clone();
                            temp = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeriesNormalized), ModeSeries2Normalized);
                            temp1 = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeriesNormalized), ModeSeriesNormalized);
                            temp2 = NMathFunctions.Dot(NMathFunctions.Conj(ModeSeries2Normalized), ModeSeries2Normalized);
                            mac = NMathFunctions.Abs(temp * temp) / NMathFunctions.Abs(temp1 * temp2);
                            if (mac < macThreshold && k > flag2 + minHalfWidth)
                            {
                                k -= 1;
                                break;
                            }
                        }
                        if (k > flag2 + maxHalfWidth) k = flag2 + maxHalfWidth;
                        CommonModule.FindMinimum(avgIndependentPSD, flag2, k, out upperMin, out temp_imin);
                        k = temp_imin;
                        // An edge minimum at the peak itself means there is no valley on that
                        // side, so the mode is rejected; the edges are moved minHalfWidth out, but
                        // rejection stands.
                        if (k == flag2)
                        {

                            j = flag2 - minHalfWidth;
                            check = true;
                        }
                        else if (j == flag2)
                        {

                            k = flag2 + minHalfWidth;
                            check = true;
                        }
                        if (!check)
                        {
                            if (ifonedot && avgIndependentPSD[flag2] < threedB)
                            {
                                check = true;
                            }
                            else
                            {

                                if (ifonedot)
                                {
                                    for (m = 0; m < frmMain.m_nfft; m++)
                                    {
                                        if (m >= j && m <= k)
                                        {
                                            val4[m] = new DoubleComplex(System.Convert.ToDouble(avgIndependentPSD[m] / avgIndependentPSD[flag2]), 0);
                                        }
                                        else if (m >= frmMain.m_nfft - k && m <= frmMain.m_nfft - j)
                                        {
                                            val4[m] = new DoubleComplex(System.Convert.ToDouble(avgIndependentPSD[frmMain.m_nfft - m] / avgIndependentPSD[flag2]), 0);
                                        }
                                        else
                                        {
                                            val4[m] = new DoubleComplex(0.0d, 0.0d);
                                        }
                                    }
                                }
                                else
                                {
                                    // val4 is a two-sided spectrum: the summed good-channel PSD on
                                    // bins j..k, its mirror on m_nfft-k..m_nfft-j, where bin m
                                    // takes bin m_nfft-m, and zero elsewhere. The mirror makes the
                                    // inverse FFT real. With m_nfft = 2048, j = 40 and k = 60, bin
                                    // 1988 takes bin 60.
                                    for (m = 0; m < frmMain.m_nfft; m++)
                                    {
                                        if (m >= j && m <= k)
                                        {
                                            val4[m] = new DoubleComplex(System.Convert.ToDouble(avgIndependentPSD[m]), 0);
                                        }
                                        else if (m >= frmMain.m_nfft - k && m <= frmMain.m_nfft - j)
                                        {
                                            val4[m] = new DoubleComplex(System.Convert.ToDouble(avgIndependentPSD[frmMain.m_nfft - m]), 0);
                                        }
                                        else
                                        {
                                            val4[m] = new DoubleComplex(0.0d, 0.0d);
                                        }
                                    }
                                }
                                // The shallower of the two edge minima decides. The mode is kept
                                // only if minimum/peak ≤ 1 - refThresh², which means sqrt(1 -
                                // ratio) ≥ refThresh, the same measure as the channel valley test.
                                // With refThresh 0.7 the limit is 0.51, and a ratio of 0.3 passes
                                // and later gives confidence 0.7.
                                if (lowerMin >= upperMin)
                                {
                                    temp_division = lowerMin / peakValue;
                                }
                                else
                                {
                                    temp_division = upperMin / peakValue;
                                }
                                if (temp_division > 1 - refThresh * refThresh)
                                {
                                    check = true;
                                }
                                else
                                {
                                    // The band spectrum goes to dataForProcessOut as soon as the
                                    // band passes, whether or not any pole from it survives later.
                                    independentPSD2Array.Add(val4);

                                    DoubleComplexVector X = new DoubleComplexVector(frmMain.m_nfft);
                                    DoubleComplexBackward1DFFT IFFT = new DoubleComplexBackward1DFFT(frmMain.m_nfft);
                                    // By the Wiener–Khinchin relation, the scaled inverse
                                    // transform of this one-mode power spectrum is its
                                    // autocorrelation, a decaying oscillation at the mode's
                                    // frequency.
                                    IFFT.SetScaleFactorByLength();
                                    IFFT.FFT(val4, ref X);

                                    // modeVC takes Fs·pronyLength + 1 real samples starting at
                                    // startingIndex. For Fs = 30, pronyLength = 10 and
                                    // startingIndex = 5 that is X[5] through X[305], 301 values,
                                    // and the last index must stay below m_nfft.
                                    modeVC = new DoubleMatrix(1, Convert.ToInt32(freqSamp / sampleStep) * pronyLength + 1);
                                    for (int jj = startingIndex; jj <= startingIndex + freqSamp * pronyLength; jj++)
                                    {
                                        if ((jj - startingIndex) % sampleStep == 0)
                                            modeVC[0, Convert.ToInt32((jj - startingIndex) / sampleStep)] = NMathFunctions.Real(X[jj]);
                                    }
                                    double freq_h = 0.1;
                                    int h2;
                                    ModelAnalysisEngine.HTLStackFunction(modeVC, Convert.ToInt32(freqSamp / sampleStep) * pronyLength + 1, 1, out h2, out c, out MPStable,

                                        freq_h);

                                    int m1 = 1;
                                    int n3 = Convert.ToInt32(freqSamp / sampleStep) * pronyLength + 1;

                                    int modeCheck = 0;
                                    // modeCheck counts the entries of c whose imaginary part
                                    // exceeds 0.01 in magnitude, and it bounds the secondary scan
                                    // below.
                                    for (int jj = 0; jj < c.Length; jj++)
                                    {
                                        if (NMathFunctions.Abs(NMathFunctions.Imag(c[jj])) > 0.01)
                                        {
                                            modeCheck += 1;
                                        }
                                    }
                                    DoubleMatrix y_re = new DoubleMatrix(m1, c.Length);
                                    DoubleComplexMatrix gvalue2;
                                    DoubleMatrix y_im = new DoubleMatrix(m1, c.Length);
                                    DoubleVector b2 = new DoubleVector(c.Length);
                                    DoubleVector f2 = new DoubleVector(c.Length);
                                    DoubleVector c2d = new DoubleVector(c.Length);
                                    double tolerance = 1E-10;
                                    gvalue2 = new DoubleComplexMatrix(c.Length, m1);
                                    List<DoubleVector> Gvalue2multiplylist;
                                    bool maxbool;

                                    // With sampling interval 1/Fs, CalculateOutput fills y_re, f2
                                    // and c2d for each entry of c. The code below ranks entries by
                                    // row 0 of y_re and records f2 and c2d as each pole's
                                    // frequency in hertz and its damping.
                                    CommonModule.CalculateOutput(modeVC, n3, m1, c.Length, c, 1.0 / freqSamp, ref y_re,
                                        ref y_im, ref b2, ref f2, ref c2d, out maxbool, tolerance, ref gvalue2, out Gvalue2multiplylist);

                                    double maxAmplitude = 0;
                                    int maxi = 0;
                                    int maxk = 0;
                                    // The dominant component is the entry with a positive
                                    // imaginary part and the largest positive y_re. maxk is its
                                    // conjugate, matched by equal real part and opposite imaginary
                                    // part within 1e-5, and if nothing qualifies both stay 0.
                                    for (int jj1 = 0; jj1 < c.Length; jj1++)
                                        if (y_re[0, jj1] > maxAmplitude && NMathFunctions.Imag(c[jj1]) > 0)

                                        {
                                            maxAmplitude = y_re[0, jj1];
                                            maxi = jj1;


                                            for (int kk1 = 0; kk1 < c.Length; kk1++)
                                            {
                                                if (NMathFunctions.Abs(NMathFunctions.Real(c[maxi]) - NMathFunctions.Real(c[kk1])) < 0.00001 && NMathFunctions.Abs(NMathFunctions.Imag(c[maxi]) + NMathFunctions.Imag(c[kk1])) < 0.00001)
                                                {
                                                    maxk = kk1;
                                                    break;
                                                }
                                            }



                                        }
                                    DoubleComplexVector Ztemp2;
                                    // The dominant component must lie within 2·mergeMode bins of
                                    // the spectral peak, given in hertz; with mergeMode = 5,
                                    // m_nfft = 2048 and Fs = 30 that is 10·30/2048 ≈ 0.146 Hz.
                                    if (Math.Abs(frequencies[modeIndex[i]] - f2[maxi]) < 2.0 * mergeMode / frmMain.m_nfft * freqSamp)
                                    {
                                        // Each pole is added together with its conjugate, and
                                        // every parallel list gets one entry per pole, so an index
                                        // means the same pole in all of them; the filter in
                                        // finally depends on that alignment.
                                        modeList.Add(c[maxi]);
                                        for (int hh = 0; hh < c.Length; hh++)
                                        {
                                            if (NMathFunctions.Abs(NMathFunctions.Real(c[maxi]) - NMathFunctions.Real(c[hh])) < 0.00001 && NMathFunctions.Abs(NMathFunctions.Imag(c[maxi]) + NMathFunctions.Imag(c[hh])) < 0.00001)
                                            {
                                                maxk = hh;
                                                break;
                                            }
                                        }

                                        modeList.Add(c[maxk]);
                                        modeShapeOrder.Add(1);
                                        modeFrequencyList.Add(f2[maxi]);
                                        modeDampingList.Add(c2d[maxi]);

                                        modeShapeOrder.Add(1);
                                        modeFrequencyList.Add(f2[maxk]);
                                        modeDampingList.Add(c2d[maxk]);
                                        // Both poles share the shape Modeshapecalc returns at bin
                                        // flag2, the energy sqrt(PSD2[flag2]), a confidence of 1
                                        // minus the edge ratio, and this mode's channel lists.
                                        ModelAnalysisEngine.Modeshapecalc(flag2, channelNum, channelData, ScalingFactors, out Ztemp2);

                                        temp_car_idxmax = 1f - (float)temp_division;
                                        modeShapeList.Add(Ztemp2);
                                        modeEnergyList.Add(Math.Sqrt(PSD2[flag2]));
                                        modeConfidenceList.Add(temp_car_idxmax);
                                        modeShapeList.Add(Ztemp2);
                                        modeEnergyList.Add(Math.Sqrt(PSD2[flag2]));
                                        modeConfidenceList.Add(temp_car_idxmax);


                                        validChannelListList.Add(GoodChannelList);
                                        validChannelListList.Add(GoodChannelList);
                                        validChannelEnergyList.Add(ChannelEnergyList);
                                        validChannelEnergyList.Add(ChannelEnergyList);
                                    }
                                    //searching for secondary modes in the same mode frequency band
                                    else
                                    {
                                        // Only the first modeCheck entries of c are scanned. The
                                        // first entry weaker than the dominant one but above MP_TH
                                        // of it, with imaginary part above 0.01, inside the
                                        // frequency bounds and near the peak, is added with its
                                        // conjugate. The break then ends the scan, so at most one
                                        // extra pair is added per peak.
                                        for (int jj = 0; jj < modeCheck; jj++)
                                            if (y_re[0, jj] > frmMain.MP_TH * maxAmplitude && y_re[0, jj] < maxAmplitude && NMathFunctions.Imag(c[jj]) > 0.01 && f2[jj] > freqLowerBound && f2[jj] < freqUpperBound && Math.Abs(frequencies[modeIndex[i]] - f2[jj]) < 2.0 * mergeMode / frmMain.m_nfft * freqSamp)
                                                if ((maxi != jj) && (maxk != jj))
                                                {
                                                    modeList.Add(c[jj]);
                                                    int freqIndex = 0;
                                                    int conjIndex;
                                                    // freqIndex counts bins below f2[jj], giving the
                                                    // first bin at or above it: for 0.5 Hz, Fs = 30 and
                                                    // m_nfft = 2048, bins 0 through 34 lie below, since
                                                    // 34·30/2048 ≈ 0.498, so freqIndex = 35.
                                                    for (int i1 = 0; i1 < PSD.Length; i1++)
                                                        if ((double)i1 * samplingRate / frmMain.m_nfft < f2[jj])
                                                            freqIndex++;
                                                    ModelAnalysisEngine.Modeshapecalc(freqIndex, channelNum, channelData, ScalingFactors, out Ztemp2);
                                                    temp_car_idxmax = 1f - (float)temp_division;
                                                    modeShapeOrder.Add(1);
                                                    modeFrequencyList.Add(f2[jj]);
                                                    modeDampingList.Add(c2d[jj]);
                                                    modeShapeList.Add(Ztemp2);
                                                    modeEnergyList.Add(Math.Sqrt(PSD2[freqIndex]));
                                                    // This confidence scales the edge-ratio confidence
                                                    // by the component's share of the dominant amplitude
                                                    // and takes the square root: 0.7 with a share of 0.5
                                                    // gives sqrt(0.35) ≈ 0.59.
                                                    modeConfidenceList.Add(Math.Sqrt(temp_car_idxmax * (y_re[0, jj] / maxAmplitude)));
                                                    validChannelListList.Add(GoodChannelList);
                                                    validChannelEnergyList.Add(ChannelEnergyList);
                                                    // conjIndex stays 0 when no conjugate is found.
                                                    conjIndex = 0;
                                                    for (int j1 = 0; j1 < c.Length; j1++)
                                                    {
                                                        if (NMathFunctions.Abs(NMathFunctions.Real(c[jj]) - NMathFunctions.Real(c[j1])) < 0.00001 && NMathFunctions.Abs(NMathFunctions.Imag(c[jj]) + NMathFunctions.Imag(c[j1])) < 0.00001)
                                                        {
                                                            conjIndex = j1;
                                                            break;
                                                        }
                                                    }

                                                    modeList.Add(c[conjIndex]);
                                                    modeFrequencyList.Add(f2[conjIndex]);
                                                    modeDampingList.Add(c2d[conjIndex]);
                                                    modeShapeOrder.Add(1);
                                                    modeShapeList.Add(Ztemp2);
                                                    modeEnergyList.Add(Math.Sqrt(PSD2[freqIndex]));
                                                    modeConfidenceList.Add(Math.Sqrt(temp_car_idxmax * (y_re[0, jj] / maxAmplitude)));
                                                    validChannelListList.Add(GoodChannelList);
                                                    validChannelEnergyList.Add(ChannelEnergyList);
                                                    break;
                                                }

                                    }
                                }
                            }
                        }
                        else
                        {
                            check = true;
                        }
                    }

                }
            }
            catch
            {
                // Any exception only clears successful; finally then builds the outputs from the
                // lists filled up to that point.
                successful = false;
            }
            finally
            {
                List<int> arrayTemp3 = new List<int>();
                List<double> arrayfreq = new List<double>();
                List<double> arrayfreq2 = new List<double>();
                List<DoubleComplexVector> arrayTemp8 = new List<DoubleComplexVector>();
                List<double> arrayTemp6 = new List<double>();
                List<double> arrayTemp7 = new List<double>();
                List<double> arrayTemp17;
                List<double> arrayTemp27;
                List<double> arrayTemp37;
                List<double> arrayTemp57;
                List<DoubleComplexVector> arrayTemp77;
                // Keeps only poles with a nonzero imaginary part and confidence at least MinConfi,
                // taking the same index from every parallel list.
                for (int i1 = 0; i1 < modeList.Count; i1++)
                {
                    if (NMathFunctions.Imag(modeList[i1]) != 0 && modeConfidenceList[i1] >= frmMain.MinConfi)
                    {
                        arrayTemp3.Add(modeShapeOrder[i1]);
                        arrayfreq.Add(modeFrequencyList[i1]);
                        arrayfreq2.Add(modeDampingList[i1]);
                        arrayTemp6.Add(modeEnergyList[i1]);
                        arrayTemp7.Add(modeConfidenceList[i1]);
                        arrayTemp8.Add(modeShapeList[i1]);
                        GoodChannelListOut.Add(validChannelListList[i1]);
                        ChannelEnergyListOut.Add(validChannelEnergyList[i1]);
                    }

                }

                // DataCalibrationMovingAverage receives the filtered lists and returns the lists
                // used for the outputs; the first two are read below as frequency and damping.
                ModelAnalysisEngine.DataCalibrationMovingAverage(PMUs, method, true, arrayTemp3, arrayfreq, arrayfreq2, arrayTemp8, arrayTemp6, arrayTemp7, out arrayTemp17, out arrayTemp27, out arrayTemp37, out arrayTemp57, out arrayTemp77);

                DoubleComplexVector vew1 = new DoubleComplexVector(arrayTemp17.Count);

                // Each result becomes a discrete-time pole: with ω = 2πf and damping ζ, s =
                // -ζω/√(1-ζ²) + jω and z = exp(s/Fs). For f = 0.5 Hz, ζ = 0.05 and Fs = 30, s ≈
                // -0.157 + 3.142j and |z| ≈ 0.9948. ζ must be below 1 in magnitude for a finite
                // real part.
                for (int i1 = 0; i1 < arrayTemp17.Count; i1++)
                {
                    DoubleComplex temp1 = new DoubleComplex(-Math.Sqrt((Math.Pow(arrayTemp27[i1], 2)) * (Math.Pow(arrayTemp17[i1] * 2 * Math.PI, 2)) / (1 - Math.Pow(arrayTemp27[i1], 2))), arrayTemp17[i1] * 2 * Math.PI);
                    vew1[i1] = NMathFunctions.Exp(temp1 / frmMain.Fs);

                }
                Z = vew1;
                // modeNum is set again to the number of returned poles, replacing the peak count
                // from the analysis.
                modeNum = Z.Length;
                // dataForProcessOut is the list of band spectra kept during the analysis.
                dataForProcessOut = independentPSD2Array;

                // When averaging is on, PSDOut is the same object stored as the newest entry of
                // frmMain.singularValueseMatrix.
                PSDOut = independentPSD;
                DominantModeShapeout = arrayTemp77;
                ModesEnergyout = arrayTemp37;
                ModeConfiout = arrayTemp57;
                //clear data
                data = null;
                // Setting these locals and data to null only drops this method's references; the
                // caller's matrix and the objects already handed out as outputs are unaffected.
                xw = null;
                channelData = null;
                Gviapositive = null;

                PSD = null;
                independentPSD = null;
                modeVC = null;
                independentPSD2 = null;
                avgIndependentPSD = null;
                c = null;
                frequencies = null;
            }
        }
        #endregion
    }
}
