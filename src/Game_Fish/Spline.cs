/*
 * Fits a natural cubic spline to x and to y separately and samples it as a smooth path. The
 * constructor drops repeated points, Generate fills T, Mx and My from them, and GetCurve reads all
 * three through Evaluate, so Generate must run first whenever two or more points remain.
 */
using System;
using System.Collections.Generic;

namespace Game_Fish
{
    /// <summary>
    /// Smooths a fish path: Generate fits x(t) and y(t) through the points (t = length along the path),
    /// GetCurve samples it, every control point included, at most as many samples as the arrays hold.
    /// </summary>
    public class Spline
    {
        private const float SampleStep = 4f;

        private List<POINT> Points = new List<POINT>();
        /// <summary>
        /// Cumulative path length at each kept point, with T[0] = 0; e.g. (0,0), (30,40), (30,100)
        /// give 0, 50, 110.
        /// </summary>
        private float[] T;
        private float[] Mx;
        private float[] My;

        public Spline(POINT[] points, int count)
        {
            // Repeated points would give zero-length pieces; only the first of a run is kept.
            for (int i = 0; i < count; i++)
            {
                // Only exact x and y equality with the last kept point counts, so a repeat further
                // back is kept.
                if (Points.Count == 0 || Points[Points.Count - 1].x != points[i].x || Points[Points.Count - 1].y != points[i].y)
                    Points.Add(points[i]);
            }
        }

        public void Generate()
        {
            int n = Points.Count;
            T = new float[n];
            for (int i = 1; i < n; i++)
            {
                float dx = Points[i].x - Points[i - 1].x;
                float dy = Points[i].y - Points[i - 1].y;
                T[i] = T[i - 1] + (float)Math.Sqrt(dx * dx + dy * dy);
            }
            Mx = SecondDerivatives(true);
            My = SecondDerivatives(false);
        }

        public void GetCurve(float[] x, float[] y, ref int count)
        {
            int n = Points.Count;
            count = 0;
            if (n == 0)
                return;
            int max = Math.Min(x.Length, y.Length);
            float step = SampleStep;
            // Shrinks the step so all samples plus the end point fit. With T ending at 110, three
            // points and arrays of 20: 110/4 + 3 = 30.5 > 20, so step = 110/17 ≈ 6.47, which gives
            // 8 + 10 pieces plus the end point, 19 samples.
            if (n > 1 && T[n - 1] / step + n > max)
                step = T[n - 1] / Math.Max(1, max - n);
            for (int i = 0; i < n - 1 && count < max; i++)
            {
                float h = T[i + 1] - T[i];
                int pieces = Math.Max(1, (int)Math.Ceiling(h / step));
                for (int k = 0; k < pieces && count < max; k++)
                {
                    float t = T[i] + h * k / pieces;
                    x[count] = Evaluate(i, t, true);
                    y[count] = Evaluate(i, t, false);
                    count++;
                }
            }
            if (count < max)
            {
                x[count] = Points[n - 1].x;
                y[count] = Points[n - 1].y;
                count++;
            }
        }

        private float Value(int i, bool isX)
        {
            return isX ? Points[i].x : Points[i].y;
        }

        // Natural end conditions (zero curvature at both ends), solved with the tridiagonal (Thomas) method.
        private float[] SecondDerivatives(bool isX)
        {
            int n = Points.Count;
            float[] m = new float[n];
            // With fewer than three points there is no interior equation, so every second
            // derivative stays zero and Evaluate draws straight lines.
            if (n < 3)
                return m;
            float[] c = new float[n];
            float[] d = new float[n];
            for (int i = 1; i < n - 1; i++)
            {
                float h0 = T[i] - T[i - 1];
                float h1 = T[i + 1] - T[i];
                float rhs = 6f * ((Value(i + 1, isX) - Value(i, isX)) / h1 - (Value(i, isX) - Value(i - 1, isX)) / h0);
                // c[0] and d[0] are zero from allocation, so the first interior row starts
                // unmodified; m[0] and m[n-1] stay zero as the natural ends.
                float diag = 2f * (h0 + h1) - h0 * c[i - 1];
                c[i] = h1 / diag;
                d[i] = (rhs - h0 * d[i - 1]) / diag;
            }
            for (int i = n - 2; i >= 1; i--)
                m[i] = d[i] - c[i] * m[i + 1];
            return m;
        }

        private float Evaluate(int i, float t, bool isX)
        {
            float[] m = isX ? Mx : My;
            float h = T[i + 1] - T[i];
            // a and b weight the left and right point: at t = T[i], a is 1 and b is 0, and the
            // cubic term vanishes at both ends, so the curve passes through every point.
            float a = (T[i + 1] - t) / h;
            float b = (t - T[i]) / h;
            return a * Value(i, isX) + b * Value(i + 1, isX) + ((a * a * a - a) * m[i] + (b * b * b - b) * m[i + 1]) * h * h / 6f;
        }
    }
}
