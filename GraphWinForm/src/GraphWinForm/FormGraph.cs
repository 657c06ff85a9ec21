/*
 * Connects the window's controls to a GraphMath Surface, which builds and draws a 3D surface into
 * pbGraph. Text boxes push each edit into the surface through its setters, the draw buttons pass
 * the raw text to the build methods, and most display settings redraw through btnRefresh_Click
 * using the current angle boxes. Each surface call leaves resultStatus and resultMessage, and
 * showMessage turns them into the coloured banner above the graph. Saved graph files are listed
 * from a folder next to the executable by setupFileCombobox, and the skipBuilding flag stops that
 * list from loading files while it is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using GraphMath;


namespace GraphWinForm
{
  public partial class FormGraph : Form
  {
   // all needed  initializations
    private OpenFileDialog openFileDialog1;
    private SaveFileDialog saveFileDialog1;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripMenuItem openToolStripMenuItem;
    private ToolStripMenuItem saveToolStripMenuItem;
    private ToolStripMenuItem saveFormulaAsToolStripMenuItem;
    private ToolStripMenuItem saveCoordinatesAsToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private ToolStripMenuItem saveImageAsToolStripMenuItem;
    private ColorDialog colorDialog1;
    private SplitContainer splitContainer1;
    private TabControl tabControl1;
    private TabPage tbFiles;
    private Button btnSaveGraphImage;
    private Button btnDeleteGraph;
    private Button btnSaveCoordAs;
    private Button btnSaveFormulaAs;
    private Button btnSaveGraph;
    private Button btnBuildGraph;
    private Label label11;
    private ComboBox cbSelectedGraphs;
    private TabPage tbFromFormula;
    private LinkLabel helpAdvancedEntry;
    private Label lblFormulaEnd;
    private CheckBox cbAdvancedEntry;
    private GroupBox gbY;
    private TextBox tbYNum;
    private Label label9;
    private TextBox tbYEnd;
    private Label label6;
    private TextBox tbYStart;
    private Label label7;
    private GroupBox gbX;
    private TextBox tbXNum;
    private Label label8;
    private TextBox tbXEnd;
    private Label label5;
    private TextBox tbXStart;
    private Label label4;
    private Label lblFormulaStart;
    private Button btnDrawFromFormula;
    private ComboBox cbFunction;
    private Label label2;
    private RichTextBox rtbFormula;
    private TabPage tbSettings;
    private Panel panel2;
    private LinkLabel llblShowMore;
    private Button btnRightView;
    private Button btnLeftView;
    private Button btnSpin;
    private Label label10;
    private TextBox tbXAxisAngle;
    private GroupBox gbColors;
    private Label lblColorAxis;
    private Label lblColorSurface;
    private Button btnColorAxis;
    private Button btnColorSurface;
    private Label label1;
    private TextBox tbYAxisAngle;
    private GroupBox gbAxisLines;
    private ComboBox cbAxisLines;
    private CheckBox cbBehindSurface;
    private GroupBox gbSurfaceLines;
    private CheckBox cbHideInvisible;
    private RadioButton rbLines;
    private RadioButton rbInterpolation;
    private Button btnRefreshSettings;
    private TabPage tbFromCoord;
    private Button btnDrawFromCoords;
    private RichTextBox rtbCoordinates;
    private Panel pnlMessage;
    private Label lblMessage;
    private PictureBox pbGraph;
    private GraphMath.Surface surface = null;
    /// <summary>
    /// Starts as a bare suffix; the constructor prefixes the executable's directory, and paths are
    /// joined with backslashes.
    /// </summary>
    private string graphLocation = "\\savedGraphs";
    private string imageLocation = "\\savedImages";
    private string currentFile = "";
    /// <summary>
    /// True until setupFileCombobox has finished binding, so selection events raised during
    /// construction or rebinding do not load a file.
    /// </summary>
    private bool skipBuilding = true;
    /// <summary>
    /// Created last in the constructor; only the picture box hover and leave handlers use it.
    /// </summary>
    private NavigationSystem nav = null;
       /// <summary>
    /// Initiates the form, surface and the navigation system
    /// </summary>
    public FormGraph()
    {
      InitializeComponent();

      this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      // Must follow InitializeComponent because the surface is handed pbGraph, which only exists
      // after the designer code runs.
      surface = new Surface(CalledFrom.cfWin7, pbGraph);

      FileInfo fi = new FileInfo(Application.ExecutablePath);
      // For example, an executable in C:\App gives C:\App\savedGraphs and C:\App\savedImages.
      graphLocation = fi.DirectoryName + graphLocation;
      imageLocation = fi.DirectoryName + imageLocation;

      // Needs the absolute graphLocation set just above, which is why it comes after the two path
      // assignments.
      setupFileCombobox();
      // Assigning the text boxes here fires their TextChanged handlers, which feed the same values
      // back into the surface setters.
      SetupFormulaControls();
      SetupGeneralControls();

      // The navigation system receives the four range boxes as well as the surface.
      nav = new NavigationSystem(surface,tbXStart, tbXEnd, tbYStart, tbYEnd);
    }

    /// <summary>
    /// Method for additional setup and initialization
    /// </summary>
    private void SetupCoordControls()
    {
      rtbCoordinates.Text = "";
      // Replaces the editor contents with one line per entry of surface.coordList.
      rtbCoordinates.Lines = surface.coordList.ToArray();
    }

    /// <summary>
    /// Method for additional setup and initialization
    /// </summary>
    private void SetupFormulaControls()
    {
      rtbFormula.Text = surface.formulaNew;
      tbXStart.Text = surface.xMin0.ToString();
      tbXEnd.Text = surface.xMax0.ToString();
      tbXNum.Text = surface.xNum0.ToString();
      tbYStart.Text = surface.yMin0.ToString();
      tbYEnd.Text = surface.yMax0.ToString();
      tbYNum.Text = surface.yNum0.ToString();

      // Cleared first because this runs again after every file load; it replaces the designer's
      // item list with surface.functionListShow.
      cbFunction.Items.Clear();
      foreach (string s in surface.functionListShow)
        cbFunction.Items.Add(s);
    }

    /// <summary>
    /// Method for additional setup and initialization
    /// </summary>
    private void SetupGeneralControls()
    {
      // The angle boxes come first: the other controls' change handlers redraw through
      // btnRefresh_Click, which reads both angles from these boxes.
      tbYAxisAngle.Text = surface.YAngle.ToString();
      tbXAxisAngle.Text = surface.TurnAngle.ToString();
      cbHideInvisible.Checked = surface.hideUnvisible;
      rbInterpolation.Checked = surface.withInterpolation;
      rbLines.Checked = !surface.withInterpolation;
      // The enum value is used as the item index, and cbAxisLines_SelectedIndexChanged maps the
      // index back by enum declaration order, so item order and enum order have to match.
      cbAxisLines.SelectedIndex = (int)surface.axisType;
      cbBehindSurface.Checked = surface.behindSurface;
      lblColorSurface.BackColor = surface.penSurface.Color;
      lblColorAxis.BackColor = surface.penAxis.Color;
      cbAdvancedEntry.Checked = surface.advancedEntry;
    }

    /// <summary>
    ///  Method for enabling or disabling buttons
    /// </summary>
    private void EnableButtons(int visible)
    {
      // Levels: 0 disables all five buttons, 1 enables all but formula saving, and 2 enables all.
      // While the surface spins, only disabling gets through, so a spin cannot be interrupted by a
      // save.
      if (surface.surfaceIsSpinning && visible > 0) 
        return;
      btnSaveGraph.Enabled = visible > 0;
      btnSaveFormulaAs.Enabled = visible > 1;
      btnSaveCoordAs.Enabled = visible > 0;
      btnSaveGraphImage.Enabled = visible > 0;
      btnDeleteGraph.Enabled = visible > 0;
    }

    /// <summary>
    /// Build graph from coordinates
    /// </summary>
    private void btnDrawFromCoords_Click(object sender, EventArgs e)
    {
      // Only raw text is passed; parsing and range checks happen inside the surface, which reports
      // through resultStatus.
      surface.BuildFromCoordinates(rtbCoordinates.Lines.ToList<string>(),
                                    tbXStart.Text, tbXEnd.Text, 
                                    tbYStart.Text, tbYEnd.Text,
                                    tbYAxisAngle.Text, tbXAxisAngle.Text);
      // Level 1 is used because a graph built from coordinates has no formula to save.
      if (surface.resultStatus != resultStatuses.rsError)
        EnableButtons(1);
      showMessage("");
    }


    /// <summary>
    /// Build graph from file
    /// </summary>
    private void btnLoadFromFile_Click(object sender, EventArgs e)
    {
      // currentFile stays empty until the saved-graph list has at least one entry.
      if (currentFile == "")
        return;
      surface.BuildFromFile(currentFile);
      showMessage("");
      // Refilling the boxes fires their change handlers, which can call EnableButtons(2). The
      // EnableButtons call at the end of this method therefore decides the final button state.
      SetupFormulaControls();
      SetupGeneralControls();
      SetupCoordControls();
      if (surface.buildByFormula)
        EnableButtons(2);
      else
        EnableButtons(1);
    }

    /// <summary>
    /// Build graph from formula
    /// </summary>
    private void btnDrawFromFormula_Click(object sender, EventArgs e)
    {
      // The coordinates tab is refreshed only when the build reports success, so a failed formula
      // leaves the previous coordinate text in place.
      if (surface.BuildFromFormula(rtbFormula.Text, cbAdvancedEntry.Checked,
                                   tbXStart.Text, tbXEnd.Text, 
                                   tbYStart.Text, tbYEnd.Text,
                                   tbXNum.Text, tbYNum.Text,
                                   tbYAxisAngle.Text, tbXAxisAngle.Text))
        SetupCoordControls();
      showMessage("");
    }

    /// <summary>
    /// Shared redraw used by most settings handlers, the splitter and the form's SizeChanged event.
    /// It recomputes the projection from the two angle boxes only when the surface allows
    /// navigation.
    /// </summary>
    private void btnRefresh_Click(object sender, EventArgs e)
    {
      if (surface != null && surface.isAllowedToNavigate())
      {
        surface.RefreshAxonometry(tbYAxisAngle.Text, tbXAxisAngle.Text);
        showMessage("");
      }
    }

    private void rbInterpolation_CheckedChanged(object sender, EventArgs e)
    {
      // Switching between the two radio buttons raises CheckedChanged on both, so this handler and
      // rbLines_CheckedChanged each run. Both set the same value and redraw.
      surface.withInterpolation = rbInterpolation.Checked;
      btnRefresh_Click(sender, e);
    }

    private void rbLines_CheckedChanged(object sender, EventArgs e)
    {
      surface.withInterpolation = !rbLines.Checked;
      btnRefresh_Click(sender, e);
    }

    private void cbHideInvisible_CheckedChanged(object sender, EventArgs e)
    {
      surface.hideUnvisible = cbHideInvisible.Checked;
      btnRefresh_Click(sender, e);
    }

    private void cbAxisLines_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cbAxisLines.SelectedIndex > -1)
      {
        // Maps the index through the enum's declared values, so item 2 selects the third declared
        // axisDrawType.
        surface.axisType = (axisDrawType)(Enum.GetValues(typeof(axisDrawType)).GetValue(cbAxisLines.SelectedIndex));
        btnRefresh_Click(sender, e);
      }
    }

    private void tbYAxisAngle_TextChanged(object sender, EventArgs e)
    {
      surface.setYAngle(tbYAxisAngle.Text, true);
      showMessage("");
      btnRefresh_Click(sender, e);
    }

    private void tbXAxisAngle_TextChanged(object sender, EventArgs e)
    {
      // The angle box is handed to SpinTheSurface below. While spinning, its text changes are not
      // written back through setXAngle here.
      if (!surface.surfaceIsSpinning)
      {
        surface.setXAngle(tbXAxisAngle.Text, true);
        showMessage("");
        btnRefresh_Click(sender, e);
      }
    }

    private void btnSpin_Click(object sender, EventArgs e)
    {
      // One button toggles spinning, and its caption shows the current state. If a spin cannot
      // start because building is not allowed, the else branch runs and calls StopTheSpin anyway.
      if (!surface.surfaceIsSpinning && surface.isAllowedToBuild())
      {
        this.btnSpin.Text = "Stop spin";
        EnableButtons(0);
        surface.SpinTheSurface(tbXAxisAngle);
      }
      else
      {
        // Stopping comes before re-enabling, because EnableButtons ignores enable requests while
        // surfaceIsSpinning is still true.
        surface.StopTheSpin();
        btnSpin.Text = "Spin";
        if (surface.buildByFormula)
          EnableButtons(2);
        else
          EnableButtons(1);
      }
    }

    private void cbBehindSurface_CheckedChanged(object sender, EventArgs e)
    {
      surface.behindSurface = cbBehindSurface.Checked;
      btnRefresh_Click(sender, e);
    }

    private void cbFunction_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Keeps the item text up to and including its first parenthesis, so "Sin(x)" appends "Sin(".
      // An item without "(" gives IndexOf −1, then Remove(0), which appends an empty string.
      string str = cbFunction.SelectedItem.ToString();
      str = str.Remove(str.IndexOf("(") + 1);
      rtbFormula.AppendText(str);
      rtbFormula.Focus();
    }


    /// <summary>
    /// Accepts digits, symbols such as '+', punctuation such as '-', '.' and ',', and control
    /// characters such as backspace. Letters and spaces are rejected.
    /// </summary>
    private bool IsNumber(char ch)
    {
      if (char.IsNumber(ch) || char.IsSymbol(ch) || char.IsPunctuation(ch) || char.IsControl(ch))
        return true;
      else
        return false;
    }

    private void rtbFormula_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void tbXStart_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Setting Handled suppresses the keystroke. This handler is shared by the six range boxes
      // and both angle boxes.
      e.Handled = !IsNumber(e.KeyChar);
    }

    private void btnSaveImage_Click(object sender, EventArgs e)
    {
      // No image means nothing has been drawn yet, so there is nothing to save.
      if (pbGraph.Image == null)
        return;

      saveFileDialog1.Filter = "Jpeg files (*.jpg)|*.jpg|All files (*.*)|*.*";
      saveFileDialog1.InitialDirectory = imageLocation;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        surface.SaveGraphImage(saveFileDialog1.FileName, true);
        showMessage("");
      }
    }

    /// <summary>
    /// Produces three "name=value" lines that the save methods receive with the graph. The URL
    /// entry is left with an empty value.
    /// </summary>
    private string[] getAddedList()
    {
      string[] addedValues = new string[3];
      addedValues[0] = "Saved On=" + DateTime.Now.ToString();
      addedValues[1] = "Saved By URL=";
      addedValues[2] = "Saved By Agent=" + Application.ProductName;
      return addedValues;
    }

    private void btnSaveCoords_Click(object sender, EventArgs e)
    {
      // An empty zInit means no surface has been built, so no coordinates exist to save.
      if (surface.zInit.Count() == 0) return;

      saveFileDialog1.Filter = "Graph Setup files (*.grs)|*.grs|All files (*.*)|*.*";
      saveFileDialog1.InitialDirectory = graphLocation;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // The result message is read before the file list is rebuilt and is passed to showMessage
        // explicitly, so the save outcome is what the banner shows.
        surface.SaveCoordinates(saveFileDialog1.FileName, surface.coordList, getAddedList());
        string resultMessage = surface.resultMessage;
        setupFileCombobox();
        showMessage(resultMessage);
      }
    }


    private void btnSaveFormula_Click(object sender, EventArgs e)
    {
      // Checks all formula inputs before any dialog opens. On failure the message's "<br/>"
      // markers become newlines so the label can show them.
      if (!surface.checkAllForFormula(rtbFormula.Text, cbAdvancedEntry.Checked,
                                      tbXStart.Text, tbXEnd.Text,
                                      tbYStart.Text, tbYEnd.Text,
                                      tbXNum.Text, tbYNum.Text,
                                      tbYAxisAngle.Text, tbXAxisAngle.Text))
      {
        surface.resultMessage = surface.resultMessage.Replace("<br/>", "\n");
        showMessage("");
        return;
      }

      saveFileDialog1.Filter = "Graph Setup files (*.grs)|*.grs|All files (*.*)|*.*";
      saveFileDialog1.InitialDirectory = graphLocation;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        surface.SaveFormulaSettings(saveFileDialog1.FileName, getAddedList());
        string resultMessage = surface.resultMessage;
        setupFileCombobox();
        showMessage(resultMessage);
      }      
    }

    private void tsmiSave_Click(object sender, EventArgs e)
    {
      // With no file name yet, this acts as "save as", choosing formula or coordinates by how the
      // graph was built. Otherwise it validates the formula inputs and saves in place.
      if (surface.fileName == "")
      {
        if (surface.buildByFormula)
          btnSaveFormula_Click(sender, e);
        else
          btnSaveCoords_Click(sender, e);
        showMessage("");
        return;
      }

      if (!surface.checkAllForFormula(rtbFormula.Text, cbAdvancedEntry.Checked,
                                      tbXStart.Text, tbXEnd.Text,
                                      tbYStart.Text, tbYEnd.Text,
                                      tbXNum.Text, tbYNum.Text,
                                      tbYAxisAngle.Text, tbXAxisAngle.Text))
      {
        surface.resultMessage = surface.resultMessage.Replace("<br/>", "\n");
        showMessage("");
        return;
      }

      surface.Save(getAddedList());
      showMessage("");
    }

    private void showMessage(string messageLocal)
    {
      showMessage(messageLocal, surface.resultStatus);
    }
    private void showMessage(string messageLocal, resultStatuses status)
    {
      // The text shown is the explicit argument if there is one, else surface.resultMessage, else
      // nothing, in which case the banner is hidden. The colour follows the status, for example
      // red for rsError.
      if (messageLocal != "")
        lblMessage.Text = messageLocal;
      else
        if (surface.resultMessage != "")
          lblMessage.Text = surface.resultMessage;
        else
          lblMessage.Text = "";

      if (lblMessage.Text != "")
      {
        pnlMessage.Visible = true;
        switch (status)
        {
          case resultStatuses.rsInformation:
            lblMessage.ForeColor = System.Drawing.Color.BlueViolet;
            break;
          case resultStatuses.rsSuccess:
            lblMessage.ForeColor = System.Drawing.Color.Green;
            break;
          case resultStatuses.rsWarning:
            lblMessage.ForeColor = System.Drawing.Color.Yellow;
            break;
          case resultStatuses.rsError:
            lblMessage.ForeColor = System.Drawing.Color.Red;
            break;
          default:
            lblMessage.ForeColor = System.Drawing.Color.Green;
            break;
        }
      }
      else
        pnlMessage.Visible = false;
    }
    ///change events for the formula and the group  gbX
    private void rtbFormula_TextChanged(object sender, EventArgs e)
    {
      // Every edit goes straight to the surface. Formula saving is enabled whenever the setter
      // does not report an error.
      surface.setFormula(rtbFormula.Text, false);
      if (surface.resultStatus != resultStatuses.rsError)
        EnableButtons(2);
      showMessage("");
    }
    /// <summary>
    /// The range and point-count boxes below only store their values; the graph is redrawn when a
    /// draw button is pressed.
    /// </summary>
    private void tbXStart_TextChanged(object sender, EventArgs e)
    {
      surface.setXMin(tbXStart.Text, false); 
      showMessage("");
    }
    private void tbXEnd_TextChanged(object sender, EventArgs e)
    {
      surface.setXMax(tbXEnd.Text, false); 
      showMessage("");
    }
    private void tbXNum_TextChanged(object sender, EventArgs e)
    {
      surface.setXNum(tbXNum.Text, false); 
      showMessage("");
    }

    ///change events for the group  gbY
    private void tbYStart_TextChanged(object sender, EventArgs e)
    {
      surface.setYMin(tbYStart.Text, false); 
      showMessage("");
    }
    private void tbYEnd_TextChanged(object sender, EventArgs e)
    {
      surface.setYMax(tbYEnd.Text, false); 
      showMessage("");
    }
    private void tbYNum_TextChanged(object sender, EventArgs e)
    {
      surface.setYNum(tbYNum.Text, false); 
      showMessage("");
    }


    /// event handling for color buttons
    private void btnColorSurface_Click(object sender, EventArgs e)
    {
      if (colorDialog1.ShowDialog() == DialogResult.OK)
      {
        // The label next to the button mirrors the pen colour, so it always shows the current
        // colour.
        surface.penSurface.Color = colorDialog1.Color;
        lblColorSurface.BackColor = surface.penSurface.Color;
        btnRefresh_Click(sender, e);
      }
    }
    private void btnColorAxis_Click(object sender, EventArgs e)
    {
      if (colorDialog1.ShowDialog() == DialogResult.OK)
      {
        surface.penAxis.Color = colorDialog1.Color;
        // Axis captions are drawn with the same colour as the axis lines.
        surface.textBrush.Color = surface.penAxis.Color;
        lblColorAxis.BackColor = surface.penAxis.Color;
        btnRefresh_Click(sender, e);
      }
    }
    private void FormGraph_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops any running spin before the form goes away.
      surface.StopTheSpin();
    }

    private void btnLeftView_Click(object sender, EventArgs e)
    {
      // Steps forward up to the right view, then wraps to front. The right-view button steps the
      // other way and wraps to right.
      if (surface.viewPosition < ViewPosition.vpRight)
        surface.viewPosition++;
      else
        surface.viewPosition = ViewPosition.vpFront;
      btnRefresh_Click(sender, e);
    }

    private void btnRightView_Click(object sender, EventArgs e)
    {
      // Example: at vpFront this wraps to vpRight; any later position steps back by one.
      if (surface.viewPosition > ViewPosition.vpFront)
        surface.viewPosition--;
      else
        surface.viewPosition = ViewPosition.vpRight;
      btnRefresh_Click(sender, e);
    }

    private void llblShowMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The link's own caption records whether the extra groups are currently shown.
      if (llblShowMore.Text == "Show more")
      {
        llblShowMore.Text = "Show less";
        cbHideInvisible.Visible = true;
        gbSurfaceLines.Visible = true;
        gbAxisLines.Visible = true;
        // The hidden-by-default refresh button is moved 20 pixels below whichever control is now
        // last visible.
        btnRefreshSettings.Top = gbAxisLines.Top + gbAxisLines.Height + 20;
      }
      else
      {
        llblShowMore.Text = "Show more";
        cbHideInvisible.Visible = false;
        gbSurfaceLines.Visible = false;
        gbAxisLines.Visible = false;
        btnRefreshSettings.Top = llblShowMore.Top + llblShowMore.Height + 20;
      }

    }

    private void setupFileCombobox()
    {
      // The selection is saved before the data source is replaced, because rebinding resets it.
      int idx = cbSelectedGraphs.SelectedIndex;
      object item = cbSelectedGraphs.SelectedItem;

      skipBuilding = true;
      GraphFiles.getFormulaFileList(graphLocation);

      if (GraphFiles.predefList.Count() > 0)
      {
        // Items are key/value pairs from GraphFiles.predefList: the key is the file name joined to
        // graphLocation, and the value is the display text.
        cbSelectedGraphs.DataSource = new BindingSource(GraphFiles.predefList, "");
        cbSelectedGraphs.DisplayMember = "Value";
        cbSelectedGraphs.ValueMember = "Key";

        if (idx > -1)
        {
          // An item that is gone is not set: Mono would clear the selection, and SelectedValue
          // below would be null.
          if (cbSelectedGraphs.Items.Contains(item))
            cbSelectedGraphs.SelectedItem = item;
          // After a deletion the selection falls back to index 0. If the old index was later, the
          // neighbour just before it is chosen instead; for example, deleting the item at 3
          // selects 2.
          if (cbSelectedGraphs.SelectedIndex == 0 && idx > 0)
            cbSelectedGraphs.SelectedIndex = (idx - 1);
        }

        currentFile = this.graphLocation + "\\" + cbSelectedGraphs.SelectedValue.ToString();
        skipBuilding = false;
      }
      else
      {
        // With no saved files the combobox is bound to an empty source and currentFile is not
        // touched.
        cbSelectedGraphs.DataSource = new BindingSource();
        skipBuilding = false;
      }
    }


    private void cbSelectedGraphs_SelectedIndexChanged(object sender, EventArgs e)
    {
      // User selections load and draw the chosen file immediately; selections made during
      // rebinding are skipped.
      if (!skipBuilding)
      {
        currentFile = this.graphLocation + "\\" + cbSelectedGraphs.SelectedValue.ToString();
        btnLoadFromFile_Click(sender, e);
      }
    }

    private void btnDeleteGraph_Click(object sender, EventArgs e)
    {
      // Button2 makes Cancel the default, so pressing Enter does not delete the file.
      if (MessageBox.Show("The graph file " + currentFile + " will be deleted.",
                          "Confirmation",
                          MessageBoxButtons.OKCancel,
                          MessageBoxIcon.Question,
                          MessageBoxDefaultButton.Button2) == DialogResult.OK)
      {
        GraphFiles.DeleteFile(currentFile);
        string resultMessage = surface.resultMessage;
        setupFileCombobox();
        showMessage(resultMessage);
      }
    }

    private void pbGraph_MouseHover(object sender, EventArgs e)
    {
      // Navigation overlays are shown only while the surface allows navigation. On leave they are
      // cleared and the coordinate text is reloaded from the surface.
      if (surface.isAllowedToNavigate())
        nav.ShowAll();
    }

    private void pbGraph_MouseLeave(object sender, EventArgs e)
    {
      if (surface.isAllowedToNavigate())
      {
        nav.ClearAll();
        SetupCoordControls();
      }
    }

    private void cbAdvancedEntry_CheckedChanged(object sender, EventArgs e)
    { 
      // Only the captions around the formula box change here. Advanced mode frames the text as a
      // method body that returns z, and simple mode shows it as the right side of "Z=".
      surface.advancedEntry = cbAdvancedEntry.Checked;
      if (cbAdvancedEntry.Checked)
      {
        lblFormulaStart.Text = "double z = 0;";
        lblFormulaEnd.Text = "return z;";        
      }
      else
      {
        lblFormulaStart.Text = "Z=";
        lblFormulaEnd.Text = "";
      }
    }

    private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // Moving the splitter resizes pbGraph, so the graph is redrawn at the new size.
      btnRefresh_Click(sender, e);
    }

    private void helpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // helpShown toggles the state. The first click shows the help text as an information
      // message, and the next click restores the ordinary banner or hides it if there is no
      // message.
      if (!surface.helpShown)
      {
        if (sender as LinkLabel == helpAdvancedEntry)
          showMessage(surface.helpAdvancedEntry.Replace("<br/>", "\n"), resultStatuses.rsInformation);
        surface.helpShown = true;
      }
      else
      {
        showMessage("");
        surface.helpShown = false;
      }
    }
  }
}
