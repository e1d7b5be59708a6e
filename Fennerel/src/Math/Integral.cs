/*
 * Numerically integrates a function that a subclass supplies by overriding Func, the integrand
 * every method samples. Most methods refine an estimate over [a,b] by halving the step or adding
 * panels. They stop once the change between successive estimates falls below eps, and some are
 * also capped at nine passes or a minimum panel width. GetValuePart instead sums a closed-form
 * series for F(x)sin(mx) from given derivative values, and the Laguerre and Hermite methods apply
 * one fixed five-point rule with no error control. No state is kept between calls, so the methods
 * can be called in any order.
 */
using System;

namespace Fennerel.Math
{
    /// <summary>
    /// 积分计算类
    /// </summary>
    public abstract class Integral
    {
        /// <summary>
        /// Integrand evaluated by every method; it is called many times, so its cost dominates
        /// running time.
        /// </summary>
        public abstract double Func(double x);

        /// <summary>
        /// 初始化积分计算类的实例
        /// </summary>
        public Integral() { }
        /// <summary>
        /// 该过程用复化梯形公式求定积分，使其截断误差至eps。该过程迭代45次就能满足精度要求 |eps|@1e-8
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValueTrapezia(double a, double b, double eps)
        {
            int m, k;
            double fa, fb, h, s, x, sn, er, result = 0;
            fa = Func(a);
            fb = Func(b);
            m = 1;
            h = b - a;
            s = h * (fa + fb) / 2.0;
            // er starts above eps to force at least one refinement pass.
            er = eps + 1.0;
            while (er >= eps)
            {
                sn = 0;
                // Adds only the new midpoints of the current m panels of width h, since s already
                // covers the old points. For Func(x)=x² on [0,1]: s=0.5; the first pass adds
                // Func(0.5)=0.25 to give 0.375; the second adds 0.0625+0.5625 with h=0.5 to give
                // 0.34375, approaching 1/3.
                for (k = 0; k <= m - 1; k++)
                {
                    x = a + (k + 0.5) * h;
                    sn = sn + Func(x);
                }
                result = (s + h * sn) / 2.0;
                // Stopping depends on the absolute change between successive estimates; with a==b,
                // h is 0, every estimate is 0, and one pass ends the loop.
                er = System.Math.Abs(s - result);
                s = result;
                m = m + m;
                h = h / 2.0;
            }
            return (result);
        }
        /// <summary>
        /// 此过程用复化两点抛物线公式（实质上是复化两点辛卜生公式）求定积分，该过程迭代4次就能满足|eps|@1e-8精度要求
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValueSimpson(double a, double b, double eps)
        {
            int m, k;
            double h, s, x, sn, h0, p, er, result = 0;
            m = 1;
            h = b - a;
            s = h * (Func(a) + Func(b)) / 2.0;
            // h0 holds the previous Simpson estimate; seeding it with the trapezoid value makes
            // the first comparison against the one-panel trapezoid.
            h0 = s;
            er = eps + 1.0;
            while (er >= eps)
            {
                sn = 0;
                for (k = 0; k <= m - 1; k++)
                {
                    x = a + (k + 0.5) * h;
                    sn = sn + Func(x);
                }
                // p is the halved-step trapezoid value, built as in GetValueTrapezia, and (4p −
                // s)/3 combines it with the previous one into a Simpson estimate. For x² on [0,1],
                // s=0.5 and p=0.375 give exactly 1/3, the next pass yields 1/3 again, and the loop
                // stops after two passes.
                p = (s + h * sn) / 2.0;
                result = (4.0 * p - s) / 3.0;
                er = System.Math.Abs(result - h0);
                // s carries the trapezoid sequence and h0 the Simpson sequence; both are kept
                // because the next pass extends s but compares against h0.
                s = p;
                h0 = result;
                m = m + m;
                h = h / 2.0;
            }
            return (result);
        }
        /// <summary>
        /// 此过程用自适应梯形方法求定积分
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="d"></param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValueATrapezia(double a, double b, double d, double eps)
        {
            double h, f0, f1, t0;
            // Only s[0] is used, as a running total that ppp adds accepted pieces into; it must
            // start at zero.
            double[] s = new double[2];

            h = b - a;

            s[0] = 0.0;
            f0 = Func(a);
            f1 = Func(b);
            // t0 is the one-panel trapezoid over the whole interval, handed to ppp as the first
            // estimate to test.
            t0 = h * (f0 + f1) / 2.0;

            ppp(a, b, h, f0, f1, t0, eps, d, s);

            return (s[0]);
        }
        /// <summary>
        /// Recursively refines [x0,x1] of width h. Given the endpoint values f0 and f1 and this
        /// piece's trapezoid t0, it evaluates only the midpoint, so each piece costs one Func call.
        /// </summary>
        void ppp(double x0, double x1, double h, double f0, double f1, double t0, double eps, double d, double[] t)
        {
            double x2, f2, t1, t2, eps1;
            x2 = x0 + h / 2.0;
            f2 = Func(x2);
            // t1 and t2 are trapezoids over the left and right halves, each of width h/2.
            t1 = h * (f0 + f2) / 4.0;
            t2 = h * (f2 + f1) / 4.0;

            // Accepts the two halves when their sum agrees with t0 within eps, or when the halves
            // would be narrower than d, which bounds the recursion depth.
            if (System.Math.Abs(t0 - (t1 + t2)) < eps || h / 2.0 < d)
            {
                t[0] = t[0] + (t1 + t2);
            }
            else
            {
                // Each split divides the tolerance by 1.4, so recursion depth k tests against
                // eps/1.4^k.
                eps1 = eps / 1.4;

                // Left half before right, reusing f0, f2 and f1 so no point is evaluated twice.
                ppp(x0, x2, h / 2.0, f0, f2, t1, eps1, d, t);
                ppp(x2, x1, h / 2.0, f2, f1, t2, eps1, d, t);
            }
        }

