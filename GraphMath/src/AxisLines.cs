/*
 * Lays out and draws the axonometric frame of a 3D graph on the Palette bitmap: axes with arrows,
 * a box of six edges, grid lines with value labels, and a caption. CalculateAxonometrySteps,
 * reached through RefreshAxonometry, turns the data ranges and YAngle into units-per-pixel steps
 * and pixel spans. Every drawing method reads those fields, so the calculation must run and return
 * true before DrawAxonometryAxis. On screen, X runs right, Z runs up, and Y recedes up and to the
 * right at YAngle. behindSurface sends each line either straight to gr or through
 * app.DrawLinesByPixels, while text always goes to gr.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace GraphMath
{
    /// <summary>
    /// Builds on Palette, whose bitmap, graphics, margins, data ranges, pens and fonts it uses. The
    /// screen origin is the front-bottom-left box corner at (LeftMargin, VSpace + TopMargin);
    /// screen Y grows downward, so every upward offset is subtracted.
    /// </summary>
    public class AxisLines : Palette
    {

         // ------------------------------------------------------------
        // объявление свойств
        // ------------------------------------------------------------



        /// <summary>
        /// an expression prepared for calculations
        /// </summary>
        public String formula = "";

        /// <summary>
        /// an expression prepared for text output
        /// </summary>
        public String formulaNew = "";

        /// <summary>
        /// вид осей на изображении
        /// </summary>
        public axisDrawType axisType = axisDrawType.adtAxisNets;

        /// <summary>
        /// позиция вида на перспективу
        /// </summary>
        public ViewPosition viewPosition = ViewPosition.vpFront;

        /// <summary>
        /// When false, lines go straight onto gr and every axis letter is printed. When true, lines
        /// go through app.DrawLinesByPixels and some axis letters are left out, depending on
        /// viewPosition.
        /// </summary>
        public bool behindSurface = true;
        /// <summary>
        /// сообщение о проблеме в данных на вход
        /// </summary>
        public String resultMessage="";

        /// <summary>
        /// результат построения - соблюдены ли входные данные
        /// </summary>
        public resultStatuses resultStatus = resultStatuses.rsSuccess;



        // ------------------------------------------------------------
        // объявление переменных
        // ------------------------------------------------------------

        protected Approximation app = null;

        /// <summary>
        /// масштабы по графику Х
        /// </summary>
        private List<double> xScales = new List<double>();

        /// <summary>
        /// масштабы по графику Y
        /// </summary>
        private List<double> yScales = new List<double>();

        /// <summary>
        /// масштабы по графику Z
        /// </summary>
        private List<double> zScales = new List<double>();

        /// <summary>
        /// Pixel lengths of the X, Y and Z data ranges, each range divided by its step; set by
        /// CalculateAxonometrySteps and read by every drawing method.
        /// </summary>
        private int XSpace = 0;
        private int YSpace = 0;
        private int ZSpace = 0;

        /// <summary>
        /// Screen offsets of the far end of the Y axis: HorYAddedMax = YSpace * cos(YAngle) to the
        /// right and VerYAddedMax = YSpace * sin(YAngle) upward. The two Turn values apply the turn
        /// angle to XSpace in the same way.
        /// </summary>
        private int HorYAddedMax = 0;
        private int VerYAddedMax = 0;
        private int HorTurnAddedMax = 0;
        private int VerTurnAddedMax = 0;

        /// <summary>
        /// Координаты осей дла последней точки построения
        /// </summary>
        public Point[] xAxis = new Point[2];
        /// <summary>
        /// Index 0 of each array is the shared origin corner and index 1 the far end of that axis;
        /// every DrawAxonometryAxises call overwrites them, and DrawAxonometryBorders draws them.
        /// </summary>
        public Point[] yAxis = new Point[2];
        public Point[] zAxis = new Point[2];

        /// <summary>
        /// Координаты ограничивающих координатных линий последней точки построения
        /// </summary>
        public Point[] aAxis = new Point[2];

        /// <summary>
        /// пространство между двуми делениями на оси
        /// </summary>
        public int AxisSpace = 20;

        




        // ------------------------------------------------------------------------
        // Конструкторы
        // ------------------------------------------------------------------------

        public AxisLines()
            : base()
        {

        }

        /// <summary>
        /// Palette stores the size or the picture box, creates the bitmap and graphics, and derives
        /// margins, tick spacing and minimum spans from the screen DPI.
        /// </summary>
        public AxisLines(CalledFrom pCalledFrom, int pWidth, int pHeight) : base(pCalledFrom, pWidth, pHeight)
        {
        }

        public AxisLines(CalledFrom pCalledFrom, PictureBox pPb) : base(pCalledFrom, pPb)
        {
        }
        


        // ------------------------------------------------------------
        // Методы
        // ------------------------------------------------------------

        // Нарисовать изображение
        public virtual bool RefreshAxonometry()
        {
            // Clears the whole bitmap to the picture box background, or to white when there is no
            // box, before the layout is recomputed; nothing is drawn here.
            if (pb != null) 
                gr.Clear(pb.BackColor);
            else
                gr.Clear(Color.White);

            // Returns false when a step comes out zero or NaN; the pixel spans then keep the
            // values of the previous successful call, so the caller should not draw.
            return CalculateAxonometrySteps();
        }

        // Нарисовать изображение
        public void DrawAxonometryAxis()
        {
            // The enum order decides how much is drawn: anything above adtNone gets axes, above
            // adtAxisLines gets borders, above adtAxisBorders gets grid and labels.
            if (axisType > axisDrawType.adtNone)
                DrawAxonometryAxises();

            // Borders draw xAxis, yAxis and zAxis, which only DrawAxonometryAxises fills; any type
            // that passes this test also passed the first one, so the arrays are current.
            if (axisType > axisDrawType.adtAxisLines)
                DrawAxonometryBorders();
            
            if (axisType > axisDrawType.adtAxisBorders)
                DrawAxonometryNets();

            // The caption is drawn for every axis type, adtNone included.
            DrawSignature();

        }


        public void DrawAxonometryAxises()
        {
            int x11, y11, x12, y12, x21, y21, x22, y22;
            
            // A separate arrow pen takes the colour of penAxis. penAxis itself gets flat end caps,
            // and that change stays on the shared pen for the borders and grid drawn afterwards.
            Pen penAxisSign = new Pen(Color.Green, 2);
            Point[] xAxisSign = new Point[2];
            Point[] yAxisSign = new Point[2];
            Point[] zAxisSign = new Point[2];
            
            penAxisSign.Color = penAxis.Color;
            penAxisSign.EndCap = LineCap.ArrowAnchor;
            penAxisSign.StartCap = LineCap.RoundAnchor;
            penAxis.EndCap = LineCap.Flat;

            // x11,y11 is the origin and x12,y12 the right end of X; x21,y21 is the far end of Y,
            // and x22,y22 is the back-right floor corner XSpace to its right.
            x11 = LeftMargin;
            y11 = VSpace + TopMargin;
            x12 = LeftMargin + XSpace;
            y12 = y11;

            x21 = LeftMargin + HorYAddedMax;
            y21 = VSpace - VerYAddedMax + TopMargin;
            x22 = LeftMargin + XSpace + HorYAddedMax;
            y22 = y21;


            //// Первая точка
            xAxis[0].X = x11;
            xAxis[0].Y = y11;

            yAxis[0].X = x11;
            yAxis[0].Y = y11;

            zAxis[0].X = x11;
            zAxis[0].Y = y11;

            //// Вторая точка
            xAxis[1].X = x12;
            xAxis[1].Y = y12;

            yAxis[1].X = x21;
            yAxis[1].Y = y21;

            // Z rises straight up, so only its screen Y changes, shrinking by ZSpace.
            zAxis[1].X = x11;
            zAxis[1].Y = y11 - ZSpace;

            // The box is always laid out the same way. Each view only chooses the corner where the
            // three arrows start, the box edges they run along (extended by AxisSpace), and which
            // letters are printed, so the letters match the ticks that DrawAxonometryNets mirrors
            // for that view.
            switch (viewPosition)
            {
                // Front: the arrows leave the origin. X extends AxisSpace past its end, Y
                // continues AxisSpace further along the YAngle slant, and Z goes AxisSpace above
                // its top.
                case ViewPosition.vpFront:
                    xAxisSign[0].X = zAxis[0].X;
                    xAxisSign[0].Y = zAxis[0].Y;
                    xAxisSign[1].X = xAxis[1].X + AxisSpace;
                    xAxisSign[1].Y = xAxis[1].Y;

                    yAxisSign[0].X = yAxis[0].X;
                    yAxisSign[0].Y = yAxis[0].Y;
                    yAxisSign[1].X = yAxis[1].X + Convert.ToInt32(AxisSpace * yCos);
                    yAxisSign[1].Y = yAxis[1].Y - Convert.ToInt32(AxisSpace * ySin);

                    zAxisSign[0].X = zAxis[0].X;
                    zAxisSign[0].Y = zAxis[0].Y;
                    zAxisSign[1].X = zAxis[1].X;
                    zAxisSign[1].Y = zAxis[1].Y - AxisSpace;

                    gr.DrawString("X", font, textBrush, xAxisSign[1].X, xAxisSign[1].Y, zStrFormat);

                    // In this view the Y letter is printed only when lines are drawn directly.
                    if (!behindSurface) 
                        gr.DrawString("Y", font, textBrush, yAxisSign[1].X+10, yAxisSign[1].Y-10, zStrFormat);

                    break;

                // Right: the arrows leave the back-left corner. The X arrow runs back down the Y
                // slant past the origin, and Y runs along the back floor edge past the back-right
                // corner.
                case ViewPosition.vpRight:
                    xAxisSign[0].X = yAxis[1].X;
                    xAxisSign[0].Y = yAxis[1].Y;
                    xAxisSign[1].X = zAxis[0].X - Convert.ToInt32(AxisSpace * yCos);
                    xAxisSign[1].Y = zAxis[0].Y + Convert.ToInt32(AxisSpace * ySin);

                    yAxisSign[0].X = yAxis[1].X;
                    yAxisSign[0].Y = yAxis[1].Y;
                    yAxisSign[1].X = x22 + AxisSpace;
                    yAxisSign[1].Y = y22;

                    zAxisSign[0].X = yAxis[1].X;
                    zAxisSign[0].Y = yAxis[1].Y;
                    zAxisSign[1].X = yAxis[1].X;
                    zAxisSign[1].Y = yAxis[1].Y - ZSpace - AxisSpace;

                    gr.DrawString("X", font, textBrush, xAxisSign[1].X-10, xAxisSign[1].Y-10, zStrFormat);
                    gr.DrawString("Y", font, textBrush, yAxisSign[1].X, yAxisSign[1].Y-15, zStrFormat);

                    break;

                // Back: the arrows leave the back-right corner. X runs left along the back edge
                // past the Y axis tip, and Y runs down the slant past the right end of X; X is
                // labelled only when behindSurface is false.
                case ViewPosition.vpBack:
                    xAxisSign[0].X = x22;
                    xAxisSign[0].Y = y22;
                    xAxisSign[1].X = yAxis[1].X - AxisSpace;
                    xAxisSign[1].Y = yAxis[1].Y;

                    yAxisSign[0].X = x22;
                    yAxisSign[0].Y = y22;
                    yAxisSign[1].X = xAxis[1].X - Convert.ToInt32(AxisSpace * yCos);
                    yAxisSign[1].Y = xAxis[1].Y + Convert.ToInt32(AxisSpace * ySin);

                    zAxisSign[0].X = x22;
                    zAxisSign[0].Y = y22;
                    zAxisSign[1].X = x22;
                    zAxisSign[1].Y = y22 - ZSpace - AxisSpace;

                    if (!behindSurface)
                        gr.DrawString("X", font, textBrush, xAxisSign[1].X, xAxisSign[1].Y, zStrFormat);

                    gr.DrawString("Y", font, textBrush, yAxisSign[1].X, yAxisSign[1].Y, zStrFormat);

                    break;

                // Left: the arrows leave the right end of X. X runs up the slant past the
                // back-right corner, and Y runs left past the origin.
                case ViewPosition.vpLeft:
                    xAxisSign[0].X = xAxis[1].X;
                    xAxisSign[0].Y = xAxis[1].Y;
                    xAxisSign[1].X = x22 + Convert.ToInt32(AxisSpace * yCos);
                    xAxisSign[1].Y = y22 - Convert.ToInt32(AxisSpace * ySin);

                    yAxisSign[0].X = xAxis[1].X;
                    yAxisSign[0].Y = xAxis[1].Y;
                    yAxisSign[1].X = zAxis[0].X - AxisSpace;
                    yAxisSign[1].Y = zAxis[0].Y;

                    zAxisSign[0].X = xAxis[1].X;
                    zAxisSign[0].Y = xAxis[1].Y;
                    zAxisSign[1].X = xAxis[1].X;
                    zAxisSign[1].Y = xAxis[1].Y - ZSpace - AxisSpace;

                    gr.DrawString("X", font, textBrush, xAxisSign[1].X, xAxisSign[1].Y, zStrFormat);
                    gr.DrawString("Y", font, textBrush, yAxisSign[1].X-10, yAxisSign[1].Y-10, zStrFormat);

                    break;
            }

            ///// Вывод знаков осей 
            if (!behindSurface)
            {
                // DrawLines takes each two-point array whole, while DrawLinesByPixels is given the
                // segment's two endpoints separately.
                gr.DrawLines(penAxisSign, xAxisSign);
                gr.DrawLines(penAxisSign, yAxisSign);
                gr.DrawLines(penAxisSign, zAxisSign);
            }
            else
            {
                app.DrawLinesByPixels(penAxisSign, xAxisSign[0], xAxisSign[1]);
                app.DrawLinesByPixels(penAxisSign, yAxisSign[0], yAxisSign[1]);
                app.DrawLinesByPixels(penAxisSign, zAxisSign[0], zAxisSign[1]);
            }


            // The Z letter is skipped only for the left view with behindSurface set.
            if (viewPosition != ViewPosition.vpLeft || !behindSurface) 
                gr.DrawString("Z", font, textBrush, zAxisSign[1].X, zAxisSign[1].Y, zStrFormat);

            // Only the local arrow pen is disposed; penAxis belongs to Palette and is used again.
            penAxisSign.Dispose();
        }



        /// <summary>
        /// просчет шагов и размера графика
        /// </summary>
        public bool CalculateAxonometrySteps()
        {
            // Degrees are converted to radians once per layout, and ySin and yCos are stored on
            // Palette for the drawing methods.
            YAngleRadian = Math.PI * YAngle / 180;
            ySin = Math.Sin(YAngleRadian);
            yCos = Math.Cos(YAngleRadian);

            TurnAngleRadian = Math.PI * TurnAngle / 180;
            turnSin = Math.Sin(TurnAngleRadian);
            turnCos = Math.Cos(TurnAngleRadian);
            
            // Absolute values keep the lengths positive even when a minimum is above its maximum.
            double LengthX = Math.Abs(xMax - xMin);
            double LengthY = Math.Abs(yMax - yMin);

            ///// Подбор xStep
            xStep = (LengthX + LengthY * yCos) / HSpace;
            yStep = xStep;

            //// Если по х очень мало значений - увеличиваем HSpace
            if (Convert.ToInt32(LengthX / xStep) < minSpaceX)
            {
                xStep = LengthX / minSpaceX;
                if (HSpace <= minSpaceX + LeftMargin + RightMargin) 
                    HSpace = minSpaceX+LeftMargin+RightMargin;
                yStep = LengthY * yCos / (HSpace - minSpaceX);
            }

            // tmpz is the height in pixels taken by the slanted Y axis; the example gives 70.71 /
            // 0.2845 = 249.
            int tmpz = Convert.ToInt32(LengthY * ySin / yStep);

            //// По верти мало значений
            if (tmpz > VSpace - minSpaceZ)
            {
                tmpz = VSpace - minSpaceZ;
                yStep = LengthY * ySin / tmpz;
                xStep = yStep;
                if (Convert.ToInt32(LengthX / xStep) < minSpaceX)
                    xStep = LengthX / minSpaceX;
            }
            else if (tmpz < minSpaceY)
            {
                tmpz = minSpaceY;
                yStep = LengthY * ySin / tmpz;

                // LengthY * yCos / yStep, without dividing by a zero yStep when LengthY is 0
                int tmpx = Convert.ToInt32(tmpz * yCos / ySin);
                if (HSpace <= tmpx + LeftMargin + RightMargin) 
                    HSpace = tmpx + LeftMargin + RightMargin;
                xStep = LengthX / (HSpace - tmpx);
            }

            //// По Z (Y графика) высчитываем шаги графика
            int CountY = VSpace - tmpz;
            zStep = Math.Abs(zMax - zMin) / CountY;

            // A range whose minimum equals its maximum gives a zero step, and 0 / 0 gives NaN; the
            // method then stops with an error status and leaves every pixel span unchanged.
            if (xStep == 0d || yStep == 0d || zStep == 0d || double.IsNaN(xStep) || double.IsNaN(yStep) || double.IsNaN(zStep))
            {
                resultMessage = "Cannot build graph. One of the steps is equal to zero or not a number.";
                resultStatus = resultStatuses.rsError;
                return false;
            }

            // Dividing each range by its step gives its span in pixels. The example gives XSpace =
            // YSpace = 352, ZSpace = 151 and HorYAddedMax = VerYAddedMax = 249, so X plus the Y
            // shadow is about 601 pixels wide.
            XSpace = Convert.ToInt32(Math.Abs(xMax - xMin) / xStep + 0.5);
            YSpace = Convert.ToInt32(Math.Abs(yMax - yMin) / yStep + 0.5);
            ZSpace = Convert.ToInt32(Math.Abs(zMax - zMin) / zStep + 0.5);
            HorYAddedMax = Convert.ToInt32(YSpace * yCos);
            VerYAddedMax = Convert.ToInt32(YSpace * ySin);
            HorTurnAddedMax = Convert.ToInt32(XSpace * turnCos);
            VerTurnAddedMax = Convert.ToInt32(XSpace * turnSin);

            return true;

        } // CalculateAxonometrySteps



        /// <summary>
        /// отрисовка осей
        /// </summary>
        public void DrawAxonometryBorders()
        {

            // The three axis lines come from the arrays that DrawAxonometryAxises filled, so that
            // method must run first.
            if (!behindSurface)
            {
                gr.DrawLines(penAxis, xAxis);
                gr.DrawLines(penAxis, yAxis);
                gr.DrawLines(penAxis, zAxis);
            }
            else
            {
                app.DrawLinesByPixels(penAxis, xAxis[0], xAxis[1]);
                app.DrawLinesByPixels(penAxis, yAxis[0], yAxis[1]);
                app.DrawLinesByPixels(penAxis, zAxis[0], zAxis[1]);
            }

            ///// Верхняя перспективная линия
            aAxis[0].X = LeftMargin + HorYAddedMax;
            aAxis[0].Y = VSpace - VerYAddedMax + TopMargin;
            aAxis[1].X = LeftMargin + HorYAddedMax + XSpace;
            aAxis[1].Y = VSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

            //// Вертикальная правая
            aAxis[0].X = LeftMargin + XSpace;
            aAxis[0].Y = VSpace + TopMargin;
            aAxis[1].X = LeftMargin + HorYAddedMax + XSpace;
            aAxis[1].Y = VSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);


            //// Нижняя левая
            aAxis[0].X = LeftMargin;
            // The top of Z sits at VSpace - ZSpace, and edges at the back are raised further by
            // VerYAddedMax.
            aAxis[0].Y = VSpace - ZSpace + TopMargin;
            aAxis[1].X = LeftMargin + HorYAddedMax;
            aAxis[1].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

            //// Вертикальная левая
            aAxis[0].X = LeftMargin + HorYAddedMax;
            aAxis[0].Y = VSpace - VerYAddedMax + TopMargin;
            aAxis[1].X = LeftMargin + HorYAddedMax;
            aAxis[1].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);


            //// Нижняя перспективная
            aAxis[0].X = LeftMargin + HorYAddedMax;
            aAxis[0].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
            aAxis[1].X = LeftMargin + HorYAddedMax + XSpace;
            aAxis[1].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);


            //// Вертикальная правая
            aAxis[0].X = LeftMargin + XSpace + HorYAddedMax;
            aAxis[0].Y = VSpace - VerYAddedMax + TopMargin;
            aAxis[1].X = LeftMargin + XSpace + HorYAddedMax;
            aAxis[1].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
            if (!behindSurface)
                gr.DrawLines(penAxis, aAxis);
            else
                app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

        } // DrawAxonometryBorders


        /// <summary> 
        /// масштаб
        /// </summary>
        private void CalculateScaleValue(int Space, double Min, double Max, List<double> Scales, ref string Format)
        {
            // Refills Scales with round tick values strictly between Min and Max and returns,
            // through Format, the number format for their labels.
            Scales.Clear();

            // With Space 352 and ScaleSpace 72 (0.75 inch at 96 dpi) there is room for 4 ticks.
            // Integer division drops the remainder; a span shorter than ScaleSpace gives 0 ticks,
            // an infinite step and at most one label.
            int n = Space / ScaleSpace; // оптимальное кол-во меток
            double step = Math.Abs(Max - Min) / n; // оптимальный шаг меток
            // GetMagnitude rounds step to one significant digit and returns the power of ten that
            // brought it into [1, 10). For example, 100 / 4 = 25 scales to 2.5 at m = -1 and
            // rounds to 2, so step becomes 20.
            int m = Math1.GetMagnitude(ref step); // порядок шага меток
            // The first candidate is Min rounded up to that precision; for Min 0 and m -1 it is 0.
            double p = Math.Ceiling(Min * Math.Pow(10, m)) * Math.Pow(10, -m); // округленное до порядка минимальное значение
            double j = p;
            // накладываем фильтр и строим метки
            while (j < Max)
            {
                if (j > Min)
                    Scales.Add(j);

                j += step;
            }

            // A positive m means a step below 1, so m decimals are shown (a step of 0.2 at m 1
            // uses 0.0). Steps from 1 up to the powers below 10^5 print as whole numbers, and
            // anything else uses exponent notation.
            if (m >= -4 && m < 1) 
                Format= "0";
            else if (m >= 1 && m <= 4)
                Format="0."+new string('0', m);
            else
                Format = "0.00e0";


        } // CalculateScaleValue


        /// <summary>
        /// отрисовка сетки
        /// </summary>
        public void DrawAxonometryNets()
        {
            // Tick values are recomputed from the current spans on every call, filling the scale
            // lists and the format strings used for the labels below.
            CalculateScaleValue(XSpace, xMin, xMax, xScales, ref xFormatStr);
            CalculateScaleValue(YSpace, yMin, yMax, yScales, ref yFormatStr);
            CalculateScaleValue(ZSpace, zMin, zMax, zScales, ref zFormatStr);

            int YPaint, ZPaint;
            int x;
            int y;
            int z;

            //// Деления на оси Х
            foreach (double j in xScales)
            {
                // For the left and back views X is counted from xMax, so values run right to left.
                // In the front view, j = 20 with xStep 0.2845 puts the tick 71 pixels right of the
                // origin.
                if (viewPosition == ViewPosition.vpLeft || viewPosition == ViewPosition.vpBack)
                    x = Convert.ToInt32((xMax - j) / xStep + 0.5);
                else
                    x = Convert.ToInt32((j - xMin) / xStep + 0.5);

                // Each X tick draws a slanted floor line from the front edge to the back edge,
                // labels it below the front end with vertical text, then draws a vertical line up
                // the back wall.
                aAxis[0].X = LeftMargin + x;
                aAxis[0].Y = VSpace + TopMargin;
                aAxis[1].X = LeftMargin + HorYAddedMax + x;
                aAxis[1].Y = VSpace - VerYAddedMax + TopMargin;
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

                gr.DrawString(j.ToString(xFormatStr), font, textBrush, aAxis[0].X-10, aAxis[0].Y, xStrFormat);

                aAxis[0].X = LeftMargin + x + HorYAddedMax;
                aAxis[0].Y = VSpace - VerYAddedMax + TopMargin;
                aAxis[1].X = LeftMargin + x + HorYAddedMax;
                aAxis[1].Y = VSpace - ZSpace - VerYAddedMax + TopMargin;
                //// перспективные линии
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

            } // foreach (double j in xScales)

            //// Деления на оси Z
            foreach (double j in zScales)
            {
                // Z is never mirrored. Each tick draws a slanted line across the left wall and a
                // horizontal line across the back wall at that height, labelled at the left.
                z = Convert.ToInt32((j - zMin) / zStep + 0.5);

                aAxis[0].X = LeftMargin;
                aAxis[0].Y = VSpace - z + TopMargin;
                aAxis[1].X = LeftMargin + HorYAddedMax;
                aAxis[1].Y = VSpace - z - VerYAddedMax + TopMargin;
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

                gr.DrawString(j.ToString(zFormatStr), font, textBrush, aAxis[0].X, aAxis[0].Y-10, zStrFormat);


                aAxis[0].X = LeftMargin + HorYAddedMax;
                aAxis[0].Y = VSpace - z - VerYAddedMax + TopMargin;
                aAxis[1].X = LeftMargin + HorYAddedMax + XSpace;
                aAxis[1].Y = VSpace - z - VerYAddedMax + TopMargin;
                //// перспективные линии
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

            }

            //// Деления на оси Y 
            foreach (double j in yScales)
            {
                // Y counts from yMax for the right and back views. A Y tick y pixels deep sits y *
                // cos to the right of and y * sin above the front edge.
                if (viewPosition == ViewPosition.vpRight || viewPosition == ViewPosition.vpBack)
                    y = Convert.ToInt32((yMax - j) / yStep + 0.5);
                else
                    y = Convert.ToInt32((j - yMin) / yStep + 0.5);

                YPaint = Convert.ToInt32(y * yCos);
                ZPaint = Convert.ToInt32(y * ySin);

                // Each Y tick draws a horizontal floor line XSpace long, labelled past its right
                // end, then a vertical line up the left wall.
                aAxis[0].X = LeftMargin + YPaint;
                aAxis[0].Y = VSpace - ZPaint + TopMargin;
                aAxis[1].X = LeftMargin + YPaint + XSpace;
                aAxis[1].Y = VSpace - ZPaint + TopMargin;
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

                gr.DrawString(j.ToString(yFormatStr), font, textBrush, aAxis[1].X+10, aAxis[1].Y - 10, yStrFormat);

                aAxis[0].X = LeftMargin + YPaint;
                aAxis[0].Y = VSpace - ZPaint + TopMargin;
                aAxis[1].X = LeftMargin + YPaint;
                aAxis[1].Y = VSpace - ZSpace - ZPaint + TopMargin;
                //// перспективные линии
                if (!behindSurface)
                    gr.DrawLines(penAxis, aAxis);
                else
                    app.DrawLinesByPixels(penAxis, aAxis[0], aAxis[1]);

            } // foreach (double j in yScales)

        } // DrawAxonometryNets


        public void DrawSignature()
        {
            // The caption is anchored at the bottom-right of the whole area, margins included,
            // raised by one font height and drawn with the right-to-left signFormat.
            Point signature = new Point(HSpace + LeftMargin + RightMargin - 5, VSpace + TopMargin + BottMargin - 2);
            Point formula = new Point(5, 0);

            gr.DrawString("Designed by Alex Sample", signatureFont, textBrush, signature.X, signature.Y - signatureFont.Height, signFormat);
            // The formula is printed at the top-left only when buildByFormula is set, with its
            // line breaks turned into spaces.
            if (buildByFormula)
            {
                String printFormula = formulaNew.Replace('\n', ' ');
                gr.DrawString(printFormula, formulaFont, textBrush, formula.X, formula.Y, formFormat);
            }
        }

    }
}
