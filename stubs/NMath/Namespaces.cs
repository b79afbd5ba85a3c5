// Stand-in for CenterSpace NMath, which can't be had; the math is handed to MathNet.Numerics.
// Placeholders so that `using` of these otherwise empty namespaces compiles.
namespace NMath { public static class NMathNamespaceAnchor { } }
namespace CenterSpace.NMath.Matrix { public static class NMathMatrixAnchor { } }
namespace CenterSpace.NMath.Analysis { public static class NMathAnalysisAnchor { } }
