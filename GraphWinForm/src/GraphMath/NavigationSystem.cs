/*
 * Owns six navigation handles, a minimum, middle and maximum for each of the X and Y axes, all
 * sharing one surface, the four range text boxes and one overlay bitmap. It hooks the PictureBox
 * mouse events. A press picks the handle under the pointer, and moves are forwarded to that handle
 * while it drags or otherwise set the resize cursor. On release the handle applies its range, and
 * every handle is then redrawn at rest spots taken from the rebuilt surface. Handles get their
 * overlay and positions only from ShowAll.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GraphMath
{
    class NavigationSystem
    {
        #region fields
        
        private TextBox tbXStart;
        private TextBox tbXEnd;
        private TextBox tbYStart;
        private TextBox tbYEnd;

        #endregion
        #region members
        private NavigationElement bnXMin = null;
        private NavigationElement bnXMid = null;
        private NavigationElement bnXMax = null;

        private NavigationElement bnYMin = null;
        private NavigationElement bnYMid = null;
        private NavigationElement bnYMax = null;

        /// <summary>
        /// Handle being dragged, or null when the last press hit none.
        /// </summary>
        private NavigationElement bnOnNavigation = null;

        private Surface surface = null;

        private Bitmap bmpNav = null;
        private Graphics grNav = null;

        #endregion
        #region constructors

        public NavigationSystem( Surface pSurface, TextBox pTbXStart, TextBox pTbXEnd,
            TextBox pTbYStart, TextBox pTbYEnd)
        {
            surface = pSurface;
            tbXStart = pTbXStart;
            tbXEnd = pTbXEnd;
            tbYStart = pTbYStart;
            tbYEnd = pTbYEnd;

            bnXMin = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncX,navLocation.nlMinimum);
            bnXMid = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncX, navLocation.nlMiddle);
            bnXMax = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncX, navLocation.nlMaximum);

            bnYMin = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncY, navLocation.nlMinimum);
            bnYMid = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncY, navLocation.nlMiddle);
            bnYMax = new NavigationElement(surface, tbXStart, tbXEnd, tbYStart,
                tbYEnd, navCoordinate.ncY, navLocation.nlMaximum);

            surface.pb.MouseUp += new MouseEventHandler(this.pb_MouseUp);
            surface.pb.MouseDown += new MouseEventHandler(this.pb_MouseDown);
            surface.pb.MouseMove += new MouseEventHandler(this.pb_MouseMove);
        }
        #endregion
        #region event handling

        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            // Checked in a fixed order, so where boxes overlap, X handles beat Y handles and lower
            // roles beat higher ones.
            if (bnXMin.MouseOnPoint(e)) bnOnNavigation = bnXMin;
            else if (bnXMid.MouseOnPoint(e)) bnOnNavigation = bnXMid;
            else if (bnXMax.MouseOnPoint(e)) bnOnNavigation = bnXMax;
            else if (bnYMin.MouseOnPoint(e)) bnOnNavigation = bnYMin;
            else if (bnYMid.MouseOnPoint(e)) bnOnNavigation = bnYMid;
            else if (bnYMax.MouseOnPoint(e)) bnOnNavigation = bnYMax;
            else bnOnNavigation = null;

            if (bnOnNavigation != null)
            {
                // onNavigation is set before forwarding because the element's mouse-down handler
                // ignores the press otherwise.
                bnOnNavigation.onNavigation = true;
                bnOnNavigation.pb_MouseDown(sender, e);
            }
        }

        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            if (bnOnNavigation == null || !bnOnNavigation.onNavigation)
            {
                // Y handles slide along a slanted line but still get the vertical resize cursor.
                if (bnXMin.MouseOnPoint(e) || bnXMid.MouseOnPoint(e) || bnXMax.MouseOnPoint(e))
                    Cursor.Current = Cursors.SizeWE;
                else if (bnYMin.MouseOnPoint(e) || bnYMid.MouseOnPoint(e) || bnYMax.MouseOnPoint(e))
                    Cursor.Current = Cursors.SizeNS;
                else
                    Cursor.Current = Cursors.Default;
            }
            else
            {
                bnOnNavigation.pb_MouseMove(sender, e);
            }
        }
        
        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            if (bnOnNavigation != null && bnOnNavigation.onNavigation)
            {
                bnOnNavigation.pb_MouseUp(sender, e);
                // The overlay is released, and ShowAll builds a fresh one, placing all six handles
                // from the rebuilt axes.
                bmpNav.Dispose();
                ShowAll();
            }
        }
        #endregion
        #region procedures

        public void ShowAll()
        {
            // The bitmap is sized to the PictureBox and so must be recreated after a resize; the
            // old overlay and its Graphics are released first.
            if (grNav != null) grNav.Dispose();
            if (bmpNav != null) bmpNav.Dispose();
            bmpNav = new Bitmap(surface.pb.Width, surface.pb.Height);
            grNav = Graphics.FromImage(bmpNav);

            // Each handle takes the new bitmap and recomputes its rest spot (initial true), so all
            // six draw onto one overlay.
            bnXMin.Draw(bmpNav, grNav, true );
            bnXMid.Draw(bmpNav, grNav, true );
            bnXMax.Draw(bmpNav, grNav, true );

            bnYMin.Draw(bmpNav, grNav, true );
            bnYMid.Draw(bmpNav, grNav, true );
            bnYMax.Draw(bmpNav, grNav, true );

            // Shown only after all six handles are drawn.
            surface.pb.Image = bmpNav;
        }

        public void ClearAll()
        {
            // Releases the overlay, then rebuilds the surface without drawing the handles.
            if(bmpNav != null) bmpNav.Dispose();
            if(surface != null) 
                if(surface.buildByFormula) surface.BuildFromFormula();
                else surface.BuildFromCoordinates();
        }
        #endregion
    }
}
