using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GraphMath
{
    /// <summary>
    /// Base for drawing: owns the bitmap, its Graphics, DPI-based margins and the value ranges.
    /// </summary>
    public class Palette
    {


        // ------------------------------------------------------------
        // объявление свойств
        // ------------------------------------------------------------

        /// <summary>
        /// ширина области изображения
        /// </summary>
        public int HSpace = 0;

        /// <summary>
        /// высота области изображения
        /// </summary>
        public int VSpace = 0;

        /// <summary>
        /// отступ слева до края контрола
        /// </summary>
        public int LeftMargin = 0;

        /// <summary>
        /// отступ снизу до края контрола
        /// </summary>
        public int BottMargin = 0;

        /// <summary>
        /// отступ справа до края контрола
        /// </summary>
        public int RightMargin = 0;

        /// <summary>
        /// отступ сверху до края контрола
        /// </summary>
        public int TopMargin = 0;

        /// <summary>
        /// угол для аксонометрической проекции
        /// </summary>
        public int YAngle = 45;

        /// <summary>
        /// угол поворота у аксонометрической проекции
        /// </summary>
        public double TurnAngle = 0;

        /// <summary>
        /// требуется ли построение по формуле
        /// </summary>
        public bool buildByFormula = false;


        /// <summary>
        /// zMin and zMax both start at 0, so they must be set before CalculateAxonometrySteps or
        /// zStep becomes NaN.
        /// </summary>
        public double zMax = 0;
        public double zMin = 0;

        public double xMin = 0;
        public double xMax = 100;
            
        public double yMin = 0;
        public double yMax = 100;

        /// <summary>
        /// перо поверхности
        /// </summary>
        public Pen penSurface = new Pen(Color.Red, 1);

        /// <summary>
        /// перо осей
        /// </summary>
        public Pen penAxis = new Pen(Color.Green, 1);

        /// <summary>
        /// кисть для текста
        /// </summary>
        public SolidBrush textBrush = new SolidBrush(Color.Green);




        // ------------------------------------------------------------
        // объявление переменных,необходимых для выполнения функций
        // ------------------------------------------------------------

        /// <summary>
        /// ширина области изображения
        /// </summary>
        public int width = 0;

        /// <summary>
        /// высота области изображения
        /// </summary>
        public int height = 0;

        public double ySin = 0;
        public double yCos = 0;

        /// <summary>
        /// picturebox с картинкой
        /// </summary>
        public PictureBox pb = null;

        /// <summary>
        /// графический объект к картинке
        /// </summary>
        public Graphics gr = null;

        /// <summary>
        /// объект с картинкой
        /// </summary>
        public Bitmap bmp = null;

        /// <summary>
        /// данные графика
        /// </summary>
        public string folderPath = "";

        protected double xStep = 0;
        protected double yStep = 0;
        protected double zStep = 0;

        /// <summary>
        /// Target pixel gap between scale labels, set to three quarters of an inch from the DPI.
        /// </summary>
        protected int ScaleSpace = 0; 
        protected double YAngleRadian = 0;
        protected double TurnAngleRadian = 0;
        protected double turnSin = 0;
        protected double turnCos = 0;

        protected Font font = new Font("Arial", 10);
        protected Font signatureFont = new Font("Times New Roman", 7);
        protected Font formulaFont = new Font("Arial", 12);

        protected StringFormat xStrFormat = new StringFormat();
        protected StringFormat yStrFormat = new StringFormat();
        protected StringFormat zStrFormat = new StringFormat();

        protected StringFormat signFormat = new StringFormat();
        protected StringFormat formFormat = new StringFormat();

        /// <summary>
        /// форматы вывода осей
        /// </summary>
        protected String xFormatStr = "";
        protected String yFormatStr = "";
        protected String zFormatStr = "";

        /// <summary>
        /// минимальное расстояние по Х экрана, для возможности прочтения графика
        /// </summary>
        protected int minSpaceX = 0;

        /// <summary>
        /// минимальное расстояние по Y экрана, для возможности прочтения графика
        /// </summary>
        protected int minSpaceY = 0;

        /// <summary>
        /// минимальное расстояние по Z экрана, для возможности прочтения графика
        /// </summary>
        protected int minSpaceZ = 0;


        /// <summary>
        /// вызвано из программы или из активикса
        /// </summary>
        protected CalledFrom calledFrom = CalledFrom.cfWin7;

        // ------------------------------------------------------------------------
        // Конструкторы
        // ------------------------------------------------------------------------

        public Palette()
        {

        }

        public Palette(CalledFrom pCalledFrom, int pWidth, int pHeight)
        {
            calledFrom = pCalledFrom;

            width = pWidth;
            height = pHeight;

            Initialize();
            recalcSpaces();
        }

        public Palette(CalledFrom pCalledFrom, PictureBox pPb)
        {
            calledFrom = pCalledFrom;

            pb = pPb;

            width = pb.Width;
            height = pb.Height;
            // The handler stays attached to the PictureBox as long as the box lives, so it keeps
            // this object alive.
            pb.SizeChanged += new EventHandler(control_SizeChanged);

            Initialize();
            recalcSpaces();
        }


        private void Initialize()
        {
            // width and height must both be positive, or Bitmap throws.
            bmp = new Bitmap(width, height);

            gr = Graphics.FromImage(bmp);

            // Margins and minimum sizes are in inches times DPI, so the layout has the same
            // physical size on any screen.
            ScaleSpace = Convert.ToInt32(gr.DpiX * 0.75);
            LeftMargin = Convert.ToInt32(gr.DpiX * 0.5);
            RightMargin = Convert.ToInt32(gr.DpiX * 0.4);
            TopMargin = Convert.ToInt32(gr.DpiY * 0.2);
            BottMargin = Convert.ToInt32(gr.DpiY * 0.6);

            minSpaceX = Convert.ToInt32(gr.DpiX * 1.1);
            minSpaceY = Convert.ToInt32(gr.DpiY * 0.5);
            minSpaceZ = Convert.ToInt32(gr.DpiY * 1);

            // Right-to-left makes X and Y coordinates the right edge of the text, so labels sit
            // left of their point.
            zStrFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
            xStrFormat.FormatFlags = StringFormatFlags.DirectionVertical;

            signFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;

            yStrFormat.FormatFlags = StringFormatFlags.FitBlackBox;

        }

        public void changeSize(int pWidth, int pHeight)
        {
            // A minimized window reports 0x0, a collapsed panel a zero width or height; skipping
            // them keeps the old bitmap.
            if (pWidth == 0 || pHeight == 0)
                return;

            width = pWidth;
            height = pHeight;

            changeSize();
        }

        public void changeSize()
        {
            // If no size change was accepted, the bitmap and Graphics are kept, so the old picture
            // stays valid.
            if (!recalcSpaces())
                return;

            // The old bitmap is released here unless a picture box shows it; then the next drawing
            // releases it once the box shows the new one.
            if (gr != null) gr.Dispose();
            if (bmp != null && (pb == null || pb.BackgroundImage != bmp)) bmp.Dispose();
            bmp = new Bitmap(width, height);
            gr = Graphics.FromImage(bmp);
        }

        //// Уменьшение или увеличение окна.
        private void control_SizeChanged(object sender, EventArgs e)
        {
            changeSize(pb.Width, pb.Height);
        }

        /// <summary>
        /// пересчитываем размеры контрола в зависимости от масштабов интересующей области
        /// </summary>
        private bool recalcSpaces()
        {
            bool success = false;
            int tmpSpace = 0;

            // Before the first step calculation yStep is 0, so no room is reserved for Y.
            if (yStep > 0)
                tmpSpace = Convert.ToInt32((yMax - yMin) / yStep * yCos);

            // Width and height are checked on their own, so either one may update while the other
            // keeps its old value.
            if (width > LeftMargin + RightMargin + minSpaceX + tmpSpace)
            {
                HSpace = width - LeftMargin - RightMargin;
                success = true;
            }

            if (height > BottMargin + TopMargin + minSpaceY + minSpaceZ)
            {
                VSpace = height - BottMargin - TopMargin;
                success = true;
            }

            return success;

        }


    }
}