        /// <summary>
        /// 此过程用逐步收缩步长的梯形方法求定积分
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValueRomberg(double a, double b, double eps)
        {
            int m, n, k, j;
            double h, x, s, q, p, r = 0;
            // y holds the latest row of extrapolated values, with y[0] the plain trapezoid; m is
            // capped at 9, so the highest index ever written is 9.
            double[] y = new double[10];

            h = b - a;
            y[0] = h * (Func(a) + Func(b)) / 2.0;
            m = 1;
            n = 1;
            p = eps + 1.0;

            // At most nine passes; if eps is not met by then, the last extrapolated value is
            // returned anyway.
            while ((p >= eps) && (m <= 9))
            {
                s = 0.0;
                for (k = 0; k <= n - 1; k++)
                {
                    x = a + (k + 0.5) * h;
                    s = s + Func(x);
                }
                s = (y[0] + h * s) / 2.0;
                q = 1.0;
                // Level j uses the factor q=4^j, and r = (q·s − y[j−1])/(q−1) combines the new
                // value with the old value at that level; y[j−1] is then overwritten for the next
                // pass. For x² on [0,1] the first pass has s=0.375 and q=4, giving
                // r=(1.5−0.5)/3=1/3.
                for (j = 1; j <= m; j++)
                {
                    q = 4.0 * q;
                    r = (q * s - y[j - 1]) / (q - 1.0);
                    y[j - 1] = s;
                    s = r;
                }
                // p compares r with the level just below it in the same row, which the loop has
                // just stored in y[m−1].
                p = System.Math.Abs(r - y[m - 1]);
                m = m + 1;
                // The new highest level is appended, so the row grows by one entry per pass.
                y[m - 1] = r;
                n = n + n;
                h = h / 2.0;
            }
            return (r);
        }
        /// <summary>
        /// 此过程用逐步收缩步长的变形梯形方法求定积分
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValuePq(double a, double b, double eps)
        {
            int m, n, k, j, v;
            double z, h, t1, t2, x, s, p, g = 0;
            double[] y1 = new double[10];
            double[] y2 = new double[10];

            m = 1;
            n = 1;
            h = b - a;
            // y1 records the step lengths h, h/2, h/4 and so on, and y2 the coefficients built
            // from the trapezoid values at those steps.
            y1[0] = h;
            t1 = h * (Func(a) + Func(b)) / 2.0;
            x = t1;
            y2[0] = x;
            z = 1.0 + eps;

            while ((z >= eps) && (m <= 9))
            {
                s = 0.0;
                for (k = 0; k <= n - 1; k++)
                {
                    p = a + (k + 0.5) * h;
                    s = s + Func(p);
                }
                t2 = (t1 + h * s) / 2.0;
                m = m + 1;
                y1[m - 1] = y1[m - 2] / 2.0;
                g = t2;
                j = 0;
                v = 2;
                // Turns the new trapezoid value into the next coefficient by repeated differences
                // against earlier coefficients: g = (y1[m−1] − y1[v−2]) / (g − y2[v−2]).
                while ((j == 0) && (v <= m))
                {
                    s = g - y2[v - 2];
                    // A difference too small to change 1.0 when added would blow up the division,
                    // so j flags it and the coefficient becomes 1.0E+35 instead.
                    if ((System.Math.Abs(s) + 1.0) == 1.0)
                        j = 1;
                    else
                        g = ((y1[m - 1] - y1[v - 2]) / s);
                    v = v + 1;
                }
                y2[m - 1] = g;
                if (j != 0)
                    y2[m - 1] = 1.0E+35;
                g = y2[m - 1];
                v = m;
                // Evaluates y2[0] − y1[0]/(y2[1] − y1[1]/(… y2[m−1])) from the innermost term
                // outward, giving the estimate at step length zero.
                while (v >= 2)
                {
                    g = y2[v - 2] - y1[v - 2] / g;
                    v = v - 1;
                }
                // Converges on the absolute change from the previous estimate x, with at most nine
                // passes as in GetValueRomberg.
                z = System.Math.Abs(g - x);
                x = g;
                t1 = t2;
                h = h / 2.0;
                n = n + n;
            }
            return (g);
        }
        /// <summary>
        /// 该过程求形如积分(a~b)F(x)sin(mx)dx的定积分，其中F(x)在区间 (a,b)上任意阶连续可导。如果eps< =1.0E-8，则一般假定k=11就能满足精度要求
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="m">控制三角函数性值的参数</param>
        /// <param name="n">控制精度的参数</param>
        /// <param name="fa"></param>
        /// <param name="fb"></param>
        /// <param name="s"></param>
        /// <returns>所求的积分值</returns>
        public double GetValuePart(double a, double b, int m, int n, double[] fa, double[] fb, double[] s)
        {
            int i, k, j;
            double sa, sb, ca, cb, h;
            double[] sa1, sb1, ca1, cb1;
            double p = 0, q = 0;
            sa1 = new double[4];
            sb1 = new double[4];
            ca1 = new double[4];
            cb1 = new double[4];
            double[] h1, h2, h3, h4;
            h1 = new double[4];
            h2 = new double[4];
            h3 = new double[4];
            h4 = new double[4];

            sa = System.Math.Sin(m * a);
            sb = System.Math.Sin(m * b);
            ca = System.Math.Cos(m * a);
            cb = System.Math.Cos(m * b);

            // Only four sine and cosine calls are made; sa1, sb1, ca1 and cb1 list the four
            // successive derivatives of sin and cos, and index i mod 4 picks the factor for term
            // i.
            sa1[0] = sa;
            sa1[1] = ca;
            sa1[2] = -sa;
            sa1[3] = -ca;
            sb1[0] = sb;
            sb1[1] = cb;
            sb1[2] = -sb;
            sb1[3] = -cb;
            ca1[0] = ca;
            ca1[1] = -sa;
            ca1[2] = -ca;
            ca1[3] = sa;
            cb1[0] = cb;
            cb1[1] = -sb;
            cb1[2] = -cb;
            cb1[3] = sb;

            p = 0;
            q = 0;
            h = 1.0;
            // Sums n terms of repeated integration by parts, with fa[i] and fb[i] as the i-th
            // derivatives of F at a and b and h growing as m^(i+1); fa and fb need at least n
            // entries and s at least two.
            for (i = 0; i <= n - 1; i++)
            {
                j = i;
                // Reduces i modulo 4 by repeated subtraction; for example, i=6 gives j=2.
                while (j >= 4)
                    j = j - 4;
                h *= (double)m;
                p = p + (fb[i] * sb1[j] - fa[i] * sa1[j]) / h;
                q = q + (fb[i] * cb1[j] - fa[i] * ca1[j]) / h;
            }
            // After negation, q is the integral of F(x)sin(mx) and is also the return value; p,
            // stored in s[0], is the matching integral of F(x)cos(mx), and s[1] repeats q.
            q = -q;
            s[0] = p;
            s[1] = q;
            return q;
        }

