/*
 * Fits a short polynomial through neighbouring samples of gridded data and draws it onto a
 * Graphics surface as a pixel polyline, hiding pixels that fall inside the outline left by curves
 * already drawn. A caller supplies the data, scales and margins to the constructor and clears the
 * outline with InitializeEdges. Then, for each segment, it calls Approximate to load neighbouring
 * samples and fit a, b, c, d, followed by CalculateInterPoints to walk that curve. The two calls
 * share state through fields (x1 to y4, the coefficients, appInterv, yIsArgument, BuildOn), so
 * Approximate must precede each CalculateInterPoints. Every pixel passes through AssignPoints,
 * which clips it to the canvas, tests and grows the edge arrays, and splits the polyline where a
 * pixel is hidden.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GraphMath
{
    public class Approximation
    {
        // Params
        public bool hideUnvisible = true;
        /// <summary>
        /// When true, each accepted pixel widens the edge arrays so later curves are tested against
        /// it; hideUnvisible, just above, decides whether that test is made at all.
        /// </summary>
        public bool addEdges = true;
        /// <summary>
        /// Coefficients of the fitted curve, written by ApproximParabolic or ApproximCubic and read
        /// by CalculateInterPoints; a parabola sets a to 0 so one cubic expression serves both.
        /// </summary>
        public double a = 0, b = 0, c = 0, d = 0;

        private List<double> xInit = null;
        private List<double> yInit = null;
        /// <summary>
        /// z is stored row by row with as many values per row as x has, so the sample at row i,
        /// column j sits at i * x.Count + j.
        /// </summary>
        private List<double> zInit = null;
        /// <summary>
        /// Per screen row, the leftmost and rightmost X drawn so far; indexed by Y.
        /// </summary>
        private int[] edgeLeft = null;
        private int[] edgeRight = null;
        /// <summary>
        /// Per screen column, the topmost and bottommost Y drawn so far; indexed by X.
        /// </summary>
        private int[] edgeTop = null;
        private int[] edgeBottom = null;
        private Pen penLeft = new Pen(Color.Blue);
        private Pen penRight = new Pen(Color.DarkTurquoise);
        private Pen penTop = new Pen(Color.LightPink);
        private Pen penBott = new Pen(Color.Gold);
        // Local variables
        private List<Point> points;
        /// <summary>
        /// Samples loaded by Approximate: x1 to x4 are argument values and y1 to y4 function values
        /// in traversal order, so the drawn segment lies between points 2 and 3, or 1 and 2 at a
        /// layer start.
        /// </summary>
        private double x1, x2, x3, x4, y1, y2, y3, y4;
        private double xMin = 0, yMin = 0, zMin = 0, xMiddle = 0;
        /// <summary>
        /// Data units per pixel on each axis; dividing a data offset by one of them gives a pixel
        /// offset.
        /// </summary>
        private double xStep = 0, yStep = 0, zStep = 0;
        /// <summary>
        /// Cosine and sine of the oblique directions used to shift layers across and up the screen.
        /// </summary>
        private double yCos = 0, ySin = 0, turnCos = 0, turnSin = 0;
        private int HSpace = 0, VSpace = 0;
        private int LeftMargin = 0, RightMargin = 0, TopMargin = 0, BottMargin = 0;
        private Graphics gr = null;
        private Pen pen = null;
        /// <summary>
        /// Set by the fit: true means the curve was solved as x = f(y) because the second
        /// coordinate spread better, so CalculateInterPoints steps that coordinate instead.
        /// </summary>
        private bool yIsArgument = false;
        private BuildOnSurface BuildOn = BuildOnSurface.boXZ;
        /// <summary>
        /// Which sample pair bounds the drawn segment: 1 selects points 1 and 2, 2 selects points 2
        /// and 3.
        /// </summary>
        private int appInterv = 2;

        /// <summary>
        /// Leaves the lists, edge arrays and Graphics null, and the drawing methods read them.
        /// </summary>
        public Approximation() { }

        // To approximate  x -> y -> z  functions (if x step is variable)
        public Approximation(List<double> x, List<double> y, List<double> z,
            double pxMin, double pyMin, double pzMin, double pxMiddle,
            double pxStep, double pyStep, double pzStep, double pyCos, double pySin, double pxCos, double pxSin,
            int pHSpace, int pVSpace, int pLeftMargin, int pRightMargin, int pTopMargin, int pBottMargin, Graphics pgr)
        {
            xInit = x;
            yInit = y;
            zInit = z;
            xMin = pxMin;
            yMin = pyMin;
            zMin = pzMin;
            xMiddle = pxMiddle;
            xStep = pxStep;
            yStep = pyStep;
            zStep = pzStep;
            yCos = pyCos;
            ySin = pySin;
            turnCos = pxCos;
            turnSin = pxSin;
            HSpace = pHSpace;
            VSpace = pVSpace;
            LeftMargin = pLeftMargin;
            RightMargin = pRightMargin;
            TopMargin = pTopMargin;
            BottMargin = pBottMargin;

            // Edge arrays cover the canvas including margins; the extra slot lets the right and
            // bottom border coordinates, which AssignPoints accepts, be indexed.
            edgeBottom = new int[HSpace + LeftMargin + RightMargin + 1];
            edgeTop = new int[HSpace + LeftMargin + RightMargin + 1];
            edgeLeft = new int[VSpace + TopMargin + BottMargin + 1];
            edgeRight = new int[VSpace + TopMargin + BottMargin + 1];
            gr = pgr;
        }

        public void InitializeEdges()
        {
            // To prepare edges of a layer to build a new function (just to show graph)
            for (int k = 0; k < edgeBottom.Count(); k++) edgeBottom[k] = 0;
            // edgeTop is filled with edgeLeft's length (canvas height plus one) and edgeLeft with
            // edgeTop's length (width plus one), each one past the largest coordinate it is
            // compared with, so the strict inside test in AssignPoints fails everywhere until
            // curves are drawn.
            for (int k = 0; k < edgeTop.Count(); k++) edgeTop[k] = edgeLeft.Count();
            for (int k = 0; k < edgeLeft.Count(); k++) edgeLeft[k] = edgeTop.Count();
            for (int k = 0; k < edgeRight.Count(); k++) edgeRight[k] = 0;
        }

        /// <summary>
        /// Loads three or four consecutive samples around index j within row i (or index i within
        /// column j) in direction incr, which must be 1 or -1, and fits a curve through them. In
        /// every branch the segment later drawn runs from sample j (or i) to its neighbour in
        /// direction incr. A layer start fits a parabola on the first three points, the last step a
        /// parabola ending one past the current sample, and interior steps a cubic with a neighbour
        /// on each side. A layer needs at least three samples.
        /// </summary>
        public void Approximate(int i, int j, int incr, BuildOnSurface pBuildOn)
        {
            BuildOn = pBuildOn;
            int xC = xInit.Count();
            int yC = yInit.Count();
            // Offset of row i in z.
            int IncrLayer = xC * i;

            switch (BuildOn)
            {
                case BuildOnSurface.boXZ:
                    // Example with xC = 5 and incr = 1: j = 0 fits a parabola through samples 0,
                    // 1, 2; j = 3 through 2, 3, 4; j = 1 and 2 fit cubics through j-1 to j+2. With
                    // incr = -1 the roles mirror, starting at j = 4.
                    if ((incr == 1 && j == 0) || (incr == -1 && j == xC - 1))
                    { // If we are on the very beginning of a layer
                        appInterv = 1;
                        x1 = xInit[j];
                        x2 = xInit[j + incr];
                        x3 = xInit[j + 2 * incr];
                        y1 = zInit[j + IncrLayer];
                        y2 = zInit[j + incr + IncrLayer];
                        y3 = zInit[j + 2 * incr + IncrLayer];
                        ApproximParabolic();
                    }
                    else if ((incr == -1 && j == 1) || (incr == 1 && j == xC - 2))
                    { // If we are on the very ending of a layer
                        appInterv = 2;
                        x1 = xInit[j - incr];
                        x2 = xInit[j];
                        x3 = xInit[j + incr];
                        y1 = zInit[j - incr + IncrLayer];
                        y2 = zInit[j + IncrLayer];
                        y3 = zInit[j + incr + IncrLayer];
                        ApproximParabolic();
                    }
                    else
                    {
                        appInterv = 2;
                        x1 = xInit[j - incr];
                        x2 = xInit[j];
                        x3 = xInit[j + incr];
                        x4 = xInit[j + 2 * incr];
                        y1 = zInit[j - incr + IncrLayer];
                        y2 = zInit[j + IncrLayer];
                        y3 = zInit[j + incr + IncrLayer];
                        y4 = zInit[j + 2 * incr + IncrLayer];
                        ApproximCubic();
                    }
                    break;
                // Same scheme down column j: the argument is y at row i and the value is z at row
                // i, column j.
                case BuildOnSurface.boYZ:
                    if ((incr == 1 && i == 0) || (incr == -1 && i == yC - 1))
                    {
                        appInterv = 1;
                        x1 = yInit[i];
                        x2 = yInit[i + incr];
                        x3 = yInit[i + 2 * incr];
                        y1 = zInit[i * xC + j];
                        y2 = zInit[(i + incr) * xC + j];
                        y3 = zInit[(i + 2 * incr) * xC + j];
                        ApproximParabolic();
                    }
                    else if ((incr == -1 && i == 1) || (incr == 1 && i == yC - 2))
                    { // If we are on the very ending of a layer
                        appInterv = 2;
                        x1 = yInit[i - incr];
                        x2 = yInit[i];
                        x3 = yInit[i + incr];
                        y1 = zInit[(i - incr) * xC + j];
                        y2 = zInit[i * xC + j];
                        y3 = zInit[(i + incr) * xC + j];
                        ApproximParabolic();
                    }
                    else
                    {
                        appInterv = 2;
                        x1 = yInit[i - incr];
                        x2 = yInit[i];
                        x3 = yInit[i + incr];
                        x4 = yInit[i + 2 * incr];
                        y1 = zInit[(i - incr) * xC + j];
                        y2 = zInit[i * xC + j];
                        y3 = zInit[(i + incr) * xC + j];
                        y4 = zInit[(i + 2 * incr) * xC + j];
                        ApproximCubic();
                    }
                    break;
                // Plain two-dimensional case: the x and y lists are the curve itself, indexed by
                // j, and i is ignored.
                default:
                    if ((incr == 1 && j == 0) || (incr == -1 && j == xC - 1))
                    { // If we are on the very beginning of a layer
                        appInterv = 1;
                        x1 = xInit[j];
                        x2 = xInit[j + incr];
                        x3 = xInit[j + 2 * incr];
                        y1 = yInit[j];
                        y2 = yInit[j + incr];
                        y3 = yInit[j + 2 * incr];
                        ApproximParabolic();
                    }
                    else if ((incr == -1 && j == 1) || (incr == 1 && j == xC - 2))
                    { // If we are on the very ending of a layer
                        appInterv = 2;
                        x1 = xInit[j - incr];
                        x2 = xInit[j];
                        x3 = xInit[j + incr];
                        y1 = yInit[j - incr];
                        y2 = yInit[j];
                        y3 = yInit[j + incr];
                        ApproximParabolic();
                    }
                    else
                    {
                        appInterv = 2;
                        x1 = xInit[j - incr];
                        x2 = xInit[j];
                        x3 = xInit[j + incr];
                        x4 = xInit[j + 2 * incr];
                        y1 = yInit[j - incr];
                        y2 = yInit[j];
                        y3 = yInit[j + incr];
                        y4 = yInit[j + 2 * incr];
                        ApproximCubic();
                    }
                    break;
            }
        }

        public void DrawLinesByPixels(Pen pPen, Point point1, Point point2)
        {
            // The step count is the larger of the horizontal and vertical pixel distances, so each
            // step moves at most one pixel on either axis.
            double pointsAmt = Math.Max(Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y));
            DrawLinesByPixels(pPen, point1, point2, pointsAmt);
        }

        /// <summary>
        /// Collects pixels into a fresh points list and draws them as one polyline unless
        /// AssignPoints splits it. Example from (0,0) to (4,2): four steps with deltaY 0.5, and
        /// Convert.ToInt32 rounds halves to even, giving Y values 0, 0, 1, 2, 2.
        /// </summary>
        public void DrawLinesByPixels(Pen pPen, Point point1, Point point2, double pointsAmt)
        {
            pen = pPen;
            points = new List<Point>();
            // A zero-length line still yields one pixel, which DrawListOfLines doubles.
            if (pointsAmt == 0)
            {
                AssignPoints(point1.X, point1.Y);
                DrawListOfLines();
            }
            else
            {
                // Find delta for each index in corresponding arrays
                var deltaX = (point2.X - point1.X) / pointsAmt;
                var deltaY = (point2.Y - point1.Y) / pointsAmt;
                int CurrX, CurrY;
                // Calculate points of our approximation
                for (int k = 0; k <= pointsAmt; k++)
                {
                    CurrX = point1.X + Convert.ToInt32(k * deltaX);
                    CurrY = point1.Y + Convert.ToInt32(k * deltaY);
                    AssignPoints(CurrX, CurrY);

                }
                DrawListOfLines();
            }
        }

        /// <summary>
        /// Draws the fitted curve over the segment chosen by appInterv. The number of samples comes
        /// from the pixel distance between point1 and point2. Each sample is evaluated from a, b,
        /// c, d, mapped to screen coordinates for the current BuildOn with LayerIncr as the layer
        /// offset, and passed to AssignPoints.
        /// </summary>
        public void CalculateInterPoints(Pen pPen, Point point1, Point point2, int LayerIncr)
        {
            pen = pPen;
            // Five samples beyond the pixel distance make the curve slightly denser than its
            // straight chord.
            double appPointsAmt = Math.Max(Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y)) + 5;
            double deltaApp = 0, deltaApp_1 = 0;
            double startPointApp = x2;
            double startPointApp_1 = y2;
            double currX, currY;
            int currXMapped, currYMapped, realX, realY;
            // To calculate displacement on X and Y axis according to layer index
            int turnDisplsX = 0, turnDisplsY = 0, displsX = 0;
            if (appPointsAmt > 1)
            {
                switch (appInterv)
                {
                    case 1:
                        deltaApp = (x2 - x1) / appPointsAmt;
                        deltaApp_1 = (y2 - y1) / appPointsAmt;
                        startPointApp = x1;
                        startPointApp_1 = y1;
                        break;
                    case 3:
                        deltaApp = (x4 - x3) / appPointsAmt;
                        deltaApp_1 = (y4 - y3) / appPointsAmt;
                        startPointApp = x3;
                        startPointApp_1 = y3;
                        break;
                    default:
                        deltaApp = (x3 - x2) / appPointsAmt;
                        deltaApp_1 = (y3 - y2) / appPointsAmt;
                        startPointApp = x2;
                        startPointApp_1 = y2;
                        break;
                }
            }
            // When either coordinate does not change across the segment, the polynomial is skipped
            // and a straight pixel line joins the two given screen points.
            if (deltaApp == 0 || deltaApp_1 == 0 || appPointsAmt == 0)
            {
                DrawLinesByPixels(pen, point1, point2, appPointsAmt);
            }
            else
            {
                points = new List<Point>();
                for (int k = 0; k <= appPointsAmt; k++)
                {
                    if (yIsArgument)
                    {
                        currY = startPointApp_1 + deltaApp_1 * k;
                        currX = a * currY * currY * currY + b * currY * currY + c * currY + d;
                    }
                    else
                    {
                        currX = startPointApp + deltaApp * k;
                        currY = a * currX * currX * currX + b * currX * currX + c * currX + d;
                    }
                    // Find where this point lies in the drawing space
                    if (BuildOn == BuildOnSurface.boXZ)
                    {
                        // Distance of x from xMiddle in pixels, used only for the horizontal turn
                        // shift; the variable is then reused for the z pixel height.
                        currYMapped = Convert.ToInt32((xMiddle - currX) / xStep + 0.5);
                        turnDisplsX = Convert.ToInt32(currYMapped * turnSin * turnSin);
                        // Adding 0.5 before Convert.ToInt32 pushes the pixel index up, e.g. 2.3
                        // becomes 3.
                        currXMapped = Convert.ToInt32((currX - xMin) / xStep + 0.5);
                        currYMapped = Convert.ToInt32((currY - zMin) / zStep + 0.5);
                        // The layer index is projected obliquely: yCos shifts it right and ySin
                        // lifts it up.
                        displsX = Convert.ToInt32(LayerIncr * yCos);
                        turnDisplsY = Convert.ToInt32(LayerIncr * ySin);
                        realX = LeftMargin + currXMapped + displsX + turnDisplsX;
                        // Screen Y grows downward, so the data height and the lift are subtracted
                        // from the bottom of the plot area.
                        realY = TopMargin + VSpace - currYMapped - turnDisplsY;
                        AssignPoints(realX, realY);
                    }
                    else if (BuildOn == BuildOnSurface.boYZ)
                    {
                        // Here the layer is a column, so the turn shift comes from LayerIncr
                        // rather than the sample, and LayerIncr is also added below as a raw pixel
                        // offset.
                        currYMapped = Convert.ToInt32((xMiddle - LayerIncr * xStep - xMin) / xStep + 0.5);
                        turnDisplsX = Convert.ToInt32(currYMapped * turnSin * turnSin);
                        currXMapped = Convert.ToInt32((currX - yMin) / yStep + 0.5);
                        currYMapped = Convert.ToInt32((currY - zMin) / zStep + 0.5);
                        // The y argument is the receding axis, so its pixel index is projected
                        // obliquely.
                        displsX = Convert.ToInt32(currXMapped * yCos);
                        turnDisplsY = Convert.ToInt32(currXMapped * ySin);
                        realX = LeftMargin + LayerIncr + displsX + turnDisplsX;
                        realY = TopMargin + VSpace - currYMapped - turnDisplsY;
                        AssignPoints(realX, realY);
                    }
                    else
                    {
                        // Flat plot with no oblique offsets.
                        currXMapped = Convert.ToInt32((currX - xMin) / xStep + 0.5);
                        currYMapped = Convert.ToInt32((currY - yMin) / yStep + 0.5);
                        realX = LeftMargin + currXMapped;
                        realY = TopMargin + VSpace - currYMapped;
                        AssignPoints(realX, realY);
                    }
                }
                DrawListOfLines();
            }
        }

        /// <summary>
        /// Pixels outside the canvas, margins included, are dropped and the next kept pixel joins
        /// the previous one. With hideUnvisible, a pixel strictly inside the outline on both axes
        /// is hidden: the polyline so far is drawn and a new one begun, so hidden stretches become
        /// gaps. Kept pixels extend the outline when addEdges is set.
        /// </summary>
        private void AssignPoints(int XFinal, int YFinal)
        {
            if (XFinal >= 0 && XFinal <= LeftMargin + HSpace + RightMargin &&
                    YFinal >= 0 && YFinal <= TopMargin + VSpace + BottMargin)
            {
                if (hideUnvisible)
                {
                    // Strict comparisons leave pixels on the outline itself visible.
                    if (XFinal > edgeLeft[YFinal] && XFinal < edgeRight[YFinal] && YFinal > edgeTop[XFinal]
                        && YFinal < edgeBottom[XFinal])
                    {
                        // If this point is behind another background then draw lines but no assign
                        // this point to list
                        DrawListOfLines();
                        points = new List<Point>();
                    }
                    else
                    { // Assign point
                        if (addEdges)
                        {
                            if (XFinal < edgeLeft[YFinal]) edgeLeft[YFinal] = XFinal;
                            if (XFinal > edgeRight[YFinal]) edgeRight[YFinal] = XFinal;
                            if (YFinal < edgeTop[XFinal]) edgeTop[XFinal] = YFinal;
                            if (YFinal > edgeBottom[XFinal]) edgeBottom[XFinal] = YFinal;
                        }
                        Point p = new Point(XFinal, YFinal);
                        points.Add(p);
                    }
                }
                else
                {
                    if (addEdges)
                    {
                        if (XFinal < edgeLeft[YFinal]) edgeLeft[YFinal] = XFinal;
                        if (XFinal > edgeRight[YFinal]) edgeRight[YFinal] = XFinal;
                        if (YFinal < edgeTop[XFinal]) edgeTop[XFinal] = YFinal;
                        if (YFinal > edgeBottom[XFinal]) edgeBottom[XFinal] = YFinal;
                    }
                    Point p = new Point(XFinal, YFinal);
                    points.Add(p);
                }
            }
        }

        private void DrawListOfLines()
        {
            // A lone point is doubled so DrawLines gets a pair; an empty list draws nothing.
            if (points.Count() == 1) points.Add(points[0]);
            if (points.Count() > 0)
            {
                gr.DrawLines(pen, points.ToArray());
            }
        }

        /// <summary>
        /// Solves for the parabola through three points using secants: slope 1 to 3 equals
        /// b(x1+x3)+c and slope 1 to 2 equals b(x1+x2)+c, so their difference gives b. x is the
        /// argument only when x1 to x3 is the widest span, which puts x2 strictly between them and
        /// keeps denominators non-zero; otherwise y is tried, and if neither holds, coefficients
        /// and yIsArgument keep their previous values.
        /// </summary>
        private void ApproximParabolic()
        {
            // y = b x ^ 2 + c x + d - parabolic approximation (a is set to 0)
            // inputs: x1, x2, x3, y1, y2, y3
            // outputs: a, b, c, d

            double mn;
            double dx2 = x2 - x1;
            double dx3 = x3 - x1;
            double dy2 = y2 - y1;
            double dy3 = y3 - y1;

            if (Math.Abs(dx3) > Math.Abs(dx2) & Math.Abs(dx3) > Math.Abs(x3 - x2))
            {
                yIsArgument = false;
                // Example (0,0), (1,1), (2,4): mn = 2, b = (-1 + 2) / (1 * 1) = 1, c = 2 - 1 * 2 =
                // 0, d = 0, giving y = x squared.
                mn = dy3 / dx3;
                a = 0;
                b = (-dy2 + mn * dx2) / (dx2 * (x3 - x2));
                c = mn - b * (x1 + x3);
                d = y1 - b * x1 * x1 - c * x1;
            }
            else if (Math.Abs(dy3) > Math.Abs(dy2) & Math.Abs(dy3) > Math.Abs(y3 - y2))
            {
                yIsArgument = true;
                mn = dx3 / dy3;
                a = 0;
                b = (-dx2 + mn * dy2) / (dy2 * (y3 - y2));
                c = mn - b * (y1 + y3);
                d = x1 - b * y1 * y1 - c * y1;
            }
        }

        /// <summary>
        /// Builds a cubic over the interval from point 2 to point 3, taking the secant from point 1
        /// to 3 as the slope at x2 and from 2 to 4 as the slope at x3. c makes the derivative at x2
        /// equal mn1, a makes the derivative at x3 equal mn2, and d puts point 3 on the curve. The
        /// guard requires x4 - x2 and x3 - x1 to be the widest spans around that interval;
        /// otherwise y is tried, and if neither holds the previous coefficients stay.
        /// </summary>
        private void ApproximCubic()
        {
            // y = a x ^ 3 + b x ^ 2 + c x + d - cubic approximation
            // inputs: x1, x2, x3, x4, y1, y2, y3, y4
            // outputs: a, b, c, d

            double mn1, mn2;
            double dx = x3 - x2;
            double dx1 = x4 - x2;
            double dy = x3 - x1;
            double dz = y3 - y2;
            double dz1 = y4 - y2;
            double dz2 = y3 - y1;

            if (Math.Abs(dx1) > Math.Abs(x4 - x3) & Math.Abs(dx1) >= Math.Abs(dx) & Math.Abs(dy) >= Math.Abs(dx) & Math.Abs(dy) > Math.Abs(x2 - x1))
            {
                yIsArgument = false;
                // x2 + x3 = 0 would zero the denominator of a, so x2 is nudged by 0.1 percent; the
                // nudged field is also the segment start read by CalculateInterPoints.
                if (x2 == -x3) x2 = 1.001 * x2;
                mn1 = dz2 / dy;
                mn2 = dz1 / dx1;
                b = (-3 * dz * (x3 + x2) - (mn1 - mn2) * (x2 * x2 + x2 * x3 + x3 * x3) + 3 * (mn1 * x3 * x3 - mn2 * x2 * x2)) / (-dx * dx * dx);
                a = (mn1 - mn2 + 2 * b * dx) / (3 * (x2 * x2 - x3 * x3));
                c = mn1 - 2 * b * x2 - 3 * x2 * x2 * a;
                d = y3 - a * x3 * x3 * x3 - b * x3 * x3 - c * x3;
            }
            else if (Math.Abs(dz1) > Math.Abs(y4 - y3) & Math.Abs(dz1) >= Math.Abs(dz) & Math.Abs(dz2) >= Math.Abs(dz) & Math.Abs(dz2) > Math.Abs(y2 - y1))
            {
                yIsArgument = true;
                // Same nudge for the y-argument fit, where y2 + y3 = 0 would zero the denominator
                // of a.
                if (y2 == -y3) y2 = 1.001 * y2;
                mn1 = dy / dz2;
                mn2 = dx1 / dz1;
                b = (-3 * dx * (y2 + y3) - (mn1 - mn2) * (y2 * y2 + y2 * y3 + y3 * y3) + 3 * (mn1 * y3 * y3 - mn2 * y2 * y2)) / (-dz * dz * dz);
                a = (mn1 - mn2 + 2 * b * dz) / (3 * (y2 * y2 - y3 * y3));
                c = mn1 - 2 * b * y2 - 3 * y2 * y2 * a;
                d = x3 - a * y3 * y3 * y3 - b * y3 * y3 - c * y3;
            }
        }
    }
}
