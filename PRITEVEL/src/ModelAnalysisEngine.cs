/*
 * Estimates the discrete-time poles of sampled signals. PronyFunction, MatrixPencilFunction,
 * HTLStackFunction and ERAFunction each stack shifted windows of the samples into Hankel-style
 * matrices, derive a one-step shift or prediction operator through an SVD or pseudo-inverse, and
 * return that operator's eigenvalues as Z. Each has a matrix overload with one channel per row and
 * a vector overload that writes the same signal into every channel block. Exceptions during the
 * computation are caught and reported as successful = false, Z = null and a zero mode count. The
 * matrix PronyFunction reads Program.frmmain, so the main form must exist before it runs.
 */
using System;
using System.Linq;
using CenterSpace.NMath.Core;
using CenterSpace.NMath.Matrix;
using CenterSpace.NMath.Analysis;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;

namespace PRITEVEL
{
    /// <summary>
    /// Prony function
    /// 
    /// Z is the output variable (complex vector)
    /// successful flags the execution as successful or unsuccessful
    /// data is the time domain data matrix
    /// modeNum is the number of modes
    /// order is the number of poles
    /// length is the length of data matrix
    /// channelNum is the number of channels (matrix row dimensionality)
    /// </summary>
    public static class ModelAnalysisEngine
    {
        /// <summary>
        /// Least-squares linear prediction. It fits coefficients c1..c_order so that each sample is
        /// predicted from the order samples before it, across all channels. It then forms the
        /// polynomial with those coefficients and takes its roots as companion-matrix eigenvalues.
        /// Only roots whose frequency lies strictly inside ±FreqUp are kept, and modeno becomes the
        /// kept count. N is the number of prediction rows per channel: with 100 usable samples and
        /// order 10 it is 90.
        /// </summary>
        public static void PronyFunction(DoubleMatrix data, int length, int channelNum, int order, out DoubleComplexVector Z, out bool successful, out int modeno)
        {
            int N = Math.Min(length, data.Cols) - order;
            int M = channelNum;
            int P = order;
            int ii, j, k;
            DoubleComplexVector z = new DoubleComplexVector();
            modeno = order;
            try
            {
                // Row j + ii*N of Amat holds channel ii's order samples ending just before sample
                // j + order, newest first, and the same row of cmat holds sample j + order itself;
                // with order 2 and j 0 the row is [x1, x0] and the target is x2.
                DoubleMatrix Amat = new DoubleMatrix(N * M, order);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N; j++)
                    {
                        for (k = 0; k < order; k++)
                            Amat[j + ii * N, k] = data[ii, order + j - k - 1];
                    }
                }