        /// <summary>
        /// 该方法用勒让徳(Legendre)高斯(Gauss)公式求定积分。该过程满足|eps|@1e-8精度要求
        /// </summary>
        /// <param name="a">求积区间的下限</param>
        /// <param name="b">求积区间的上限</param>
        /// <param name="eps">控制精度的参数</param>
        /// <returns>所求的积分值</returns>
        public double GetValueLegdGauss(double a, double b, double eps)
        {
            int n, k, j;
            double p, s0, s1, s2, m1, x, s, h, t = 0;
            // Five nodes in y1 on [-1,1] with their weights in y2, applied as a fixed rule on
            // every subinterval.
            double[] y1 = new double[] { -0.9061798459, -0.5384693101, 0.0, 0.5384693101, 0.9061798459 };
            double[] y2 = new double[] { 0.2369268851, 0.4786286705, 0.5688888889, 0.4786286705, 0.2369268851 };

            n = 1;
            m1 = b - a;
            // h is a width threshold of one thousandth of the interval, so n stops growing near
            // 1000. With a==b the loop never runs and 0 is returned.
            h = System.Math.Abs(0.001 * m1);
            // The huge starting s0 makes sure the first pass never meets eps.
            s0 = 1.0E+35;
            p = eps + 1.0;
            while ((p >= eps) && (System.Math.Abs(m1) > h))
            {
                t = 0.0;
                for (k = 1; k <= n; k++)
                {
                    s1 = a + (k - 1.0) * m1;
                    s = a + k * m1;
                    s2 = 0.0;
                    for (j = 0; j <= 4; j++)
                    {
                        // Maps each node from [-1,1] onto the panel [s1,s]; the total is scaled by
                        // half the panel width m1 once all panels are added.
                        x = ((s - s1) * y1[j] + (s + s1)) / 2;
                        s2 = s2 + Func(x) * y2[j];
                    }
                    t = t + s2;
                }
                t = t * m1 / 2.0;
                // Relative change, with 1 added to |t| so that integrals near zero are judged in
                // absolute terms.
                p = System.Math.Abs(t - s0) / (1.0 + System.Math.Abs(t));
                s0 = t;
                // Panel counts go 1, 2, 3 and so on rather than doubling, so earlier Func values
                // are not reused.
                n = n + 1;
                m1 = (b - a) / n;
            }

            return (t);
        }
        /// <summary>
        /// 该过程用拉盖尔(Laguerre)高斯公式求下列类型的定积分：
        /// <code>
        /// ∫₀^+∞F(x)e⁻ˣdx。
        /// </code>
        /// 对p≥5，该过程有15位有效数字。但它并不适用于被积函数接近奇异的情况或F(x)在上述区域内随x的增大而趋于无穷的情况
        /// </summary>
        /// <returns>所求的积分值</returns>
        public double GetValueLgreGauss()
        {
            int i;
            double xi, s;
            double[] y1 = new double[] { 0.2635599, 1.4134029, 3.596426, 7.0858099, 12.6408 };
            double[] y2 = new double[] { 0.6790941054, 1.638487956, 2.769426772, 4.315944, 7.10489623 };

            s = 0.0;
            // One fixed pass over five tabulated nodes and weights, with no refinement and no
            // error estimate, so accuracy depends wholly on how well Func suits the rule.
            for (i = 0; i <= 4; i++)
            {
                xi = y1[i];
                s = s + y2[i] * Func(xi);
            }
            return (s);
        }
        /// <summary>
        /// 该过程用Hermite高斯公式求如下类型的定积分：
        /// <code>
        /// ∫₋-∞^+∞e⁻ˣ²F(x)dx
        /// </code>
        /// 对p≥5，此过程有16位有效数字。因此它很适合于被积函数形如G(x)e-x2，且G(x)本身的数值无绝对值很大或很小的情形
        /// </summary>
        /// <returns>所求的积分值</returns>
        public double GetValueHermiteGauss()
        {
            int i;
            double xi, s;
            double[] y1;
            double[] y2;

            y1 = new double[] { -2.020182, -0.9585719, 0.0, 0.9585719, 2.020182 };
            y2 = new double[] { 1.181469599, 0.9865791417, 0.9453089237, 0.9865791417, 1.181469599 };

            s = 0.0;
            // The same fixed five-point weighted sum as GetValueLgreGauss, with nodes symmetric
            // about zero and matching symmetric weights.
            for (i = 0; i <= 4; i++)
            {
                xi = y1[i];
                s = s + y2[i] * Func(xi);
            }
            return (s);
        }
    }
}
