using System;

namespace iHDataProcess
{
    /// <summary>
    /// 断面面积计算与多项式拟合
    /// </summary>
    public static class HAreaCaculate
    {
        /// <summary>
        /// 计算水位h下的断面过水面积
        /// </summary>
        /// <param name="h">水位</param>
        /// <param name="elevation">河底高程离散值(按起点距顺序)</param>
        /// <param name="distance">起点距离散值</param>
        /// <returns>面积</returns>
        public static double AreaCaculate(double h, double[] elevation, double[] distance)
        {
            double area = 0;
            int length = Math.Min(elevation.Length, distance.Length);
            // With fewer than two usable points the loop does not run and the area is 0.
            for (int i = 0; i < length - 1; i++)
            {
                double d1 = h - elevation[i];      // 左点水深
                double d2 = h - elevation[i + 1];  // 右点水深
                // Abs makes the result the same whether distances rise or fall along the arrays.
                double width = Math.Abs(distance[i + 1] - distance[i]);
                if (d1 >= 0 && d2 >= 0)
                {
                    // 整段在水下：梯形
                    area += (d1 + d2) / 2 * width;
                }
                else if (d1 > 0 || d2 > 0)
                {
                    // 水边线落在本段内：只算水下的三角形部分
                    double wet = Math.Max(d1, d2);
                    // This branch runs only when one depth is positive and the other negative, so
                    // the divisor is never zero. width*wet/(|d1|+|d2|) is the wetted width by
                    // similar triangles: d1 = 2, d2 = -1, width = 3 gives wetted width 2 and area
                    // 2*2/2 = 2. A point exactly at the water level next to a dry point adds
                    // nothing.
                    area += wet * (width * wet / (Math.Abs(d1) + Math.Abs(d2))) / 2;
                }
            }
            return area;
        }

        /// <summary>
        /// 一元多项式最小二乘拟合 y = a0 + a1*x + ... + an*x^n
        /// </summary>
        /// <param name="arrX">自变量</param>
        /// <param name="arrY">因变量</param>
        /// <param name="length">参与拟合的点数</param>
        /// <param name="dimension">多项式次数</param>
        /// <returns>系数 a0..an</returns>
        public static double[] MultiLine(double[] arrX, double[] arrY, int length, int dimension)
        {
            int count = Math.Min(length, Math.Min(arrX.Length, arrY.Length));
            double[][] basis = new double[count][];
            for (int i = 0; i < count; i++)
            {
                basis[i] = new double[dimension + 1];
                for (int k = 0; k <= dimension; k++)
                {
                    // Math.Pow(x, 0) is 1 even for x = 0, so column 0 is always the constant term.
                    basis[i][k] = Math.Pow(arrX[i], k);
                }
            }
            // This needs at least dimension+1 points with distinct x. With fewer, the normal
            // matrix is singular and the coefficients come back as NaN or infinity.
            return LeastSquares(basis, arrY, dimension + 1);
        }

        /// <summary>
        /// 带水位项的多项式最小二乘拟合 y = a0 + a1*x + ... + an*x^n + b*level*x,
        /// 一次时即 y = a0 + (a1 + b*level)*x
        /// </summary>
        /// <param name="arrX">自变量</param>
        /// <param name="arrY">因变量</param>
        /// <param name="arrLevel">水位</param>
        /// <param name="length">参与拟合的点数</param>
        /// <param name="dimension">多项式次数</param>
        /// <returns>系数 a0..an, b</returns>
        public static double[] MultiLine(double[] arrX, double[] arrY, double[] arrLevel, int length, int dimension)
        {
            int count = Math.Min(length, Math.Min(arrX.Length, Math.Min(arrY.Length, arrLevel.Length)));
            double[][] basis = new double[count][];
            for (int i = 0; i < count; i++)
            {
                basis[i] = new double[dimension + 2];
                for (int k = 0; k <= dimension; k++)
                {
                    basis[i][k] = Math.Pow(arrX[i], k);
                }
                // The last column is level*x, so its coefficient b comes after a0..an and the
                // result has dimension+2 entries.
                basis[i][dimension + 1] = arrLevel[i] * arrX[i];
            }
            return LeastSquares(basis, arrY, dimension + 2);
        }

        /// <summary>
        /// 解正规方程组 (AᵀA)c = Aᵀy，列主元高斯消元
        /// </summary>
        static double[] LeastSquares(double[][] basis, double[] y, int n)
        {
            double[,] m = new double[n, n + 1];
            for (int i = 0; i < basis.Length; i++)
            {
                for (int r = 0; r < n; r++)
                {
                    for (int c = 0; c < n; c++)
                    {
                        // Each data row adds its share of AᵀA to columns 0..n-1 and of Aᵀy to
                        // column n. y must be at least as long as basis.
                        m[r, c] += basis[i][r] * basis[i][c];
                    }
                    m[r, n] += basis[i][r] * y[i];
                }
            }
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                {
                    // Partial pivoting takes the largest magnitude in the column as pivot to limit
                    // rounding error. An all-zero column leaves a zero pivot, and the later
                    // divisions give NaN or infinity instead of throwing.
                    if (Math.Abs(m[r, col]) > Math.Abs(m[pivot, col])) pivot = r;
                }
                for (int c = col; c <= n; c++)
                {
                    double t = m[col, c]; m[col, c] = m[pivot, c]; m[pivot, c] = t;
                }
                for (int r = col + 1; r < n; r++)
                {
                    double f = m[r, col] / m[col, col];
                    for (int c = col; c <= n; c++)
                    {
                        m[r, c] -= f * m[col, c];
                    }
                }
            }
            double[] result = new double[n];
            // Back substitution runs from the last row up, because elimination left the matrix
            // upper triangular.
            for (int r = n - 1; r >= 0; r--)
            {
                double sum = m[r, n];
                for (int c = r + 1; c < n; c++)
                {
                    sum -= m[r, c] * result[c];
                }
                result[r] = sum / m[r, r];
            }
            return result;
        }
    }
}