                DoubleVector cmat = new DoubleVector(N * M);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N; j++)
                        cmat[j + ii * N] = data[ii, j + order];
                }

                // coeff = V * diag(1/s) * U^T * cmat, a pseudo-inverse solve built from the SVD so
                // that singular values judged numerically zero are left out instead of inverted.
                DoubleVector coeff = new DoubleVector(order);
                DoubleSVDecomp svd = new DoubleSVDecomp(Amat);
                DoubleVector sigs = new DoubleVector(); sigs = svd.SingularValues;
                DoubleMatrix U = svd.LeftVectors;
                DoubleMatrix V = svd.RightVectors;
                // tol is rows times the largest singular value times double machine epsilon (about
                // 2.2204e-16); with 100 rows and sigs[0] = 50 it is about 1.1e-12, and singular
                // values at or below it count as zero.
                double tol = (double)Amat.Rows * sigs[0] * 2.2204 * Math.Pow(10, -16);
                DoubleMatrix sigmat = new DoubleMatrix(order, order, 0);
                int numcol = order;
                // All order singular values are tested. When one falls under tol, numcol = ii + 1
                // still keeps that small value's column, whose reciprocal in sigmat was never set
                // and stays zero.
                for (ii = 0; ii < order; ii++)
                {
                    if (sigs[ii] > tol)
                        sigmat[ii, ii] = 1 / sigs[ii];
                    else
                    {
                        numcol = ii + 1;
                        break;
                    }
                }

                // NMath ranges are inclusive, so range1 selects the first numcol columns of V and
                // U and the top-left numcol by numcol block of sigmat.
                Range range1 = new Range(0, numcol - 1);
                Range range2 = new Range(0, V.Rows - 1);
                Range range3 = new Range(0, U.Rows - 1);
                DoubleMatrix tempmat = NMathFunctions.Product(V[range2, range1], sigmat[range1, range1]);
                DoubleVector tempvec = NMathFunctions.TransposeProduct(U[range3, range1], cmat);
                coeff = NMathFunctions.Product(tempmat, tempvec);
                // fullcoeff holds the prediction polynomial lowest power first: fullcoeff[order] =
                // 1 and fullcoeff[order - i] = -c_i, so for order 2 it is [-c2, -c1, 1], that is
                // z^2 - c1*z - c2.
                DoubleVector fullcoeff = new DoubleVector(order + 1);
                fullcoeff[order] = 1;
                for (ii = 1; ii < fullcoeff.Length; ii++)
                    fullcoeff[order - ii] = -coeff[ii - 1];
                int fftlength = 8192;
                DoubleVector fullcoeff_pad = new DoubleVector(fftlength, 0);
                DoubleVector fullcoeff_fft = new DoubleVector(fftlength);
                Range range = new Range(0, order);
                fullcoeff_pad[range] = fullcoeff[range];
                // Companion matrix: ones on the superdiagonal and a last row of
                // -fullcoeff[0..order-1] = [c_order, ..., c1]; its characteristic polynomial is
                // the one in fullcoeff, so its order eigenvalues are that polynomial's roots.
                DoubleMatrix convMat = new DoubleMatrix(order, order);
                for (ii = 0; ii < order - 1; ii++)
                {
                    convMat[ii, ii + 1] = 1;
                }
                for (ii = 0; ii < order; ii++)
                    convMat[order - 1, ii] = -fullcoeff[ii];
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(convMat); //Prony
                DoubleComplexVector eigenvalues = eig.EigenValues;
                //Find all eigenvalues less than the frequency upper limit
                double freqLimit = Program.frmmain.FreqUp;
                // eigenValCopy is filled front to back with the kept poles; only its first count
                // entries are copied into Z.
                DoubleComplexVector eigenValCopy = new DoubleComplexVector(order);
                int count = 0;
                double freqCalc;
                for (ii =0; ii < order; ii++)
                {
                    // Frequency in Hz from the pole's angle: Im(ln z)/(2*pi) is cycles per sample,
                    // times the sampling rate frmMain.Fs; z = e^(i*2*pi*0.01) with Fs = 30 gives
                    // 0.3 Hz. Conjugate poles give plus and minus frequencies, hence the symmetric
                    // test.
                    freqCalc = (NMathFunctions.Log(eigenvalues[ii]).Imag / (2 * Math.PI)) * frmMain.Fs;
                    if (freqCalc > (-1 * freqLimit) && freqCalc < freqLimit)
                    {
                        eigenValCopy[count] = eigenvalues[ii];
                        ++count;
                    }
                }
                Z = new DoubleComplexVector(count);
                Range r = new Range(0, count - 1);
                Z = eigenValCopy[r].Clone();
                modeno = count;
                successful = true;

                Amat = null;
                cmat = null;
                coeff = null;
                fullcoeff = null;
            }
            catch (Exception) { successful = false; Z = null; modeno = 0; }
            finally { z = null; }
        }

        /// <summary>
        /// Same prediction-and-roots procedure for a single signal, but solved with an NMath
        /// pseudo-inverse instead of the thresholded SVD, and all order roots are returned with no
        /// frequency filter. Each of the channelNum row blocks of Amat and cmat repeats the same
        /// samples.
        /// </summary>
        public static void PronyFunction(DoubleVector data, int length, int channelNum, int order, out DoubleComplexVector Z, out bool successful)
        {
            int N = Math.Min(length, data.Length) - order;
            int M = channelNum;
            int P = order;
            int ii, j, k;
            DoubleComplex[] Z2;

            try
            {
                DoubleMatrix Amat = new DoubleMatrix(N * M, order);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N; j++)
                    {
                        for (k = 0; k < order; k++)
                        {
                            Amat[j + ii * N, k] = data[order + j - k - 1];
                        }
                    }
                }

                DoubleMatrix cmat = new DoubleMatrix(N * M, 1);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N; j++)
                        cmat[j + ii * N, 0] = data[j + order];
                }
                DoubleMatrix coeff = new DoubleMatrix(order, 1);
                // coeff = pinv(Amat) * cmat gives the least-squares prediction coefficients as an
                // order by 1 matrix, hence the [ii - 1, 0] indexing below.
                coeff = NMathFunctions.Product((NMathFunctions.PseudoInverse(Amat)), (cmat));
                DoubleVector fullcoeff = new DoubleVector(order + 1);
                fullcoeff[order] = 1;
                for (ii = 1; ii < fullcoeff.Length; ii++)
                    fullcoeff[order - ii] = -coeff[ii - 1, 0];
                // Same companion matrix as in the matrix overload; its eigenvalues are the roots
                // of z^order - c1*z^(order-1) - ... - c_order.
                DoubleMatrix convMat = new DoubleMatrix(order, order);
                for (ii = 0; ii < order - 1; ii++)
                    convMat[ii, ii + 1] = 1;
                for (ii = 0; ii < order; ii++)
                    convMat[order - 1, ii] = -fullcoeff[ii];
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(convMat); //Prony
                DoubleComplexVector eigenvalues = eig.EigenValues;
                Z = new DoubleComplexVector(eigenvalues.Length);
                for (ii = 0; ii < eigenvalues.Length; ii++)
                    Z[ii] = eigenvalues[ii];
                successful = true;

                Amat = null;
                cmat = null;
                coeff = null;
                fullcoeff = null;
            }
            catch (Exception) { successful = false; Z = null; }
            finally
            {
                Z2 = null;
            }
        }

        /// <summary>
        /// Matrix Pencil Method
        /// </summary>
        public static void MatrixPencilFunction(DoubleMatrix data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            int M = channelNum;
            int N = Math.Min(length, data.Cols);
            // L = N / 2 (integer division) sets the window: Yblk has N - L rows and L + 1 columns
            // per channel, so N = 10 gives 5 rows and 6*M columns, and index j + k never exceeds N
            // - 1.
            int L = N / 2;
            int ii, j, k;

            double peigthr = cutoff;
            try
            {
                // Row j of channel block ii holds channel ii's L + 1 consecutive samples starting
                // at j, so each row is a sliding window with the channels side by side.
                DoubleMatrix Yblk = new DoubleMatrix(N - L, (L + 1) * M);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N - L; j++)
                    {
                        for (k = 0; k < L + 1; k++)
                        {
                            Yblk[j, k + ii * (L + 1)] = data[ii, j + k];
                        }
                    }
                }

                // The SVD is taken of the transpose, so its left vectors have one row per Yblk
                // column, (L + 1)*M rows indexed as k + ii*(L + 1); V_m1 and V_1 slice those rows
                // below.
                DoubleSVDecomp svdYblk = new DoubleSVDecomp(Yblk.Transpose());
                DoubleVector Sigmu = new DoubleVector();
                Sigmu = svdYblk.SingularValues;
                DoubleMatrix VMat = svdYblk.LeftVectors;//This is UMat in MATLAB
                DoubleMatrix UMat = svdYblk.RightVectors;//This is VMat in MATLAB
                modeNum = Sigmu.Length;

                // modeNum defaults to all singular values; otherwise it stops at the first value
                // below cutoff times the largest and keeps that value too. With values [10, 4,
                // 0.05, 0.01] and cutoff 0.01 the threshold is 0.1 and modeNum becomes 3.
                for (ii = 0; ii < Sigmu.Length; ii++)
                {
                    if (Sigmu[ii] < Sigmu[0] * peigthr)
                    {
                        modeNum = ii + 1;
                        break;
                    }
                }

                // V_m1 takes rows 0..L-1 and V_1 rows 1..L of each channel's block in the first
                // modeNum singular vectors, so V_1 is V_m1 advanced by one sample; both are L*M by
                // modeNum.
                DoubleMatrix V_m1 = new DoubleMatrix(L * M, modeNum);
                DoubleMatrix V_1 = new DoubleMatrix(L * M, modeNum);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < L; j++)
                    {
                        for (k = 0; k < modeNum; k++)
                        {
                            V_m1[j + ii * L, k] = VMat[j + ii * (L + 1), k];
                            V_1[j + ii * L, k] = VMat[j + 1 + ii * (L + 1), k];
                        }
                    }
                }

                // WMat = V_1^T * pinv(V_m1^T) is the least-squares operator mapping one window to
                // the next; its modeNum eigenvalues are the returned poles.
                DoubleMatrix PPencil = NMathFunctions.PseudoInverse(NMathFunctions.Transpose(V_m1));
                DoubleMatrix WMat = NMathFunctions.Product(NMathFunctions.Transpose(V_1), PPencil); 
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(WMat);

                Z = eig.EigenValues;//Z values
                successful = true;

                //nullify matrices
                Yblk = null;
                Sigmu = null;
                svdYblk = null;
                UMat = null;
                VMat = null;
                V_m1 = null;
                V_1 = null;
                PPencil = null;
                WMat = null;
                eig = null;
            }
            catch (Exception)
            {
                successful = false; Z = null; modeNum = 0;
            }
        }

        /// <summary>
        /// Overloaded method
        /// Because data is a vector here
        /// </summary>
        public static void MatrixPencilFunction(DoubleVector data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            // Same matrix pencil as the matrix overload for one signal; every channel block of
            // Yblk holds the same windows.
            int M = channelNum;
            int N = Math.Min(length, data.Length);
            int L = N / 2;
            int ii, j, k;

            double peigthr = cutoff;
            try
            {
                DoubleMatrix Yblk = new DoubleMatrix(N - L, (L + 1) * M);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < N - L; j++)
                    {
                        for (k = 0; k < L + 1; k++)
                        {
                            Yblk[j, k + ii * (L + 1)] = data[j + k];
                        }
                    }
                }

                DoubleVector Sigmu = new DoubleVector();
                // Here the SVD is of Yblk itself, so the (L + 1)*M-row vectors come from
                // RightVectors, matching the layout the matrix overload gets from the left vectors
                // of its transpose.
                DoubleSVDecomp svdYblk = new DoubleSVDecomp(Yblk);
                Sigmu = svdYblk.SingularValues;
                DoubleMatrix UMat = svdYblk.LeftVectors;
                DoubleMatrix VMat = svdYblk.RightVectors;
                modeNum = Sigmu.Length;

                for (ii = 0; ii < Sigmu.Length; ii++)
                    if (Sigmu[ii] < Sigmu[0] * peigthr)
                    {
                        modeNum = ii + 1;
                        break;
                    }

                DoubleMatrix V_m1 = new DoubleMatrix(L * M, modeNum);
                DoubleMatrix V_1 = new DoubleMatrix(L * M, modeNum);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < L; j++)
                    {
                        for (k = 0; k < modeNum; k++)
                        {
                            V_m1[j + ii * L, k] = VMat[j + ii * (L + 1), k];
                            V_1[j + ii * L, k] = VMat[j + 1 + ii * (L + 1), k];
                        }
                    }
                }

                DoubleMatrix PPencil = NMathFunctions.Product(NMathFunctions.Transpose(V_1), NMathFunctions.PseudoInverse(NMathFunctions.Transpose(V_m1)));
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(PPencil);
                Z = eig.EigenValues;//Z values
                successful = true;

                //nullify matrices
                Yblk = null;
                Sigmu = null;
                svdYblk = null;
                UMat = null;
                VMat = null;
                V_m1 = null;
                V_1 = null;
                PPencil = null;
                eig = null;
            }
            catch (Exception)
            {
                // Failure is logged before the out values are reset.
                CommonModule.WriteToLogfile("MatrixPencil function was unsuccessful", false);
                successful = false; Z = null; modeNum = 0;
            }
        }

        /// <summary>
        /// Builds an L by M*W Hankel-style matrix, W = N - L + 1, with SMat[j, k + W*ii] = channel
        /// ii sample j + k. It then takes the dominant modeLim-dimensional subspace and solves its
        /// one-sample shift in the total-least-squares sense. The eigenvalues of the resulting
        /// modeLim by modeLim operator are the poles. With N = 10, L = 5 and W = 6, and the largest
        /// index read is L - 1 + W - 1 = N - 1.
        /// </summary>
        public static void HTLStackFunction(DoubleMatrix data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            int N = Math.Min(length, data.Cols);
            int M = channelNum;
            int L = N / 2;
            int W = N - L + 1;
            try
            {
                int ii, j, k, modeLim;
                DoubleMatrix SMat = new DoubleMatrix(L, M * W);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < L; j++)
                    {
                        for (k = 0; k < W; k++)
                        {
                            SMat[j, k + W * ii] = data[ii, j + k];
                        }
                    }
                }
                DoubleVector Sigmu = new DoubleVector();
                // SVD of the transpose: its RightVectors, stored as UMat, have L rows, one per
                // time lag, which is what the shift step needs.
                DoubleSVDecomp SVDDecomp = new DoubleSVDecomp(NMathFunctions.Transpose(SMat));
                Sigmu = SVDDecomp.SingularValues;
                DoubleMatrix VMat = SVDDecomp.LeftVectors;
                DoubleMatrix UMat = SVDDecomp.RightVectors;

                // modeLim starts at min(L, M*W) and is cut at the first singular value below
                // cutoff times the largest, that value included.
                modeLim = Math.Min(SMat.Rows, SMat.Cols);
                for (j = 0; j < Sigmu.Length; j++)
                {
                    if (Sigmu[j] < Sigmu[0] * cutoff)
                    {
                        modeLim = j + 1;
                        break;
                    }
                }
                // Umat puts rows 0..L-2 of the first modeLim subspace vectors on the left and the
                // same vectors advanced one row, rows 1..L-1, on the right, giving an (L - 1) by
                // 2*modeLim matrix.
                DoubleMatrix Umat = new DoubleMatrix(L - 1, 2 * modeLim);
                for (j = 0; j < L - 1; j++)
                {
                    for (k = 0; k < modeLim; k++)
                    {
                        Umat[j, k] = UMat[j, k];
                        Umat[j, k + modeLim] = UMat[j + 1, k];
                    }
                }
                DoubleVector Sig_U = new DoubleVector();
                DoubleSVDecomp svdU = new DoubleSVDecomp(Umat);
                Sig_U = svdU.SingularValues;
                DoubleMatrix UU = svdU.LeftVectors;
                DoubleMatrix VV = svdU.RightVectors;
                // V_1 and V_2 are the top-right and bottom-right modeLim by modeLim blocks of
                // Umat's right singular vectors; Ain = -V_1 * inv(V_2) is the standard
                // total-least-squares solution of the shift equation.
                DoubleMatrix V_1 = new DoubleMatrix(modeLim, modeLim);
                DoubleMatrix V_2 = new DoubleMatrix(modeLim, modeLim);
                for (j = 0; j < modeLim; j++)
                {
                    for (k = 0; k < modeLim; k++)
                    {
                        V_1[j, k] = VV[j, k + modeLim];
                        V_2[j, k] = VV[j + modeLim, k + modeLim];
                    }
                }
                DoubleMatrix Ain = -1 * NMathFunctions.Product(V_1, NMathFunctions.Inverse(V_2));
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(Ain);
                Z = eig.EigenValues;
                modeNum = modeLim;
                successful = true;

                //nullify matrices
                SMat = null;
                Sigmu = null;
                SVDDecomp = null;
                UMat = null;
                VMat = null;
                Umat = null;
                Sig_U = null;
                svdU = null;
                UU = null;
                VV = null;
                V_1 = null;
                V_2 = null;
                Ain = null;
                eig = null;
            }
            catch (Exception) { successful = false; Z = null; modeNum = 0; }
        }

        /// <summary>
        /// Single-signal HTLStackFunction: every channel block of SMat repeats the same windows,
        /// and the SVD is of SMat itself, so the L-row vectors come from LeftVectors.
        /// </summary>
        public static void HTLStackFunction(DoubleVector data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            int N = Math.Min(length, data.Length);
            int M = channelNum;
            int L = N / 2;
            int W = N - L + 1;
            try
            {
                int ii, j, k, modeLim;
                DoubleMatrix SMat = new DoubleMatrix(L, M * W);
                for (ii = 0; ii < M; ii++)
                {
                    for (j = 0; j < L; j++)
                    {
                        for (k = 0; k < W; k++)
                        {
                            SMat[j, k + W * ii] = data[j + k];
                        }
                    }
                }
                DoubleVector Sigmu = new DoubleVector();
                DoubleSVDecomp SVDDecomp = new DoubleSVDecomp(SMat);
                Sigmu = SVDDecomp.SingularValues;
                DoubleMatrix UMat = SVDDecomp.LeftVectors;
                DoubleMatrix VMat = SVDDecomp.RightVectors;

                modeLim = Math.Min(SMat.Rows, SMat.Cols);
                for (j = 0; j < Sigmu.Length; j++)
                {
                    if (Sigmu[j] < Sigmu[0] * cutoff)
                    {
                        modeLim = j + 1;
                        break;
                    }
                }

                DoubleMatrix Umat = new DoubleMatrix(L - 1, 2 * modeLim);
                for (j = 0; j < L - 1; j++)
                {
                    for (k = 0; k < modeLim; k++)
                    {
                        Umat[j, k] = UMat[j, k];
                        Umat[j, k + modeLim] = UMat[j + 1, k];
                    }
                }

                DoubleVector Sig_U = new DoubleVector();
                DoubleSVDecomp svdU = new DoubleSVDecomp(Umat);
                Sig_U = svdU.SingularValues;
                DoubleMatrix UU = svdU.LeftVectors;
                DoubleMatrix VV = svdU.RightVectors;
                DoubleMatrix V_1 = new DoubleMatrix(modeLim, modeLim);
                DoubleMatrix V_2 = new DoubleMatrix(modeLim, modeLim);
                for (j = 0; j < modeLim; j++)
                {
                    for (k = 0; k < modeLim; k++)
                    {
                        V_1[j, k] = VV[j, k + modeLim];
                        V_2[j, k] = VV[j + modeLim, k + modeLim];
                    }
                }
                DoubleMatrix Ain = -1 * NMathFunctions.Product(V_1, NMathFunctions.Inverse(V_2));
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(Ain);
                Z = eig.EigenValues;
                modeNum = modeLim;
                successful = true;

                //nullify matrices
                SMat = null;
                Sigmu = null;
                SVDDecomp = null;
                UMat = null;
                VMat = null;
                Umat = null;
                Sig_U = null;
                UU = null;
                VV = null;
                V_1 = null;
                V_2 = null;
                Ain = null;
                eig = null;
            }
            catch (Exception)
            {
                successful = false; modeNum = 0; Z = null;
            }
        }

        /// <summary>
        /// Forms two block Hankel matrices, each L*M by L with L = length / 2. SMat1[j*M + ii, k]
        /// is channel ii sample k + j, and SMat2 holds the same entries one sample later. The SVD
        /// of SMat1 yields a reduced state matrix whose eigenvalues are returned. N is taken from
        /// length alone, and samples up to index 2*L - 1 are read.
        /// </summary>
        public static void ERAFunction(DoubleMatrix data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            int N = length;
            int M = channelNum;
            int L = N / 2;
            int W = N - L + 1;
            // successful is already true on the normal path; only the catch turns it false.
            successful = true;
            try
            {
                int ii, j, k, modeLim;
                DoubleMatrix SMat1 = new DoubleMatrix(L * M, L);
                DoubleMatrix SMat2 = new DoubleMatrix(L * M, L);
                for (j = 0; j < L; j++)
                {
                    for (k = 0; k < L; k++)
                    {
                        for (ii = 0; ii < M; ii++)
                        {
                            SMat1[j * M + ii, k] = data[ii, k + j];
                            SMat2[j * M + ii, k] = data[ii, k + j + 1];
                        }
                    }
                }
                DoubleVector Sigmu = new DoubleVector();
                DoubleSVDecomp SVDDecomp = new DoubleSVDecomp(SMat1);
                Sigmu = SVDDecomp.SingularValues;
                DoubleMatrix VMat = SVDDecomp.LeftVectors;
                DoubleMatrix UMat = SVDDecomp.RightVectors;
                // modeLim starts at the smaller dimension of SMat1 and is cut at the first
                // singular value whose ratio to the largest falls below cutoff, that value
                // included; the test starts at j = 1, so a cut there still keeps 2 modes.
                modeLim = Math.Min(SMat1.Rows, SMat1.Cols);
                for (j = 1; j < Sigmu.Length; j++)
                {
                    if (Sigmu[j] / Sigmu[0] < cutoff)
                    {
                        modeLim = j + 1;
                        break;
                    }
                }
                modeNum = modeLim;
                DoubleMatrix Smat = new DoubleMatrix(modeLim, modeLim);
                DoubleMatrix VMat2 = new DoubleMatrix(VMat.Rows, modeLim);
                DoubleMatrix UMat2 = new DoubleMatrix(UMat.Rows, modeLim);
                // Smat is diag(sigma^-1/2) over the kept values, so sigma = 4 gives 0.5. VMat2 and
                // UMat2 are the first modeLim columns of the left and right singular vectors.
                for (j = 0; j < modeLim; j++)
                {
                    Smat[j, j] = Math.Pow(Sigmu[j], -0.5);
                }
                for (j = 0; j < VMat2.Cols; j++)
                {
                    for (k = 0; k < VMat2.Rows; k++)
                    {
                        VMat2[k, j] = VMat[k, j];
                    }
                }
                for (j = 0; j < UMat2.Cols; j++)
                {
                    for (k = 0; k < UMat2.Rows; k++)
                    {
                        UMat2[k, j] = UMat[k, j];
                    }
                }
                // Aout = S^-1/2 * VMat2^T * SMat2 * UMat2 * S^-1/2 projects the one-sample-shifted
                // matrix onto the kept subspace, giving a modeLim by modeLim state matrix whose
                // eigenvalues are the poles.
                DoubleMatrix Aout = NMathFunctions.Product(Smat, NMathFunctions.Product(VMat2.Transpose(), NMathFunctions.Product(SMat2, NMathFunctions.Product(UMat2, Smat))));
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(Aout);
                Z = eig.EigenValues;
                //nullify matrices
                SMat1 = null;
                SMat2 = null;
                Sigmu = null;
                UMat = null;
                VMat = null;
                VMat2 = null;
                UMat2 = null;
                Smat = null;
                Aout = null;
                eig = null;
            }
            catch (Exception) { successful = false; Z = null; modeNum = 0; }
        }

        /// <summary>
        /// Single-signal ERAFunction: all M rows of each block repeat the same samples, and the
        /// steps match the matrix overload.
        /// </summary>
        public static void ERAFunction(DoubleVector data, int length, int channelNum, out int modeNum, out DoubleComplexVector Z, out bool successful, double cutoff)
        {
            int N = length;
            int M = channelNum;
            int L = N / 2;
            int W = N - L + 1;
            successful = true;
            try
            {
                int ii, j, k, modeLim;
                DoubleMatrix SMat1 = new DoubleMatrix(L * M, L);
                DoubleMatrix SMat2 = new DoubleMatrix(L * M, L);
                for (j = 0; j < L; j++)
                {
                    for (k = 0; k < L; k++)
                    {
                        for (ii = 0; ii < M; ii++)
                        {
                            SMat1[j * M + ii, k] = data[k + j];
                            SMat2[j * M + ii, k] = data[k + j + 1];
                        }
                    }
                }
                DoubleVector Sigmu = new DoubleVector();
                DoubleSVDecomp SVDDecomp = new DoubleSVDecomp(SMat1);
                Sigmu = SVDDecomp.SingularValues;
                DoubleMatrix VMat = SVDDecomp.LeftVectors;
                DoubleMatrix UMat = SVDDecomp.RightVectors;
                modeLim = Math.Min(SMat1.Rows, SMat1.Cols);
                for (j = 1; j < Sigmu.Length; j++)
                {
                    if (Sigmu[j] / Sigmu[0] < cutoff)
                    {
                        modeLim = j + 1;
                        break;
                    }
                }
                modeNum = modeLim;
                DoubleMatrix Smat = new DoubleMatrix(modeLim, modeLim);
                DoubleMatrix VMat2 = new DoubleMatrix(VMat.Rows, modeLim);
                DoubleMatrix UMat2 = new DoubleMatrix(UMat.Rows, modeLim);
                for (j = 0; j < modeLim; j++)
                {
                    Smat[j, j] = Math.Pow(Sigmu[j], -0.5);
                }
                for (j = 0; j < VMat2.Cols; j++)
                {
                    for (k = 0; k < VMat2.Rows; k++)
                    {
                        VMat2[k, j] = VMat[k, j];
                    }
                }
                for (j = 0; j < UMat2.Cols; j++)
                {
                    for (k = 0; k < UMat2.Rows; k++)
                    {
                        UMat2[k, j] = UMat[k, j];
                    }
                }
                DoubleMatrix Aout = NMathFunctions.Product(Smat, NMathFunctions.Product(VMat2.Transpose(), NMathFunctions.Product(SMat2, NMathFunctions.Product(UMat2, Smat))));
                DoubleComplexEigDecomp eig = new DoubleComplexEigDecomp(Aout);
                Z = eig.EigenValues;
            }
            catch (Exception) { successful = false; Z = null; modeNum = 0; }
        }
        #region HelperFunctions
        /// <summary>
        /// Returns the largest magnitude among bins whose FreqVector entry lies in [MinFreq,
        /// MaxFreq], bounds included, or -1 when no bin falls in the band. FreqVector must be at
        /// least as long as MagnitudeFFT. Magnitudes [3, 7, 5] at [0, 1, 2] Hz with band [1.5, 2]
        /// give 5.
        /// </summary>
        public static double FindMaxFFTMagnitude(DoubleVector MagnitudeFFT, DoubleVector FreqVector, double MinFreq, double MaxFreq)
        {
            double retVal = -1.0;

            for (int ii = 0; ii < MagnitudeFFT.Length; ii++)
            {
                if (FreqVector[ii] < MinFreq || FreqVector[ii] > MaxFreq)
                    continue;

                if (MagnitudeFFT[ii] > retVal)
                    retVal = MagnitudeFFT[ii];
            }
            return retVal;
        }

        /// <summary>
        /// Because data is passed by ref, the caller's variable is replaced by a vector of exactly
        /// FFTLength samples. The first min(length, FFTLength) samples are copied and the rest are
        /// 0.0, so a longer input is truncated. Length 5 with FFTLength 8 gets three trailing
        /// zeros.
        /// </summary>
        public static void PadSignal(ref DoubleVector data, int FFTLength)
        {
            // Zero Pad each signal
            DoubleVector paddedSig = new DoubleVector(FFTLength);
            for (int ii = 0; ii < FFTLength; ii++)
            {
                if (ii < data.Length)
                    paddedSig[ii] = data[ii];
                else
                    paddedSig[ii] = 0.0;
            }

            data = new DoubleVector(FFTLength);
            data = paddedSig;
        }

        /// <summary>
        /// Replaces the pane's contents with at most one curve. It clears old curves, sets the
        /// titles, and hides the Y axis, title and legend. When yvalues is not null it adds yvalues
        /// against xvalues as small filled circles named Tag. With yvalues null the pane stays
        /// empty but is still redrawn.
        /// </summary>
        public static void CreateGraph(ZedGraphControl zgc, DoubleVector xvalues, DoubleVector yvalues, string title,
            string xlabel, string ylabel, Color color, int flag, string Tag)
        {
            // Get a new graph pane
            GraphPane myPane = zgc.GraphPane;
            myPane.CurveList.Clear();
            // Set the Title
            myPane.Title.Text = title;
            myPane.XAxis.Title.Text = xlabel;
            myPane.YAxis.Title.Text = ylabel;
            myPane.YAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.IsVisible = false;
            // Turn off the Axis, Title and Legend
            myPane.Title.IsVisible = false;
            myPane.Legend.IsVisible = false;

            // Add a Curve Item
            if (yvalues != null)
            {
                LineItem myCurve = myPane.AddCurve(Tag, xvalues.ToArray(), yvalues.ToArray(), color, SymbolType.Circle);
                myCurve.Symbol.Size = 2;
                myCurve.Symbol.Fill = new Fill(color);
            }

            // The X scale maximum is set before AxisChange recalculates the axes, and Refresh
            // comes last so the control repaints with the new settings.
            myPane.XAxis.Scale.Max = 2;

            zgc.AxisChange();
            zgc.ZoomOutAll(zgc.GraphPane);
            zgc.Refresh();
        }
        #endregion
    }
}
