/*
 * Implements one draggable ellipse handle, drawn onto an overlay bitmap over the surface's
 * PictureBox, that rescales or pans one axis of the plotted range. Draw with a bitmap and initial
 * set to true places the handle at its rest spot, worked out from the projected axis endpoints. A
 * press records the grab offset and the range at drag start, and lowers the grid point counts.
 * Each move slides the handle, recomputes the range from its pixel offset and writes it to the
 * surface and the four text boxes, rebuilding the surface at most about every 100 ms. Release
 * restores the point counts and rebuilds once more.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace GraphMath
{
    /// <summary>
    /// ncX handles slide along the projected X axis, and ncY handles along the projected Y axis.
    /// </summary>
    public enum navCoordinate { ncX, ncY }
    /// <summary>
    /// Selects which bound a handle edits: nlMinimum moves only the lower bound, nlMaximum only the
    /// upper, and nlMiddle shifts both by the same amount.
    /// </summary>
    public enum navLocation { nlMinimum, nlMiddle, nlMaximum }

    class NavigationElement
    {
        #region fields
        private navCoordinate navCoord;
        private navLocation navLoc;

        /// <summary>
        /// Axis range captured by assignMinMax when a drag starts, in screen order for the current
        /// view; recalculateCoordinates measures every move against these, so results do not build
        /// up across moves.
        /// </summary>
        private double xMin;
        private double xMax;
        private double yMin;
        private double yMax;

        /// <summary>
        /// Top-left corner of the handle's bounding box, not its geometric centre; DrawEllipse and
        /// MouseOnPoint both treat it that way.
        /// </summary>
        private Point Center = new Point(0,0);

        /// <summary>
        /// Rest positions of the minimum, middle and maximum handles of this axis, set by
        /// getInitialCoordinates and kept fixed during a drag; they are the pixel reference for the
        /// range mapping.
        /// </summary>
        private Point cMin = new Point(0, 0);
        private Point cMid = new Point(0, 0);
        private Point cMax = new Point(0, 0);

        /// <summary>
        /// Width and height in pixels of the ellipse's bounding box, also used as the hit-test box
        /// and as the least gap kept between handles.
        /// </summary>
        private int radiusH = 20;
        private int radiusV = 30;
        /// <summary>
        /// Offset from Center to the point grabbed on mouse down, subtracted on each move so the
        /// handle does not jump to the pointer.
        /// </summary>
        private int diffX = 0;
        private int diffY = 0;
        /// <summary>
        /// Screen slope dy/dx of the line from cMin to cMax; set to 1.0 for X handles, which do not
        /// use it.
        /// </summary>
        private double yTang;
        private Pen penNav = new Pen(Color.Red, 2);
        /// <summary>
        /// White pen that paints over the previous outline before the handle is drawn elsewhere.
        /// </summary>
        private Pen penBack = new Pen(Color.White, 2);
        private Color colorX = Color.Red;
        private Color colorY = Color.Magenta;

        private TextBox tbXStart;
        private TextBox tbXEnd;
        private TextBox tbYStart;
        private TextBox tbYEnd;

        /// <summary>
        /// Overlay shared with the other handles; it stays null until Draw(Bitmap, Graphics, bool)
        /// supplies it, so Draw(int, int) and Clear need that call first.
        /// </summary>
        private Graphics grNav = null;
        private Bitmap bmpNav = null;

        private Surface surface = null;

        /// <summary>
        /// Grid point counts held while a drag runs with reduced counts; written back on mouse up.
        /// </summary>
        private int savedXNum = 0;
        private int savedYNum = 0;

        /// <summary>
        /// Upper cap on xNum0 and yNum0 during a drag; counts already at or below it are left as
        /// they are.
        /// </summary>
        private int minXNum = 25;
        private int minYNum = 25;

        /// <summary>
        /// To make navigation smooth paint is limited by time interval
        /// </summary>
        private Stopwatch sw = new Stopwatch();
        #endregion
        #region members
        private List<Double> xIn = new List<double>();
        private List<Double> yIn = new List<double>();
        private List<Double> zIn = new List<double>();

        /// <summary>
        /// Set by NavigationSystem before it forwards a press; pb_MouseDown does nothing while this
        /// is false, and mouse up clears it.
        /// </summary>
        public bool onNavigation = false;
        #endregion
        #region constructors

        public NavigationElement()
        {
        }

        public NavigationElement( Surface pSurface, TextBox pTbXStart, TextBox pTbXEnd, 
            TextBox pTbYStart, TextBox pTbYEnd, navCoordinate pNavCoord, navLocation pNavLoc)
        {
            surface = pSurface;
            tbXStart = pTbXStart;
            tbXEnd = pTbXEnd;
            tbYStart = pTbYStart;
            tbYEnd = pTbYEnd;
            navCoord = pNavCoord;
            navLoc = pNavLoc;
        }
        #endregion
        #region event handling

        /// <summary>
        /// 
        /// Handles MouseUp event for PictureBox in surface.
        /// 
        /// When navigation point is released
        /// , this functions sets the new grid size and points resolution for re-painting
        /// AFTER the navigation to increase the run-time performance. It also assigns values
        /// to the border edit boxes from the surface, re-paint the surface and recalculate
        /// the grid borders according to the new navigation position
        /// 
        /// </summary>
        /// <param name="sender">Standard</param>
        /// <param name="e">Standard</param>
        public void pb_MouseUp(object sender, MouseEventArgs e)
        {
            onNavigation = false;
            // The counts saved at mouse down go back before the final rebuild, so the last frame
            // uses full resolution.
            surface.xNum0 = savedXNum;
            surface.yNum0 = savedYNum;
            recalculateCoordinates();
            RefreshSurface();
            updateBorderEditBoxes();
            sw.Stop();
        }

        public void pb_MouseDown(object sender, MouseEventArgs e)
        {
            if (onNavigation)
            {
                Cursor.Current = Cursors.Default;

                if (surface.surfaceIsSpinning) surface.StopTheSpin();
                // Example: Center (100, 50) and a press at (108, 62) give diffX 8 and diffY 12; a
                // later move to (130, 62) places the box at x 122.
                diffX = e.X - Center.X;
                diffY = e.Y - Center.Y;
                // Captures the range and lowers the point counts once per drag, before any move
                // uses them.
                assignMinMax();
                sw.Start();
            }
        }

        public void pb_MouseMove(object sender, MouseEventArgs e)
        {
            // Rebuilds the surface at most about every 100 ms while dragging and restarts the
            // stopwatch each time; the handle itself is redrawn on every move.
            if (sw.Elapsed.TotalMilliseconds > 100)
            {
                RefreshSurface();
                sw.Reset();
                sw.Start();
            }

            if (navCoord == navCoordinate.ncX)
            {
                // Only x follows the pointer; y stays on the handle's current row.
                int newX = e.X - diffX;
                switch (navLoc)
                {
                    // The maximum handle must stay more than one handle width right of the
                    // minimum's rest spot, and the minimum more than one width left of the
                    // maximum's; a move past that limit is ignored and the handle stays put.
                    case navLocation.nlMaximum:
                        if (newX > cMin.X + radiusH) Draw(newX, Center.Y);
                        break;
                    case navLocation.nlMiddle:
                        Draw(newX, Center.Y);
                        break;
                    case navLocation.nlMinimum:
                        if (newX < cMax.X - radiusH) Draw(newX, Center.Y);
                        break;
                }
                
            }
            else
            {
                // The handle slides along the line through cMin with slope yTang, so x is solved
                // from y. Example: cMin (100, 300) and cMax (200, 100) give yTang -2, and newY 200
                // yields x = (200 - 300) / -2 + 100 = 150.
                int newY = e.Y - diffY;
                switch (navLoc)
                {
                    // Screen y grows downward, so the maximum handle must stay above the minimum's
                    // rest spot by more than half a handle height (15 px after integer division),
                    // and the minimum below the maximum's by the same gap.
                    case navLocation.nlMaximum:
                        if (newY < cMin.Y - radiusV / 2) 
                            Draw(Convert.ToInt32((newY - cMin.Y) / yTang) + cMin.X, newY);
                        break;
                    case navLocation.nlMiddle:
                        Draw(Convert.ToInt32((newY - cMin.Y) / yTang) + cMin.X, newY);
                        break;
                    case navLocation.nlMinimum:
                        if (newY > cMax.Y + radiusV/2) 
                            Draw(Convert.ToInt32((newY - cMin.Y) / yTang) + cMin.X, newY);
                        break;
                }
            }
        }

        /// <summary>
        /// 
        /// This function returns TRUE if the mouse pointer is on the navigation point
        /// 
        /// </summary>
        /// <param name="e">MouseEventArgs e</param>
        /// <returns>TRUE if the mouse is on the navigation point, otherwise FALSE</returns>
        public bool MouseOnPoint(MouseEventArgs e)
        {
            // Hit test against the handle's bounding box with strict comparisons, so points on its
            // edge miss.
            if (e.X > Center.X && e.X < Center.X + radiusH &&
                e.Y > Center.Y && e.Y < Center.Y + radiusV)
                    return true;
            else
                return false;
        }

        private void updateBorderEditBoxes()
        {
            // Values are narrowed to float before formatting, so the boxes show single-precision
            // text.
            tbXStart.Text = Convert.ToSingle(surface.xMin0).ToString();
            tbXEnd.Text = Convert.ToSingle(surface.xMax0).ToString();
            tbYStart.Text = Convert.ToSingle(surface.yMin0).ToString();
            tbYEnd.Text = Convert.ToSingle(surface.yMax0).ToString();
        }

        /// <summary>
        /// 
        /// Assing minimums and maximums of the current view position of the surface
        /// to variables used for the repaining calaculations are made. This also assigns 
        /// the grid size and the point resolution to some minimum values to increase
        /// the re-paint performance after navigation
        /// 
        /// </summary>
        private void assignMinMax()
        {
            // The view position maps screen axes onto data axes. In the back, left and right views
            // the screen left-to-right order is reversed or swapped, so xMin/xMax here are
            // screen-ordered values rather than data minimums.
            switch (surface.viewPosition)
            {
                case ViewPosition.vpFront:
                    xMin = surface.xMin0;
                    xMax = surface.xMax0;
                    yMin = surface.yMin0;
                    yMax = surface.yMax0;
                    break;
                case ViewPosition.vpBack:
                    xMin = surface.xMax0;
                    xMax = surface.xMin0;
                    yMin = surface.yMax0;
                    yMax = surface.yMin0;
                    break;
                case ViewPosition.vpLeft:
                    xMin = surface.yMax0;
                    xMax = surface.yMin0;
                    yMin = surface.xMin0;
                    yMax = surface.xMax0;
                    break;
                case ViewPosition.vpRight:
                    xMin = surface.yMin0;
                    xMax = surface.yMax0;
                    yMin = surface.xMax0;
                    yMax = surface.xMin0;
                    break;
            }
            // Saves and caps xNum0/yNum0; the saved values are written back on release.
            savedXNum = surface.xNum0;
            savedYNum = surface.yNum0;
            if (surface.xNum0 > minXNum) surface.xNum0 = minXNum;
            if (surface.yNum0 > minYNum) surface.yNum0 = minYNum;

        }

        /// <summary>
        /// 
        /// Calculates new coordinate minimums and maximums according to the navigation 
        /// point positions
        /// 
        /// </summary>
        private void recalculateCoordinates()
        {
            double min = 0;
            double max = 0;

            if(navCoord == navCoordinate.ncX)
            {
                // k is data units per pixel between the rest spots. Example: xMin 0, xMax 10,
                // cMin.X 100 and cMax.X 200 give k 0.1.
                double k = (xMax - xMin) / (cMax.X - cMin.X);

                switch (navLoc)
                {
                    // Minimum handle at Center.X 150: min = 0.1 * (150 - 200) + 10 = 5, and max
                    // stays 10; the maximum case mirrors this, measured from xMin.
                    case navLocation.nlMinimum:
                        min = k * (Center.X - cMax.X) + xMax;
                        max = xMax;
                        break;
                    // Both bounds shift by k * (Center.X - cMid.X), a pan. With cMid.X 150 and
                    // Center.X 170, min = 0.1 * (-80) + 10 = 2 and max = 0.1 * 120 + 0 = 12.
                    case navLocation.nlMiddle:
                        min = k * (cMin.X + Center.X - cMid.X - cMax.X) + xMax;
                        max = k * (cMax.X + Center.X - cMid.X - cMin.X) + xMin;
                        break;
                    case navLocation.nlMaximum:
                        min = xMin;
                        max = k * (Center.X - cMin.X) + xMin;
                        break;
                }
                // Writes back through the inverse of the mapping in assignMinMax, so reversed or
                // swapped views land on the matching surface bounds; a view position not listed
                // writes nothing.
                switch (surface.viewPosition)
                {
                    case ViewPosition.vpFront:
                        surface.xMin0 = min;
                        surface.xMax0 = max;
                        break;
                    case ViewPosition.vpBack:
                        surface.xMin0 = max;
                        surface.xMax0 = min;
                        break;
                    case ViewPosition.vpLeft:
                        surface.yMin0 = max;
                        surface.yMax0 = min;
                        break;
                    case ViewPosition.vpRight:
                        surface.yMin0 = min;
                        surface.yMax0 = max;
                        break;
                }
            }
            else
            {
                // On screen cMax.Y is normally above cMin.Y, which makes k negative. Example: yMin
                // 0, yMax 10, cMin.Y 300 and cMax.Y 100 give k -0.05, and the minimum handle at
                // Center.Y 200 gives min = -0.05 * (200 - 100) + 10 = 5.
                double k = (yMax - yMin) / (cMax.Y - cMin.Y);

                switch (navLoc)
                {
                    case navLocation.nlMinimum:
                        min = k * (Center.Y - cMax.Y) + yMax;
                        max = yMax;
                        break;
                    case navLocation.nlMiddle:
                        min = k * (cMin.Y + Center.Y - cMid.Y - cMax.Y) + yMax;
                        max = k * (cMax.Y + Center.Y - cMid.Y - cMin.Y) + yMin;
                        break;
                    case navLocation.nlMaximum:
                        min = yMin;
                        max = k * (Center.Y - cMin.Y) + yMin;
                        break;
                }
                // Same inverse mapping as above; in the side views the Y handles edit the
                // surface's x bounds.
                switch (surface.viewPosition)
                {
                    case ViewPosition.vpFront:
                        surface.yMin0 = min;
                        surface.yMax0 = max;
                        break;
                    case ViewPosition.vpBack:
                        surface.yMin0 = max;
                        surface.yMax0 = min;
                        break;
                    case ViewPosition.vpLeft:
                        surface.xMin0 = min;
                        surface.xMax0 = max;
                        break;
                    case ViewPosition.vpRight:
                        surface.xMin0 = max;
                        surface.xMax0 = min;
                        break;
                }
            }
        }
        #endregion
        #region procedures


        /// <summary>
        /// 
        /// Calculates the position of the first Center and min/max of navigation allowed
        /// points
        /// 
        /// </summary>
        private void getInitialCoordinates()
        {
            // Horizontal span of the projected X axis, used to shift the Y handles' line sideways.
            int cLineDist = surface.xAxis[1].X - surface.xAxis[0].X;
            if (navCoord == navCoordinate.ncX)
            {
                // X handles sit 18 px below the axis; the minimum's box is centred on the axis
                // start, and the maximum's box ends at the axis end.
                cMin.X = surface.xAxis[0].X - radiusH / 2;
                cMin.Y = surface.xAxis[0].Y + 18;
                cMax.X = surface.xAxis[1].X - radiusH ;
                cMax.Y = surface.xAxis[1].Y + 18;
                cMid.X = (cMax.X + cMin.X)/2;
                cMid.Y = (cMax.Y + cMin.Y)/2;
                yTang = 1.0;
                penNav.Color = colorX;
                // The handle starts at the rest spot that matches its role.
                switch (navLoc)
                {
                    case navLocation.nlMinimum:
                        Center.X = cMin.X;
                        Center.Y = cMin.Y;
                        break;
                    case navLocation.nlMiddle:
                        Center.X = cMid.X;
                        Center.Y = cMid.Y;
                        break;
                    case navLocation.nlMaximum:
                        Center.X = cMax.X;
                        Center.Y = cMax.Y;
                        break;
                }
            }
            else
            {
                // Y rest spots follow the projected Y axis shifted by cLineDist; they move toward
                // each other by 0.4 of the handle width scaled by yCos, and are offset vertically
                // by the handle height scaled by ySin.
                cMin.X = surface.yAxis[0].X + cLineDist + Convert.ToInt32(0.4 * radiusH * surface.yCos);
                cMin.Y = surface.yAxis[0].Y + Convert.ToInt32(1.0 * radiusV * surface.ySin);
                cMax.X = surface.yAxis[1].X + cLineDist - Convert.ToInt32(0.4 * radiusH * surface.yCos);
                cMax.Y = surface.yAxis[1].Y + Convert.ToInt32(1.0 * radiusV * surface.ySin);
                cMid.X = (cMax.X + cMin.X) / 2;
                cMid.Y = (cMax.Y + cMin.Y) / 2;
                // Slope that pb_MouseMove uses to keep Y handles on this line.
                yTang = Convert.ToDouble(cMax.Y - cMin.Y) / Convert.ToDouble(cMax.X - cMin.X);
                penNav.Color = colorY;
                switch (navLoc)
                {
                    case navLocation.nlMinimum:
                        Center.X = cMin.X;
                        Center.Y = cMin.Y;
                        break;
                    case navLocation.nlMiddle:
                        Center.X = cMid.X;
                        Center.Y = cMid.Y;
                        break;
                    case navLocation.nlMaximum:
                        Center.X = cMax.X;
                        Center.Y = cMax.Y;
                        break;
                }
            }
        }

        /// <summary>
        /// Calls the BuildFromFormula or BuildFromCoordnates functions
        /// </summary>
        private void RefreshSurface()
        {
            if (surface.buildByFormula) surface.BuildFromFormula();
            else surface.BuildFromCoordinates();
        }

        public void Draw(int x, int y)
        {
            // Paints over the old outline, moves and redraws without recomputing rest spots, sets
            // the PictureBox image to the overlay again, then updates the surface range and the
            // text boxes from the new position.
            grNav.DrawEllipse(penBack, Center.X, Center.Y, radiusH, radiusV);
            Center.X = x;
            Center.Y = y;
            Draw(false);
            surface.pb.Image = bmpNav;
            recalculateCoordinates();
            updateBorderEditBoxes();
        }

        public void Draw(Bitmap pBMP, Graphics pGRNav, Boolean initial)
        {
            bmpNav = pBMP;
            grNav = pGRNav;
            Draw(initial);
        }

        public void Draw(Boolean initial)
        {
            // Both X axis endpoints at (0, 0) mean the surface has not projected its axes yet, so
            // nothing is drawn.
            if (surface.xAxis[0].X == 0 && surface.xAxis[0].Y == 0 &&
                surface.xAxis[1].X == 0 && surface.xAxis[1].Y == 0) return;

            if (initial)
            {
                // Rest spots are recomputed only on an initial draw; drags pass false, so the
                // reference points stay fixed.
                getInitialCoordinates();
            }

            grNav.DrawEllipse(penNav, Center.X, Center.Y, radiusH, radiusV);
        }

        public void Clear()
        {
            // Covers the current outline with the white pen; Center is left unchanged.
            grNav.DrawEllipse(penBack, Center.X, Center.Y, radiusH, radiusV);
        }
        #endregion
    }
}
