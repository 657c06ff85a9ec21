/*
 * Builds and draws a 3D surface as a projected wireframe bitmap, either from a grid of x, y, z
 * coordinates or from a formula in x and y that is compiled at run time. Most build paths fill the
 * source lists xInit0, yInit0, zInit0 and their bounds, then call RefreshAxonometry. That method
 * copies the lists into working lists for the current view position, calls the base class version,
 * draws axes and surface in an order set by behindSurface, and shows the bitmap in the picture box
 * when there is one. String inputs go through the set* and check* methods, which stage values in
 * the *Spare fields and report through resultMessage and resultStatus; nothing is committed until
 * every input passes. Settings and data are saved to and read from key=value text files, images
 * are saved from bmp, and a spin mode redraws the surface on its own thread across a sweep of turn
 * angles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Reflection;
//----------------------------------------------------------------
namespace GraphMath
{
/// <summary>
/// One surface at a time: the build, check and save methods all read and write the same fields, and
/// the spin threads started below call RefreshAxonometry on those fields while the caller's thread
/// can still change them.
/// </summary>
public class Surface:AxisLines
{
/// <summary>
/// The text box that spinThreadRun writes each angle into; its Invoke moves every redraw onto the
/// form's thread. Only SpinTheSurface sets it.
/// </summary>
private  TextBox tbXAxisAngle;
/// <summary>
/// The axis style in force before a spin started. Both spin methods switch axes off, and the spin
/// threads put this value back when they finish.
/// </summary>
private axisDrawType savedAxisType;
// incoming data
public List <double> xInit  = new List <double> ();
public List <double> yInit  = new List <double> ();
public List <double> zInit  = new List <double> ();
/// <summary>
/// Source data: x values, y values, and z values stored row by row with one row per y, so z at x
/// index i and y index j is zInit0[j*xCount + i]. InitializeArrays rebuilds xInit, yInit and zInit
/// above from these lists for the current view every time RefreshAxonometry runs.
/// </summary>
public List <double> xInit0 = new List <double> ();
public List <double> yInit0 = new List <double> ();
public List <double> zInit0 = new List <double> ();
/// <summary>
/// Text form of the current coordinates, as made by CopyCoordinatesToStrings and read by
/// CopyCoordinatesFromList: an "X" line, a line of x values, a "Y" line, a line of y values, a "Z"
/// line, then rows of z values. Save writes it when the surface was not built from a formula.
/// </summary>
public List <string> coordList = new List <string> ();
/// <summary>
/// LoadFromFile reads fileName and Save writes to it. The web overloads keep their settings file
/// path in settingFile and their image path in graphFile.
/// </summary>
public string fileName   = "";
public string settingFile= "";
public string graphFile  = "";

/// <summary>
/// When false, grid segments are drawn as direct pixel lines instead of going through the
/// Approximation object.
/// </summary>
public bool   withInterpolation = true;
/// <summary>
/// Copied onto the Approximation object that DrawAxonometryWithInterpolation creates on each draw.
/// </summary>
public bool   hideUnvisible     = true;
public bool   permanentStep     = true;
/// <summary>
/// Set by the spin methods, and cleared by StopTheSpin or at the end of a web spin. While it is
/// true, the build methods leave the redraw to the spin thread. Each spin loop stops at its next
/// check after the flag turns false.
/// </summary>
public bool   surfaceIsSpinning = false;
/// <summary>
/// Working grid counts for the current view. InitializeArrays copies them from xNum0 and yNum0,
/// swapped for the left and right views.
/// </summary>
public int    xNum              = 20;
public int    yNum              = 20;

/// <summary>
/// The assembly and static method built by CompileFormula. CalculateFormula invokes formulaMethod
/// once for each grid point.
/// </summary>
private  Assembly   formulaAssembly = null;
private  MethodInfo formulaMethod = null;
/// <summary>
/// Function names that ParseFormula prefixes with Math. and that setFormula accepts. Each name is
/// matched only when an opening parenthesis follows it directly.
/// </summary>
public   string[] functionListMath =  {"Sin","Sinh","Cos","Cosh","Tan","Tanh",
                                       "Log","Log10","Exp","Sqrt","Pow"};
/// <summary>
/// Same role as functionListMath, except that these names are prefixed with Math1.
/// </summary>
public   string[] functionListMath1 = {"SinDeg","CosDeg"};
public   string[] functionListShow = {"Sin(x)   - sine, x in radian",
                                      "SinDeg(x)- sine, x in degrees",
                                      "Sinh(x)  - hiperbolic sine, x in radian",
                                      "Cos(x)   - cosine, x in radian",
                                      "CosDeg(x)- cosine, x in degrees",
                                      "Cosh(x)  - hiperbolic cosine, x in radian",
                                      "Tan(x)   - tangent, x in radian",
                                      "Tanh(x)  - hiperbolic tangent, x in radian",
                                      "Log(x)   - natural logarithm",
                                      "Log10(x) - common (decimal) logarithm",
                                      "Exp(x)   - exponent",
                                      "Sqrt(x)  - square root of x",
                                      "Pow(x,y) - x in power of y"};
public string helpAdvancedEntry = "The Advanced Entry check box switches the formula between <br/>" +
                "regular entry when the only formula itself is entered <br/>" +
                "and the advanced entry when the c# code can be entered. <br/>" +
                "In latter the formula has to be assigned to the variable z. <br/>" +
                "The advanced entry example: <br/>" +
                "    double a = 2*x + 5; <br/>" +
                "    if (x < a) z = x*x + y*y; <br/>" +
                "    else       z =-x*x - y*y; <br/><br/>";
// cheking variables
private char[] digi = "1234567890".ToCharArray();
// local variables
public double  zMin0    = 0;
/// <summary>
/// Bounds of the source data. The x and y bounds define the formula grid and the cut applied to
/// loaded coordinates; the z bounds come from the data. CopyCoordinatesFromList reads x 0..100 and
/// y 0..100, which are the starting values, as not set, and replaces them with the data's own
/// bounds.
/// </summary>
public double  zMax0    = 100;
public double  xMin0    = 0;
public double  xMax0    = 100;
public double  yMin0    = 0;
public double  yMax0    = 100;
/// <summary>
/// Number of intervals on each axis for a formula grid, checked to lie between 2 and 120.
/// LoadFromFile overwrites them with the number of points it reads from an X or Y line.
/// </summary>
public int     xNum0    = 20;
public int     yNum0    = 20;
/// <summary>
/// Chooses between a bare expression, which ParseFormula prefixes with "z = ", and C# statements
/// that must assign z themselves. It also changes how setFormula checks the text.
/// </summary>
public bool    advancedEntry = false;
public bool    helpShown = false;
/// <summary>
/// Staging fields. The set* methods parse and range-check input into these, and the check* methods
/// copy them into the live fields only when every input passes. The bound checks compare against
/// the staged opposite bound, not the live one.
/// </summary>
private string formulaSpare = "";
private double xMin0Spare = 0;
private double xMax0Spare = 100;
private double yMin0Spare = 0;
private double yMax0Spare = 100;
private int    xNum0Spare = 20;
private int    yNum0Spare = 20;
private int  YAngleSpare = 0;
private double TurnAngleSpare = 0;
//----------------------------------------------------------------
// save to formula file
public string[] keysFormula = {"Formula", "x start", "x end", "x number",
                               "y start", "y end", "y number", "endFormula" };
/// <summary>
/// Keys of the key=value lines in settings files, written by SaveGeneralSettings and read by
/// LoadFromFile. Both methods index these arrays by position, so inserting a key shifts every use.
/// In keysFormula, index 0 starts a formula block that may span several lines and index 7 ends it.
/// </summary>
public string[] keysGeneral = {"Hide Invisible", "Y Angle", "With Interpolation",
                               "Axis Lines", "Axis Behind Surface",
                               "Color Surface", "Color Axis",
                               "Width", "Height", "View Position", "Advanced Entry" };
//----------------------------------------------------------------
public Surface() : base() {}
public Surface(CalledFrom pCalledFrom):
                       base(pCalledFrom,800,600) {}
// used for web aplications
public Surface(CalledFrom pCalledFrom, PictureBox pPb) :
                       base(pCalledFrom,pPb) {}
//----------------------------------------------------------------
// Refreshes Axonometry with new viewing angles
public bool RefreshAxonometry(string yAngle, string xAngle)
{
    // Both angles are validated and committed together. On failure the joined messages have their
    // <br/> separators turned into line breaks, unlike the next overload, which keeps them.
    if (!checkAngles(yAngle, xAngle))
    {
        resultMessage = resultMessage.Replace("<br/>", "\n");
        return false;
    }
    return RefreshAxonometry();
}
//----------------------------------------------------------------
// Refreshes Axonometry with new viewing angles and saves the bmp file
public bool RefreshAxonometry(string yAngle, string xAngle, string pGraphFile)
{
    // resultMessage keeps its <br/> separators here, unlike the overload above.
    if (!checkAngles(yAngle, xAngle))
    {
        return false;
    }
    return RefreshAxonometry(pGraphFile);    
}
//----------------------------------------------------------------
// Refreshes Axonometry with saved viewing angles and saves the bmp file
public bool RefreshAxonometry(string pGraphFile)
{
    // graphFile keeps the last image path. The web spin passes each frame file through here, so
    // after a spin graphFile holds the name of the last frame.
    graphFile = pGraphFile;
    bool ok = RefreshAxonometry();
    // The image is saved only if drawing succeeded, and a failed save replaces resultMessage with
    // the save error.
    if (ok) ok = SaveGraphImage(graphFile);
    return ok;
}
//----------------------------------------------------------------
public override bool RefreshAxonometry()
// builds degreed 3d surface from 2- or 3-dimentional array in xInit0, yInit0, zInit0
{
    // If any source list is empty, this returns false with an empty message, so callers get no
    // error text for a surface that was never loaded.
    resultMessage = "";      
    if (xInit0.Count()==0 || yInit0.Count()==0 || zInit0.Count()==0)
        return false;

    // As written, InitializeArrays always succeeds. The drawing below uses the working lists and
    // the xMin..zMax bounds it sets.
    if (!InitializeArrays()) return false;  // initialize arrays so that common algoritm can be used
    if (!base.RefreshAxonometry()) return false;
    
    
    // if not behind - first draw axis and then surface,
    // so that the surface will overwrite axis
    if (!behindSurface) DrawAxonometryAxis();
    
    // Draws the surface itself. It also creates the Approximation object app that the block below
    // switches addEdges on.
    DrawAxonometryWithInterpolation();
    
    // if behind - first draw surface and then axis
    // so that the axis will overwrite surface
    if (behindSurface)
    {
        // app is the object this draw just built. addEdges is off only while the axis is drawn
        // over the surface.
        app.addEdges = false;
        DrawAxonometryAxis();
        app.addEdges = true;
    }
    // if pb (picture box) is supplied (cfWinForms)
    // show image there through the background image
    if (pb != null)
    {
        // for some reason in Windows Forms 
        // the bitmap has to be assigned to Image as well;
        // a bitmap that a resize replaced is released here
        if (pb.BackgroundImage != null && pb.BackgroundImage != bmp) pb.BackgroundImage.Dispose();
        pb.BackgroundImage = bmp;
        pb.Image = bmp;
    }

    return true;
}
//----------------------------------------------------------------
// used for web aplications 
// builds degreed 3d surface from supplied string array 
// and saves image in graphFile
// if coordinates are absent in the string list 
// then takes it from xInit0, yInit0, zInit0 arrays
public bool BuildFromCoordinates(List <string> strList, string x1, string x2,
                                       string y1, 
                                       string y2, 
                                       string yAngle,
                                       string xAngle,
                                       string pGraphFile)
{
    // The image is written only after a successful build. While spinning, the build does nothing
    // and the last drawn bmp is saved.
    graphFile = pGraphFile;
    bool ok = BuildFromCoordinates(strList, x1, x2, y1, y2, yAngle, xAngle);
    if (ok) ok = SaveGraphImage(graphFile);
    return ok;
}
//----------------------------------------------------------------
// used for web aplications 
// builds degreed 3d surface from supplied string array and refreshes the image
public bool BuildFromCoordinates(List <string> strList, string x1, string x2,
                                       string y1, 
                                       string y2, 
                                       string yAngle,
                                       string xAngle)
{
    // Bounds and angles are validated and committed before anything else. On failure,
    // resultMessage holds the messages joined with <br/>.
    if (!checkAllForCoords(x1, x2, y1, y2, yAngle, xAngle)) return false;
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    // The caller's list object becomes coordList itself, and CopyCoordinatesFromList replaces tabs
    // in its entries in place.
    coordList = strList;
    buildByFormula = false;
    
    // While spinning, coordList is stored but not parsed, and the spin thread keeps drawing the
    // arrays it already has.
    if (!surfaceIsSpinning)
    {
        // read coordinates into arrays and in case arguments are 
        // not defined also calculate borders
        if (!CopyCoordinatesFromList(false)) return false;
    
        return RefreshAxonometry();
    }
    return true;    // if surface is spinning, nothing to do
}
//----------------------------------------------------------------
// used for web aplications when string lists with coordinates and bordres 
// have been already supplied by external program
// builds degreed 3d surface and refreshes the image
public bool BuildFromCoordinates()
{
    // Expects the caller to have set coordList, and optionally the bounds, beforehand. No bounds
    // or angles are validated here.
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    buildByFormula = false;
    
    if (!surfaceIsSpinning)
    {
        // read coordinates into arrays and in case arguments are 
        // not defined also calculate borders
        if (!CopyCoordinatesFromList(false)) return false;
        return RefreshAxonometry();
    }
    return true;    // if surface is spinning, nothing to do
}
//----------------------------------------------------------------
public bool BuildFromFile(string FileName)
// builds degreed 3d surface based on coordinates in the file 
// and refreshes the picture box
// if the xval, yval, zval arrays are absent in the file 
// then calculates from zval based on the formula and xstart, xfinish, xnum, etc.
{
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    // LoadFromFile reads fileName, so it has to be set first.
    fileName = FileName;
    // read coordinates and formula from the file
    if (!LoadFromFile()) return false;
    
    // check if zval is missing - build from formula
    if (zInit0.Count()==0) return BuildFromFormula();
    
    // A file with Z data is drawn as coordinates. coordList is rebuilt from the loaded lists so
    // Save can write them back. Points outside the file's x and y bounds are cut away; when the
    // file has no bounds, the data's own bounds are used and nothing is cut.
    buildByFormula = false;
    coordList = CopyCoordinatesToStrings();
    cutCoordinates();
    return RefreshAxonometry();
}
//----------------------------------------------------------------
public bool BuildFromFile(int pWidth, int pHeight, string pSettingFile, string pGraphFile)
// used for web aplications 
// builds degreed 3d surface based on coordinates in the file 
// saves bmp file and refreshes the picture box
// if the xval, yval, zval arrays are absent in the file 
// then calculates from zval based on the formula and xstart, xfinish, xnum, etc.
// width and height supplied in the arguments are added to the arguments in the file. 
{
    resultMessage = "";
    settingFile = pSettingFile;
    graphFile = pGraphFile;
    fileName = settingFile;
    // read coordinates and formula from the file
    if (!LoadFromFile()) return false;
    
    // Width and Height read from the settings file take precedence over the supplied size. The
    // arguments are used only when either stored value is zero.
    if (width!=0 && height!=0)
        changeSize(width, height);
    else
        changeSize(pWidth,pHeight);

    bool ok;
    // check if zval is missing
    // then it's supposed to be built from formula
    if (zInit0.Count()==0) ok = BuildFromFormula();
    else
    {
        buildByFormula = false;
        coordList = CopyCoordinatesToStrings();
        cutCoordinates();
        ok = RefreshAxonometry();
    }    
    // saves bmp file
    if (ok) ok = SaveGraphImage(graphFile);
    return ok;
}
//----------------------------------------------------------------
public bool BuildFromFormula ()
// builds the formula
{
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    // With no formula text there is nothing to build, so this returns false without setting an
    // error message.
    if (formulaNew == "") return false;
    // Marks the surface as built from a formula, so Save writes formula settings instead of
    // coordinates.
    buildByFormula = true;
    bool ok = true;

    // formula become changed, only when calculation is succesful
    string newFormula = ParseFormula(formulaNew); 
                                 // (replaces nesessary functions with their full path)

    if (formula != newFormula) // the formula has been changed - push it through compilator
    {
        // The formula is recompiled only when the expanded text differs from the last compiled
        // text. If compiling fails the old text is restored, so the stored text keeps matching the
        // compiled method. For example, a second call with the same formula skips compiling and
        // only recalculates.
        string oldFormula = formula;
        formula = newFormula;
        ok = CompileFormula();
        if (!ok) formula = oldFormula;
    }

    // calculate grafic based on the formula
    if (ok) ok = CalculateFormula();
    
    // While spinning, only the arrays are recalculated, and the spin thread's next
    // RefreshAxonometry draws them.
    if (ok && !surfaceIsSpinning) 
    {
        coordList = CopyCoordinatesToStrings();
        ok = RefreshAxonometry();
    }
    return ok;
}
//----------------------------------------------------------------
public bool BuildFromFormula(string Formula, bool advEntry,
                             string x1, string x2,
                             string y1, string y2,
                             string xn, string yn,
                             string yAngle, string xAngle)
// builds the formula using supplied parameters
{
    // checkAllForFormula stages and commits all inputs together, and the build starts only if
    // every one of them passed.
    if (!checkAllForFormula(Formula, advEntry, x1, x2, y1, y2, xn, yn, yAngle, xAngle))
    {
        resultMessage = resultMessage.Replace("<br/>", "\n");
        return false;
    }
    
    return BuildFromFormula();
}
//----------------------------------------------------------------
// used for web aplications 
// builds the formula using supplied parameters and saves bmp image
public bool BuildFromFormula(string Formula, bool advEntry,
                             string x1, string x2,
                             string y1, string y2,
                             string xn, string yn,
                             string yAngle, string xAngle,
                             string pGraphFile)
{
    // Unlike the overload above, error messages keep their <br/> separators.
    if (!checkAllForFormula(Formula, advEntry,x1, x2, y1, y2, xn, yn, yAngle, xAngle))
        return false;
    
    graphFile = pGraphFile;
    bool ok = BuildFromFormula();
    if (ok) ok = SaveGraphImage(graphFile);
    return ok;
}
//----------------------------------------------------------------
// used for Web applications 
// builds formula based on the existing settings and saves bmp image
public bool BuildFromFormula(string Formula,
                             string pGraphFile)
{
    // Only the formula text changes; bounds, counts and angles stay as last committed. setFormula
    // reports its check through resultStatus instead of a return value.
    setFormula(Formula, true);
    if (resultStatus == resultStatuses.rsError) return false;
    graphFile = pGraphFile;
    bool ok = BuildFromFormula();
    if (ok) ok = SaveGraphImage(graphFile);
    return ok;
}
//----------------------------------------------------------------
public bool BuildFromCoordinates(List <double> x,
                                 List <double> y,
                                 List <double> z,
                                 bool          calculateBorders)
// builds degreed 3d surface based on external x, y, z coordinates not from a file
{
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    buildByFormula = false;
    // The caller's list objects become the source lists without copying, so cutCoordinates and any
    // later load or parse change the caller's lists as well.
    xInit0 = x;
    yInit0 = y;
    zInit0 = z;
 
    coordList = CopyCoordinatesToStrings();

    // With calculateBorders the bounds are taken from the data. Otherwise the current x and y
    // bounds cut the grid, and the z bounds are left as they are.
    if (calculateBorders)
    {
        xMax0 = xInit0.Max();
        xMin0 = xInit0.Min();
        yMax0 = yInit0.Max();
        yMin0 = yInit0.Min();
        zMax0 = zInit0.Max();
        zMin0 = zInit0.Min();
    }
    else cutCoordinates();
    return RefreshAxonometry();
}
//----------------------------------------------------------------
private void ReverseZArray()
{
	// Transposes zInit0 into zInit for the left and right views, where the x and y roles swap;
	// size1 and size2 are the working x and y counts, which equal the source y and x counts.
	// Example: 3 source x and 2 source y values, zInit0 = a0 a1 a2 b0 b1 b2 by y row; the loops
	// append a0 b0, a1 b1, a2 b2. Values are appended, so zInit must be empty first.
	int size1 = xInit.Count();
	int size2 = yInit.Count();
	for(int i=0; i<size2; i++)
		for(int j=0; j<size1; j++)
			zInit.Add(zInit0[j*size2+i]);
}
//----------------------------------------------------------------
private bool InitializeArrays()
{
    // The working lists are cleared first because AddRange and ReverseZArray both append.
    xInit.Clear();
    yInit.Clear();
    zInit.Clear();

    // Each view maps the source lists onto the working lists: front copies them as they are, back
    // reverses both coordinate lists, and left and right swap x with y and transpose z. The z
    // order is never reversed, so reversing a coordinate list mirrors which z value is drawn at
    // each position.
    switch (viewPosition)
    {
        case ViewPosition.vpFront:
            xInit.AddRange(xInit0);
            yInit.AddRange(yInit0); 
            zInit.AddRange(zInit0); 

            xMin = xMin0;
            xMax = xMax0;
            xNum = xNum0;
            yMin = yMin0; 
            yMax = yMax0; 
            yNum = yNum0; 
        break;
        
        case ViewPosition.vpLeft:
            xInit.AddRange(yInit0);
            yInit.AddRange(xInit0);
            xInit.Reverse();
            ReverseZArray();
            
            // Bounds and counts swap along with the lists, so the working x axis carries the
            // source y range.
            xMin = yMin0;
            xMax = yMax0;
            xNum = yNum0;
            yMin = xMin0; 
            yMax = xMax0; 
            yNum = xNum0; 
        break;
        
        case ViewPosition.vpBack:
            xInit.AddRange(xInit0);
            yInit.AddRange(yInit0);
            zInit.AddRange(zInit0);
            xInit.Reverse();
            yInit.Reverse();

            xMin = xMin0;
            xMax = xMax0;
            xNum = xNum0;
            yMin = yMin0; 
            yMax = yMax0; 
            yNum = yNum0; 
        break;
        
        case ViewPosition.vpRight:
            xInit.AddRange(yInit0);
            yInit.AddRange(xInit0);
            yInit.Reverse();
            ReverseZArray();

            xMin = yMin0;
            xMax = yMax0;
            xNum = yNum0;
            yMin = xMin0; 
            yMax = xMax0; 
            yNum = xNum0; 
        break;
        // Any other view is drawn like the front view.
        default:
            xInit.AddRange(xInit0);
            yInit.AddRange(yInit0); 
            zInit.AddRange(zInit0); 

            xMin = xMin0;
            xMax = xMax0;
            xNum = xNum0;
            yMin = yMin0; 
            yMax = yMax0; 
            yNum = yNum0;
        break;
    }
    // The z bounds are the same for every view.
    zMin = zMin0;
    zMax = zMax0;
	return true;
}
//----------------------------------------------------------------
public bool CopyCoordinatesFromList(bool calculateBorders)
// enters XY cordinates from a string
// calculates borders if calculateBorders = true
// of if there are no coordinates in xVal0, xMin0, xMax0, etc.
{
    // An empty list returns false without a message.
    if (coordList.Count() == 0) return false;
    string[] parsedLine;
    bool Zfound = false;
    List <double> xVal = new List <double>();
    List <double> yVal = new List <double>();
    List <double> zVal = new List <double>();

    try
    {
        // Each entry is read as data for the label in the entry before it, so the first entry is
        // only ever a label. The entry after "X" or "Y" holds every value of that axis. The entry
        // after "Z", and the entries after that one, hold z values until x count times y count of
        // them have been read.
        for (int i=1; i<coordList.Count(); i++)
        {
            // Tabs count as separators, and the replaced text is written back into coordList.
            coordList[i] = coordList[i].Replace('\t',' ');
            coordList[i].Trim(' ');
            // A run of spaces produces empty pieces, which the loops below skip.
            parsedLine = coordList[i].Split(' ');
            if (coordList[i-1] == "X")
            {
                foreach (string str in parsedLine) if (str != "") xVal.Add(Convert.ToDouble(str));
            }
            else if (coordList[i-1] == "Y")
            {
                foreach (string str in parsedLine) if (str != "") yVal.Add(Convert.ToDouble(str));
            }
            else if (coordList[i-1] == "Z" || Zfound)
            {
                // Zfound is computed from the count before this entry is added, so reading goes on
                // to the next entry while z is still short. X and Y must come before Z, because
                // the product is zero until both are read. Example: with 3 x and 2 y values and 3
                // values per row, z reaches 6 on the second row; the next entry is still examined
                // but adds nothing and ends the Z block. Values beyond the product are dropped.
                Zfound = zVal.Count() < xVal.Count() * yVal.Count();
                foreach (string str in parsedLine) 
                    if (str != "" && zVal.Count() < xVal.Count() * yVal.Count()) 
                        zVal.Add(Convert.ToDouble(str));
            }
        }// end for
    }
    catch(Exception ex)
    {
        resultMessage = "Error reading coordinates from the list of strings: \n" + ex.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
            
    if (xVal.Count()==0 || yVal.Count()==0)
    {
        resultMessage = "One of the X or Y arrays have zero elements in it.";
        resultStatus  = resultStatuses.rsError;
        return false;
    }           
    if (zVal.Count() != xVal.Count() * yVal.Count())
    {
        resultMessage = "Number of Z values supplied in the list doesn't equal to product of numbers of X and Y arguments.";
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    // The source lists are replaced only after every check has passed.
    xInit0.Clear();
    yInit0.Clear();
    zInit0.Clear();
    xInit0.AddRange(xVal);
    yInit0.AddRange(yVal);
    zInit0.AddRange(zVal);
    // Because && binds tighter than ||, bounds come from the data when asked for, or when the x
    // and y bounds still hold the starting values 0, 100, 0, 100. Otherwise the existing bounds
    // cut the data, and the z bounds are kept.
    if (calculateBorders || xMin0 == 0 && xMax0 == 100 && yMin0 == 0 && yMax0 == 100)
    {
        xMax0 = xInit0.Max();
        xMin0 = xInit0.Min();
        yMax0 = yInit0.Max();
        yMin0 = yInit0.Min();
        zMax0 = zInit0.Max();
        zMin0 = zInit0.Min();
    }
    else cutCoordinates();
    return true;
}
//----------------------------------------------------------------
private void cutCoordinates()
// cut x and y coordinates based on existing xMin0, xMax0, yMin0, yMax0
{
    // Walks x from the end so that removals do not shift indexes still to be visited, and stops
    // once 3 or fewer x values remain, so at least 3 stay if there were 3 or more. For a removed x
    // index i, row j holds its z at j*xCount + i, and rows are removed from the last down so
    // earlier positions stay valid. Example: with 4 x and 2 y values, removing i = 3 removes z
    // index 7, then 3.
    for (int i= xInit0.Count()-1; i >= 0; i--)
    {
        if (xInit0.Count()<=3) break;
        if (xInit0[i] < xMin0 || xInit0[i] > xMax0)
        {
            for (int j= yInit0.Count()-1; j >= 0; j--) 
                zInit0.RemoveAt(j*xInit0.Count() + i); 
            xInit0.RemoveAt(i);
        }
    }// for i
    // Rows are cut the same way after the columns, using the already reduced xCount. Removing row
    // i removes the xCount values from i*xCount upward, highest first. The stop at 3 ends the
    // scan, so values outside the bounds can remain.
    for (int i= yInit0.Count()-1; i >= 0; i--)
        {
        if (yInit0.Count()<=3) break;
        if (yInit0[i] < yMin0 || yInit0[i] > yMax0)
        {
            for (int j= xInit0.Count()-1; j >= 0; j--)
                zInit0.RemoveAt(i*xInit0.Count() + j); 
            yInit0.RemoveAt(i);
        }
    }// for i
}
//----------------------------------------------------------------
private string ParseFormula(string form)
// The oformula is inserted into another method that receives x and y varibales
// to substitute x and y in formula so that they will refer to the method's arguments
// (otherwise they would refer to surface's class variables)
{
    // Example: "Sin(x)*y" becomes "z = Math.Sin(x)*y" in regular entry. Names match only with the
    // parenthesis attached, so "Sin(" does not touch "Sinh(" or "SinDeg(".
    foreach(string str in functionListMath)
        form = form.Replace(str + "(", "Math." + str + "(");
    foreach(string str in functionListMath1)
        form = form.Replace(str + "(", "Math1." + str + "(");
    // In advanced entry the text is used as statements and has to assign z itself.
    if (!advancedEntry) form = "z = " + form;
    return form;
}
//----------------------------------------------------------------
private void DrawAxonometryWithInterpolation()
{
	// Projects every grid node to a pixel in mPoint. It then draws the lines between neighbouring
	// nodes, first along x within each row and then along y to the next row.
	int xCount = xInit.Count();
	int yCount = yInit.Count();
	int j, zPix;
	int yPix0, zPix0, yStepCount;
	int tmpCenter;
	int yStart, yEnd, yLast, yDir;
	int xStart, xEnd, xLast, xDir;
	int xio, yio;
	int Dcount;
	double xCenter;

	// xCenter is the middle of the working x range. Each x position is shifted relative to it
	// according to turnSin.
	xCenter = (xMax + xMin)/2;
	Point[,] mPoint = new Point[yCount, xCount];

    // A new Approximation is built on every draw from the working lists, bounds, steps and
    // trigonometric values. RefreshAxonometry then uses this same object to set addEdges.
    app = new Approximation(xInit, yInit, zInit, xMin, yMin, zMin, xCenter, xStep, yStep, zStep,
                            yCos, ySin, turnCos, turnSin,
                            HSpace, VSpace, LeftMargin, RightMargin, TopMargin, BottMargin, gr);
    app.hideUnvisible = hideUnvisible;
    
    int yIndex = -1;
    int xIndex;
	foreach (double a in yInit)
    {
       yIndex = yIndex + 1;
       xIndex = -1;
	   Dcount = yIndex * xCount;
	   // This is the whole number of y steps from yMin. That depth moves the point yStepCount*yCos
	   // pixels horizontally and yStepCount*ySin pixels upward.
	   yStepCount = Convert.ToInt32(Math.Abs(a - yMin)/yStep + 0.5);
	   yPix0 = Convert.ToInt32(yStepCount * yCos);
	   zPix0 = Convert.ToInt32(yStepCount * ySin);
		foreach(double x in xInit)
        {
		   xIndex = xIndex + 1;
		   // The whole number of x steps from the centre, scaled by 2*turnSin*turnSin, gives a
		   // horizontal shift that is zero when turnSin is 0 and grows with distance from xCenter.
		   // Example: 10 steps from the centre with turnSin 0.5 gives 10*0.5*0.5*2 = 5 pixels.
		   j = Convert.ToInt32((xCenter - x)/xStep + 0.5);
		   tmpCenter = Convert.ToInt32( j * turnSin * turnSin * 2 );
		   
		   // j is reused here as the x pixel offset from xMin. Because the result is added
		   // directly to pixel positions, (value - min)/step gives a pixel count for both x and z.
		   j = Convert.ToInt32((x - xMin)/xStep + 0.5);
		   zPix = Convert.ToInt32((zInit[xIndex + Dcount] - zMin)/zStep + 0.5);
		   // Screen y grows downward, so the height zPix and the depth zPix0 are subtracted from
		   // TopMargin + VSpace.
		   mPoint[yIndex,xIndex].X = LeftMargin + j + yPix0 + tmpCenter;
		   mPoint[yIndex,xIndex].Y = TopMargin + VSpace - zPix - zPix0;
        }
    }
    app.InitializeEdges();

    // The y loop starts at the smallest-y end when yInit ascends and at the other end otherwise.
    // The x loop runs the opposite way, starting at the largest-x end when xInit ascends. Example:
    // yInit 0,1,2 and xInit 0,1,2 give i = 0,1,2 with yDir 1 and j = 2,1,0 with xDir -1.
    if (yInit[0] <= yInit[yCount-1])
    {
        yStart = 0;  yEnd = yCount;
        yLast = yCount-1;  yDir = 1;
    }
    else
    {
        yStart = yCount-1; yEnd = -1;
        yLast = 0;  yDir = -1;
    }
    if (xInit[0] > xInit[xCount-1])
    {
        xStart = 0; xEnd = xCount;
        xLast = xCount-1;  xDir = 1;
    }
    else
    {
        xStart = xCount-1;   xEnd = -1;
        xLast = 0;   xDir = -1;
    }
    for (int i = yStart; i != yEnd; i += yDir)
    {
		yio = Convert.ToInt32(Math.Abs(yInit[i] - yMin)/yStep + 0.5);
        // Segments along x. j stops before xLast because each segment joins j to j+xDir. The first
        // and last rows get a pen of width 2, which outlines the grid.
        for (j = xStart; j != xLast; j += xDir)
        {
            if (i == yStart || i == yEnd - yDir)
                penSurface.Width = 2;
            else
                penSurface.Width = 1;
            // With interpolation, the segment goes through app together with yio, the row's step
            // index. Without it, a direct line joins the two nodes.
            if (withInterpolation)
            {
                app.Approximate(i, j, xDir, BuildOnSurface.boXZ);
                app.CalculateInterPoints(penSurface, mPoint[i,j], mPoint[i,j+xDir], yio);
            }
            else
            {
                app.DrawLinesByPixels(penSurface, mPoint[i,j], mPoint[i,j+xDir]);
            }
        }
        // Segments along y to the next row, one for each column including the last. The last row
        // has no next row, so it is skipped. In this loop the first and last columns get the wide
        // pen.
        if (i != yLast)
		    for (j = xStart; j != xEnd; j += xDir)
            {
				xio = Convert.ToInt32((xInit[j] - xMin)/xStep + 0.5);
                if (j == xStart || j == (xEnd-xDir))
                    penSurface.Width = 2;
                else
                    penSurface.Width = 1;
                if (withInterpolation)
                {
                    app.Approximate(i, j, yDir, BuildOnSurface.boYZ);
                    app.CalculateInterPoints(penSurface, mPoint[i,j], mPoint[i+yDir,j], xio);
                }
                else
                {
                    app.DrawLinesByPixels(penSurface, mPoint[i,j], mPoint[i+yDir,j]);
                }
            }
    }
}
//----------------------------------------------------------------
public void SpinTheSurfaceWeb(string pGraphFile)
{
    resultMessage = "";
    graphFile = pGraphFile;
    // Axes stay off for the whole spin and are restored by the thread when it ends. The method
    // returns as soon as the thread starts, and frames appear as files while it runs.
    surfaceIsSpinning = true;
    savedAxisType = axisType;
    axisType = axisDrawType.adtNone;
    Thread loopThread = new Thread(spinThreadWebRun);
    loopThread.Name = "Spin Thread Web";
    loopThread.Start();
}
//----------------------------------------------------------------
public void SpinTheSurface(TextBox ptbXAxisAngle)
{
    resultMessage = "";
    surfaceIsSpinning = true;
    tbXAxisAngle = ptbXAxisAngle;
    savedAxisType = axisType;
    // Same setup as the web spin, but the thread redraws on screen through the given text box
    // instead of writing files.
    axisType = axisDrawType.adtNone;
    Thread loopThread = new Thread(spinThreadRun);
    loopThread.Name = "Spin Thread";
    loopThread.Start();
}
//----------------------------------------------------------------
public void StopTheSpin()
{
    // Only clears the flag; each spin thread notices the change after its current frame.
    surfaceIsSpinning = false;
}
//----------------------------------------------------------------
private double AngleStepAlgorithm(ref double angle)
{
    // Advances the sweep: an angle of exactly 70 jumps to 110, and the step is 0.5 strictly
    // between 25 and 155 and 1 elsewhere. Sums of 1 and 0.5 are exact in double, so the equality
    // test is hit. Traced from 0: 0 to 25 by 1, 26 to 70 by 0.5, 110.5 to 155 by 0.5, then 156 to
    // 180 by 1, which makes 230 frames.
    if (angle == 70) angle = 110;
    if (angle > 25 && angle < 155) return 0.5;
    else return 1;
}
//----------------------------------------------------------------
private void spinThreadRun()
{
    // The sweep repeats until StopTheSpin is called. Invoke runs the update on the text box's
    // thread and waits for it, so the delegate reads i before AngleStepAlgorithm changes it.
    while (surfaceIsSpinning)
    {
        double step = 1;
        for (double i = 0; i <= 180; i += step) 
        {
            // the text box and the picture are changed on the form's thread
            tbXAxisAngle.Invoke((MethodInvoker)delegate
            {
                tbXAxisAngle.Text = i.ToString();
                TurnAngle = i;
                RefreshAxonometry();
            });
            step = AngleStepAlgorithm(ref i);
            Thread.Sleep(100);
            if (!surfaceIsSpinning) break;
        }// for i
    }
    // After stopping, the saved axis style comes back and a final frame at turn 0 is drawn. That
    // happens only if the text box still has a window handle, because Invoke needs one.
    axisType = savedAxisType;
    if (tbXAxisAngle.IsHandleCreated)
        tbXAxisAngle.Invoke((MethodInvoker)delegate
        {
            TurnAngle = 0;
            tbXAxisAngle.Text = TurnAngle.ToString();
            RefreshAxonometry();
        });
}
//----------------------------------------------------------------
private void spinThreadWebRun()
{
    string frameFile = "";
    FileInfo file = new FileInfo(graphFile);
    // Frame files are named from graphFile without its extension, plus _k.jpg with k counting from
    // 0. Example: out.bmp gives out_0.jpg, out_1.jpg and so on.
    string baseName = graphFile.Substring(0, graphFile.Length - file.Extension.Length);
    
    int k = 0;
    double step = 1;
    // Runs a single sweep from 0 to 180 on this thread, not the form's thread, and ends early if
    // the flag is cleared.
    for (double i = 0; i <= 180; i += step) 
    {
        frameFile = baseName + "_" + k.ToString() + ".jpg";
        TurnAngle = i;
        RefreshAxonometry(frameFile);
        step = AngleStepAlgorithm(ref i);
        if (!surfaceIsSpinning) break;
        k++;
    }// for i
    // The web spin ends by itself after one sweep. The flag, axis style and turn angle are reset,
    // but no frame is drawn at turn 0.
    surfaceIsSpinning = false;
    axisType = savedAxisType;
    TurnAngle = 0;
}
//----------------------------------------------------------------
public void setFormula(string stringValue, bool save)
{
    if (advancedEntry)
    {
        // Advanced entry text is accepted as it is; compiling is what checks it later.
        formulaSpare = stringValue; 
        if (save) formulaNew = formulaSpare;
        resultMessage = "";
        resultStatus  = resultStatuses.rsSuccess;
    }
    else
    {
        // Regular entry is checked by removing every accepted token and seeing whether anything is
        // left. The tokens are function names with their parenthesis, then spaces, operators,
        // parentheses, x, y, digits, point and comma. Example: "Pow(x,2)+1" leaves nothing and
        // passes; "a*x" leaves "a", which is reported.
        string str = stringValue;
        str = str.Replace("\r", "");
        str = str.Replace("\n", "");
        foreach(string txt in functionListMath)
            str = str.Replace(txt + "(", "");
        foreach(string txt in functionListMath1)
            str = str.Replace(txt + "(", "");
        string[] strList = {" ","+","-","*","/","(",")","x","y","1","2","3","4","5","6","7","8","9","0",".",","};
        foreach(string txt in strList)
            str = str.Replace(txt, "");
        if (str == "")
        {// correct
            resultMessage = "";
            resultStatus  = resultStatuses.rsSuccess;
            // formulaSpare holds the checked text. With save it also becomes formulaNew, which
            // BuildFromFormula compiles.
            formulaSpare = stringValue.Replace("X","x").Replace("Y","y");
            if (save) formulaNew = formulaSpare;
        }
        else
        {// incorrect
            resultMessage = "Text \"" + str + "\" cannot be part of the formula.";
            resultStatus  = resultStatuses.rsError;
        }
    }    
}
//----------------------------------------------------------------
private double checkDoubleValue(string strValue, double prevValue)
{
    if (strValue.IndexOfAny(digi) == -1)
    {
        resultMessage = "The value " + strValue + " cannot be converted to a number.";
        resultStatus  = resultStatuses.rsError;
        return prevValue;
    }
    try
    {
        double dVal = Convert.ToDouble(strValue);
        resultMessage = "";
        resultStatus  = resultStatuses.rsSuccess;
        return dVal;
    }
    catch
    {
        resultMessage = "The value " + strValue + " cannot be converted to a number.";
        resultStatus  = resultStatuses.rsError;
        return prevValue;
    }    
}
//----------------------------------------------------------------
private bool checkMaxMin(double min, double max, string add)
{
   // Equal bounds also fail, since the minimum has to be strictly less than the maximum.
   if (min >= max)
    {
        resultMessage = add + ": Maximum value has to be greater then minimum value;";
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    return true;    
}
//----------------------------------------------------------------
public void setXMin(string value, bool save)
{
    // The new minimum is checked against the staged maximum xMax0Spare, not xMax0. With save it is
    // committed only when both checks pass.
    xMin0Spare = checkDoubleValue(value, xMin0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkMaxMin(xMin0Spare, xMax0Spare, "X") && save)
        xMin0 = xMin0Spare;
}
//----------------------------------------------------------------
public void setXMax(string value, bool save)
{
    xMax0Spare = checkDoubleValue(value, xMax0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkMaxMin(xMin0Spare, xMax0Spare, "X") && save)
        xMax0 = xMax0Spare;
}
//----------------------------------------------------------------
public void setYMin(string value, bool save)
{
    yMin0Spare = checkDoubleValue(value, yMin0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkMaxMin(yMin0Spare, yMax0Spare, "Y") && save)
        yMin0 = yMin0Spare;
}
//----------------------------------------------------------------
public void setYMax(string value, bool save)
{
    yMax0Spare = checkDoubleValue(value, yMax0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkMaxMin(yMin0Spare, yMax0Spare, "Y") && save)
        yMax0 = yMax0Spare;
}
//----------------------------------------------------------------
private int checkIntegerValue(string strValue, int prevValue)
{
    // Same scheme as checkDoubleValue, with Convert.ToInt32, so text such as "2.5" fails and the
    // previous count is kept.
    if (strValue.IndexOfAny(digi) == -1)
    {
        resultMessage = "The value " + strValue + " cannot be converted to an integer.";
        resultStatus  = resultStatuses.rsError;
        return prevValue;
    }
    try
    {
        int iVal = Convert.ToInt32(strValue);
        resultMessage = "";
        resultStatus  = resultStatuses.rsSuccess;
        return iVal;
    }
    catch
    {
        resultMessage = "The value " + strValue + " cannot be converted to an integer.";
        resultStatus  = resultStatuses.rsError;
        return prevValue;
    }    
}
//----------------------------------------------------------------
private bool checkNumLimits(int num, string add)
{
    // Counts from 2 to 120 inclusive are accepted.
    int min=2;
    int max=120;
    if (num > max || num < min)
    {
        resultMessage = add + ": The number of points has to be between " + 
                        min.ToString() + " and " + max.ToString() + ".";
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    resultMessage = "";
    resultStatus  = resultStatuses.rsSuccess;
    return true;
}
//----------------------------------------------------------------
public void setXNum(string value, bool save)
{
    xNum0Spare = checkIntegerValue(value, xNum0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkNumLimits(xNum0Spare, "X") && save)
        xNum0 = xNum0Spare;
}
//----------------------------------------------------------------
public void setYNum(string value, bool save)
{
    yNum0Spare = checkIntegerValue(value, yNum0);
    if (resultStatus == resultStatuses.rsError) return;
    if (checkNumLimits(yNum0Spare, "Y") && save)
        yNum0 = yNum0Spare;
}
//----------------------------------------------------------------
public void setXAngle(string value, bool save)
{
    // A value that fails conversion leaves TurnAngleSpare at the current TurnAngle, so saving
    // changes nothing, and the error stays in resultStatus.
    TurnAngleSpare = checkDoubleValue(value, TurnAngle);
    {   // no limitation for angle value as it is 360 degree by nature
        if (save) TurnAngle = TurnAngleSpare;
    }
}
//----------------------------------------------------------------
public void setYAngle(string value, bool save)
{
    // Accepts whole degrees from 5 to 70 inclusive.
    int min = 5;
    int max = 70;
    YAngleSpare = checkIntegerValue(value, YAngle);
    if (resultStatus!=resultStatuses.rsError)
    {
        if (YAngleSpare >= min && YAngleSpare<=max)
        {
            if (save) YAngle = YAngleSpare;
        }
        else
        {
            resultMessage = "The value of Y axis angle has to be between " + min.ToString() + " and " + 
                            max.ToString() + " degrees.";
            resultStatus  = resultStatuses.rsError;
        }
    }
}
//----------------------------------------------------------------
public bool checkAllForFormula(string Form, bool advEntry,
                               string x1, string x2, 
                               string y1, string y2, 
                               string xn, string yn, 
                               string yAngle, string xAngle)
{
    // Stages every input, collects each distinct error message, and commits the staged values only
    // if there were no errors, so a partial set of inputs is never applied. On failure
    // resultMessage is the messages joined with <br/>. advancedEntry is the exception: it is set
    // before checking and stays set when the check fails.
    resultMessage = "";
    List<string> listOfErrors = new List<string>();
    
    advancedEntry = advEntry; // has to be done before setFormula
    
    setFormula(Form, false);
    // Each setter overwrites resultMessage and resultStatus, so the result is collected right
    // after each call. IndexOf drops repeats, such as the same bound error coming from both the
    // min check and the max check.
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    
    // the new maxima first, so that the new minima are not checked against the old ones
    xMax0Spare = checkDoubleValue(x2, xMax0);
    yMax0Spare = checkDoubleValue(y2, yMax0);
    setXMin(x1, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXMax(x2, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYMin(y1, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYMax(y2, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXNum(xn, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYNum(yn, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYAngle(yAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXAngle(xAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    
    if (listOfErrors.Count()>0)
    {
        resultStatus   = resultStatuses.rsError;
        resultMessage  = string.Join("<br/>", listOfErrors.ToArray());
        return false;
    }    

    // Commit point: the staged values replace the live ones only here.
    formulaNew  = formulaSpare;
    
    xMax0       = xMax0Spare;
    xMin0       = xMin0Spare;
    yMax0       = yMax0Spare;
    yMin0       = yMin0Spare;
    xNum0       = xNum0Spare;
    yNum0       = yNum0Spare;
    YAngle      = YAngleSpare; 
    TurnAngle   = TurnAngleSpare;
    resultStatus = resultStatuses.rsSuccess;
    resultMessage = "";
    return true;
}
//----------------------------------------------------------------
public bool checkAllForCoords(string x1, string x2, string y1, string y2, 
                              string yAngle, string xAngle)
{
    // Same staging and commit as checkAllForFormula, for bounds and angles only; counts and
    // formula are left unchanged.
    resultMessage = "";
    List<string> listOfErrors = new List<string>();
    
    // the new maxima first, so that the new minima are not checked against the old ones
    xMax0Spare = checkDoubleValue(x2, xMax0);
    yMax0Spare = checkDoubleValue(y2, yMax0);
    setXMin(x1, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXMax(x2, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYMin(y1, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYMax(y2, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setYAngle(yAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXAngle(xAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    
    if (listOfErrors.Count()>0)
    {
        resultStatus   = resultStatuses.rsError;
        resultMessage  = string.Join("<br/>", listOfErrors.ToArray());
        return false;
    }    

    xMax0       = xMax0Spare;
    xMin0       = xMin0Spare;
    yMax0       = yMax0Spare;
    yMin0       = yMin0Spare;
    YAngle      = YAngleSpare; 
    TurnAngle   = TurnAngleSpare;
    resultStatus   = resultStatuses.rsSuccess;
    resultMessage = "";
    return true;
}
//----------------------------------------------------------------
public bool checkAngles(string yAngle, string xAngle)
{
    // Stages and commits only the two angles.
    resultMessage = "";
    List<string> listOfErrors = new List<string>();
      
    setYAngle(yAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    setXAngle(xAngle, false);
    if (resultStatus != resultStatuses.rsSuccess && listOfErrors.IndexOf(resultMessage) == -1)
        listOfErrors.Add(resultMessage);
    
    if (listOfErrors.Count()>0)
    {
        resultStatus   = resultStatuses.rsError;
        resultMessage  = string.Join("<br/>", listOfErrors.ToArray());
        return false;
    }    

    YAngle      = YAngleSpare;
    TurnAngle   = TurnAngleSpare;

    resultStatus = resultStatuses.rsSuccess;
    resultMessage = "";
    return true;
}
//----------------------------------------------------------------
public bool isAllowedToNavigate()
{
    // Reads pb.Image, so pb has to be set whenever this or isAllowedToBuild is called.
    return !surfaceIsSpinning && resultStatus != resultStatuses.rsError && pb.Image != null;
}     
//----------------------------------------------------------------
public bool isAllowedToBuild()
{
    return resultStatus != resultStatuses.rsError && pb.Image != null;
}     
//----------------------------------------------------------------
public bool CompileFormula()
{
    // Wraps formula in the body of a static Formula(double x, double y) method that starts with z
    // = 0 and returns z, compiles it with OnFlyCompiler, and keeps the method for
    // CalculateFormula. Example: regular entry "Sin(x)*y" becomes "double z = 0;z =
    // Math.Sin(x)*y;return z;" inside the method.
    string[] referenceAssemblies = { "System.dll", "System.Windows.Forms.dll", "GraphMath.dll"};
    // For the web, GraphMath.dll is referenced by its path under folderPath instead of by file
    // name.
    if (calledFrom == CalledFrom.cfWeb) 
        referenceAssemblies[2] = folderPath + "\\bin\\GraphMath.dll";

    // Any exception thrown while the formula runs is caught inside the generated method, which
    // then returns 0 for that point.
    string codeString = @"  using System;
                using System.Windows.Forms;
                using GraphMath;
                namespace FormulaProcessor
                {
                    public class Program
                    {
                        static public void Main()
                        {
                        }
                        static public double Formula(double x, double y)
                        {
                            //MessageBox.Show(""Just a test"");
                            //MessageBox.Show(""x=""+x.ToString()+"", y=""+y.ToString());
                            try
                            {
                ";
          codeString += "double z = 0;";
          codeString += formula + ";";
          codeString += @"return z;";
        
          codeString += @"          }
                            catch (Exception e)
                            {
                                //MessageBox.Show(""Error in formula. \n""+
                                //                ""x=""+x.ToString()+"", y=""+y.ToString()+""\n""+
                                //                e.Message);
                                return 0;
                            }
                        }
                    }    
                }
            ";

    try 
    {
        // Compile errors reach the catch below, which puts the message in resultMessage.
        formulaAssembly = OnFlyCompiler.CompileAssembly(codeString, referenceAssemblies);
        formulaMethod = OnFlyCompiler.ExtractMethod(formulaAssembly, "FormulaProcessor", 
                                "Program", "Formula");               
        return true;
    }
    catch (Exception e)
    {
        resultMessage = "Could not compile formula: \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
}
//----------------------------------------------------------------
// determines Z values in array zInit0 based on X values in array xInit0
// and Y values in array yInit0
public bool CalculateFormula()
{
    object[] arguments = new object[2];
    double x, y, res;
    bool nanInfinity = false;
    try
    {
        // xNum0 and yNum0 count intervals, so the grid has xNum0+1 by yNum0+1 points including
        // both ends. Example: x from 0 to 100 with xNum0 20 gives a step of 5 and the x values 0,
        // 5, ..., 100, 21 in all.
        double xStep0 = (xMax0 - xMin0)/xNum0;
        double yStep0 = (yMax0 - yMin0)/yNum0;
        xInit0.Clear();
        yInit0.Clear();
        zInit0.Clear();
        // z is filled row by row, one row per y, matching the zInit0[j*xCount + i] layout. xInit0
        // is filled on the first row only.
        for (int j = 0; j <= yNum0; j++)
        {
            y = yMin0 + j * yStep0;
            yInit0.Add(y);
            for (int i = 0; i <= xNum0; i++)
            {
                x = xMin0 + i * xStep0;
                if (j == 0) xInit0.Add(x);
                arguments[0] = x;
                arguments[1] = y;
                // The generated method is static, so it is invoked with a null target and boxed x,
                // y arguments.
                res = Convert.ToDouble(formulaMethod.Invoke(null, arguments));
                if (!nanInfinity) 
                    if (Double.IsNaN(res) || Double.IsInfinity(res))  // if at least one is incorrect
                        nanInfinity = true;
                zInit0.Add(res);
            }
        }
        // If any result is NaN or infinite, Math1.noNanMinMax is given zInit0 and the z bounds;
        // otherwise plain Min and Max set them.
        if (nanInfinity) Math1.noNanMinMax(ref zInit0, ref zMin0, ref zMax0);
        else
        {
            zMin0 = zInit0.Min(); 
            zMax0 = zInit0.Max();
        }
        return true;
    }
    catch (Exception e)
    {
        resultMessage = "Could not calculate formula: \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
}
//----------------------------------------------------------------
private void setDefaults()
{
   // These two settings are reset before every load, so a file without those keys reads as the
   // front view with regular entry.
   viewPosition = ViewPosition.vpFront;
   advancedEntry = false;
}
//----------------------------------------------------------------
public bool LoadFromFile()
{
    // Returns false with no message when fileName is empty or the file does not exist.
    if (fileName == "") return false;
    FileInfo file = new FileInfo (fileName);
    if (!file.Exists) return false;
    StreamReader sr = new StreamReader(fileName);
    if (sr ==null)
    {
        resultMessage = "Could not open file " + fileName + ".";
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    string str = "";
    string[] line;
    bool xRead = false;
    bool yRead = false;
    // The source lists and formulaNew are cleared before reading. Settings missing from the file
    // keep their current values, except those reset by setDefaults.
    xInit0.Clear();
    yInit0.Clear();
    zInit0.Clear();
    formulaNew = "";
    setDefaults();
    try
    {
        while (!sr.EndOfStream)
        {
            // The bare lines X, Y and Z start data blocks; every other line is read as key=value.
            str = sr.ReadLine().Trim();
            if (str == "X")
            {
                str = sr.ReadLine().Trim();
                str = str.Replace("  "," ").Replace("  "," ").Replace("  "," ");
                line = str.Split(' ');
                foreach (string strTmp in line)
                    xInit0.Add(Convert.ToDouble(strTmp));
                // Here xNum0 becomes the number of x points read, not a number of intervals as in
                // CalculateFormula.
                xNum0 = xInit0.Count();
            }
            else if (str == "Y")
            {
                str = sr.ReadLine().Trim();
                str = str.Replace("  "," ").Replace("  "," ").Replace("  "," ");
                line = str.Split(' ');
                foreach (string strTmp in line)
                    yInit0.Add(Convert.ToDouble(strTmp));
                yNum0 = yInit0.Count();
            }
            else if (str == "Z")
            {
                // The Z block has one line for each y value read so far, so Y must come before Z
                // in the file. Z lines skip empty pieces.
                for (int i=0; i<yInit0.Count(); i++)
                {
                    str = sr.ReadLine().Trim();
                    str = str.Replace("  "," ").Replace("  "," ").Replace("  "," ");
                    line = str.Split(' ');
                    foreach (string strTmp in line)
                        if (strTmp != "")
                            zInit0.Add(Convert.ToDouble(strTmp));
                }// for
                zMax0 = zInit0.Max(); 
                zMin0 = zInit0.Min();
                // A count mismatch returns false from inside try, and the finally block still
                // closes the reader.
                if (zInit0.Count() != xInit0.Count()*yInit0.Count())
                {
                    resultMessage = "Number of Z values supplied in file " + fileName +
                                 " doesn't equal to product of numbers of X and Y arguments.";
                    resultStatus  = resultStatuses.rsError;
                    return false;
                }
            }
            else
            {
                // Only the text before the first = is the key, and it is compared exactly with
                // keysFormula and keysGeneral. Lines with unknown keys are skipped.
                line = str.Split('=');
                if (line[0] == keysFormula[0])
                {
                    // A formula runs from Formula= to a line reading endFormula, with its lines
                    // joined by CR LF. This matches how SaveFormulaSettings writes a multi-line
                    // formulaNew.
                    formulaNew = str.Replace(keysFormula[0]+"=", "");
                    str = sr.ReadLine().Trim();
                    while (str != keysFormula[7]) 
                    {
                        formulaNew = formulaNew + "\r\n" +str;
                        str = sr.ReadLine().Trim();
                    }
                }
                else if (line[0] == keysFormula[1]) 
                {
                    xMin0 = Convert.ToDouble(line[1]);
                    // xRead and yRead record that the file set bounds, so the data's own bounds do
                    // not replace them below.
                    xRead = true;
                }
                else if (line[0] == keysFormula[2]) 
                {
                    xMax0 = Convert.ToDouble(line[1]); 
                    xRead = true;
                }
                else if (line[0] == keysFormula[3]) xNum0 = Convert.ToInt32 (line[1]);
                else if (line[0] == keysFormula[4]) 
                {
                    yMin0 = Convert.ToDouble(line[1]); 
                    yRead = true;
                }
                else if (line[0] == keysFormula[5]) 
                {
                    yMax0 = Convert.ToDouble(line[1]); 
                    yRead = true;
                }
                else if (line[0] == keysFormula[6]) yNum0 = Convert.ToInt32 (line[1]);
                // general settings
                else if (line[0] == keysGeneral[0]) hideUnvisible   = Convert.ToBoolean(line[1]);
                else if (line[0] == keysGeneral[1]) YAngle        = Convert.ToInt32 (line[1]);
                else if (line[0] == keysGeneral[2]) withInterpolation = Convert.ToBoolean(line[1]);
                else if (line[0] == keysGeneral[3]) axisType          = (axisDrawType) Enum.Parse(typeof(axisDrawType), line[1], true);
                else if (line[0] == keysGeneral[4]) behindSurface  = Convert.ToBoolean(line[1]);
                else if (line[0] == keysGeneral[5]) penSurface.Color = Color.FromArgb(Convert.ToInt32(line[1]));
                else if (line[0] == keysGeneral[6]) 
                { 
                    // The axis colour also sets textBrush, so text drawn with that brush matches
                    // the axes.
                    penAxis.Color = Color.FromArgb(Convert.ToInt32(line[1])); 
                    textBrush.Color = penAxis.Color;
                }
                else if (line[0] == keysGeneral[7]) width          = Convert.ToInt32 (line[1]);
                else if (line[0] == keysGeneral[8]) height         = Convert.ToInt32 (line[1]);
                else if (line[0] == keysGeneral[9]) viewPosition   = (ViewPosition) Enum.Parse(typeof(ViewPosition), line[1], true);
                else if (line[0] == keysGeneral[10]) advancedEntry = Convert.ToBoolean(line[1]);
           }// else
        }// end while
        
        // While a spin is running, axes stay off even if the file sets Axis Lines.
        if (surfaceIsSpinning) axisType = axisDrawType.adtNone;

        if (xInit0.Count()>0 && !xRead) 
        {
            xMax0 = xInit0.Max();
            xMin0 = xInit0.Min();
        }
        if (yInit0.Count()>0 && !yRead) 
        {
            yMax0 = yInit0.Max();
            yMin0 = yInit0.Min();
        }
    }
    catch (Exception e)
    {
        resultMessage = "Could not load data from file " + fileName + ": \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    finally
    {
        sr.Close();
    }
    return true;
}
//----------------------------------------------------------------
private void SaveGeneralSettings(StreamWriter file)
{
    // Colours are written as ARGB integers and enums by name, which LoadFromFile reads back with
    // Color.FromArgb and a case-insensitive Enum.Parse.
    file.WriteLine(keysGeneral[0] + "=" + hideUnvisible.ToString());
    file.WriteLine(keysGeneral[1] + "=" + YAngle.ToString());
    file.WriteLine(keysGeneral[2] + "=" + withInterpolation.ToString());
    file.WriteLine(keysGeneral[3] + "=" + axisType.ToString());
    file.WriteLine(keysGeneral[4] + "=" + behindSurface.ToString());
    file.WriteLine(keysGeneral[5] + "=" + penSurface.Color.ToArgb().ToString());
    file.WriteLine(keysGeneral[6] + "=" + penAxis.Color.ToArgb().ToString());
    file.WriteLine(keysGeneral[7] + "=" + width.ToString());
    file.WriteLine(keysGeneral[8] + "=" + height.ToString());
    file.WriteLine(keysGeneral[9] + "=" + viewPosition.ToString());
    file.WriteLine(keysGeneral[10] + "=" + advancedEntry.ToString());
}
//----------------------------------------------------------------
public bool SaveFormulaSettings(string fileName, string[] addedList)
{
    resultMessage = "";
    // write current inititial data
    if (fileName == "") return false;
    StreamWriter sw = new StreamWriter(fileName);
    if (sw == null) return false;
    try
    {
        // Formula= is followed by endFormula on the next line. A multi-line formulaNew carries its
        // own CR LF, so its later lines fall between the two, as LoadFromFile expects. Bounds go
        // through Convert.ToSingle, so they are written with float precision.
        sw.WriteLine(keysFormula[0] + "=" + formulaNew);
        sw.WriteLine(keysFormula[7]);
        sw.WriteLine(keysFormula[1] + "=" + Convert.ToSingle(xMin0).ToString());
        sw.WriteLine(keysFormula[2] + "=" + Convert.ToSingle(xMax0).ToString());
        sw.WriteLine(keysFormula[3] + "=" + xNum0.ToString());
        sw.WriteLine(keysFormula[4] + "=" + Convert.ToSingle(yMin0).ToString());
        sw.WriteLine(keysFormula[5] + "=" + Convert.ToSingle(yMax0).ToString());
        sw.WriteLine(keysFormula[6] + "=" + yNum0.ToString());
        SaveGeneralSettings(sw);
        // addedList lines are appended after the settings, exactly as given.
        if (addedList != null)
        {
            foreach (string str in addedList) sw.WriteLine(str);                
        }
        resultMessage = "Graph formula was saved successfully";
        resultStatus  = resultStatuses.rsSuccess;
        return true;
    }
    catch (Exception e)
    {
        resultMessage = "Could not save graph formula to file: \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    finally
    {
        sw.Close();
    }
}
//----------------------------------------------------------------
public List <string> CopyCoordinatesToStrings()
{
    // Builds the text layout that CopyCoordinatesFromList and LoadFromFile read. Example: x values
    // 1, 2 and y value 5 give "X", " 1.000000e+00   2.000000e+00  ", "Y", " 5.000000e+00  ", "Z"
    // and one z row.
    List <string> strList = new List <string>();
    string str = "";
    strList.Add("X");
    int k;
    foreach (double a in xInit0) str += printNumber(a);
    strList.Add(str);
    strList.Add("Y");
    str = "";
    foreach (double a in yInit0) str += printNumber(a);
    strList.Add(str);
    strList.Add("Z");
    int xnum = xInit0.Count();
    int ynum = yInit0.Count();
    for (int j = 0; j < ynum; j++)
    {
        str = "";
        for(int i = 0; i < xnum; i++)
        {
            k = xnum*j + i;
            // If zInit0 is shorter than the grid, the list is returned at the first missing value,
            // without the unfinished row.
            if(k < zInit0.Count())
                str += printNumber(zInit0[k]);
            else return strList; 
        }
        strList.Add(str);
    }
    return strList;
}
//----------------------------------------------------------------
private string printNumber(double num)
{
    // Non-negative numbers get a leading space where a minus sign would go, so columns line up,
    // and every number is followed by two spaces. Example: 12.5 gives " 1.250000e+01  " and -3
    // gives "-3.000000e+00  ".
    string spac = "  ";
    string z1 = " 0.000000e+00";
    string z2 = "0.000000e+00";
    if (num >= 0) return num.ToString(z1) + spac;
    else return num.ToString(z2) + spac;
}
//----------------------------------------------------------------
public bool SaveCoordinates(string fileName, List <string> strList, string[] addedList)
// save graph coordinates and borders into file
{
    resultMessage = "";
    if (fileName == "") return false;
    StreamWriter sw = new StreamWriter(fileName);
    if (sw == null) return false;
    try
    {
        // strList is written first, then the four bounds and the general settings, so LoadFromFile
        // finds the data and keeps these bounds instead of the data's own. Counts are not written;
        // LoadFromFile takes them from the data.
        foreach (string str in strList) sw.WriteLine(str);
        sw.WriteLine(keysFormula[1] + "=" + Convert.ToSingle(xMin0).ToString());
        sw.WriteLine(keysFormula[2] + "=" + Convert.ToSingle(xMax0).ToString());
        sw.WriteLine(keysFormula[4] + "=" + Convert.ToSingle(yMin0).ToString());
        sw.WriteLine(keysFormula[5] + "=" + Convert.ToSingle(yMax0).ToString());
        
        SaveGeneralSettings(sw);
        if (addedList != null)
        {
            foreach (string str in addedList) sw.WriteLine(str);
        }
        resultMessage = "Graph Coordinates were saved successfully";
        resultStatus  = resultStatuses.rsSuccess;
        return true;

    }
    catch (Exception e)
    {
        resultMessage = "Could no save graph coordinates to file: \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
    finally
    {
        sw.Close();
    }
}   
//----------------------------------------------------------------
public bool SaveGraphImage(string fileName)
{
    return SaveGraphImage(fileName, false);    
}
public bool SaveGraphImage(string fileName, bool succesMessage)
{
    // The success text is optional, so web callers that chain a build and a save get an empty
    // message on success.
    resultMessage = "";
    try
    {
        bmp.Save(fileName);
        if (succesMessage) resultMessage = "Graph image was saved successfully";
        else resultMessage = "";
        resultStatus  = resultStatuses.rsSuccess;
        return true;
    }
    catch (Exception e)
    {
        resultMessage = "Could not save graph image: \n" + e.Message;
        resultStatus  = resultStatuses.rsError;
        return false;
    }
}
//----------------------------------------------------------------
public bool Save(string[] addedList)
{
    // The last build decides what is written to fileName: formula settings, or coordList with
    // bounds.
    if (buildByFormula) return SaveFormulaSettings(fileName, addedList);
    else                return SaveCoordinates(fileName, coordList, addedList);
}

}// class
}// namespace
