/*
 * Edits a list of 2D outlines as G-code style text, parses that text back into outlines, and
 * previews them. When the form loads, the outlines are written to text and the preview step runs.
 * Preview parses the text, checks each outline with a BrateTor kernel profile, draws it on the
 * canvas, and rewrites the text with the kernel's messages placed above each outline. Apply and an
 * OK close parse the text again, and an OK close is cancelled if parsing fails. The kernel input
 * tolerance is set to 0.01 while the form is open, and the earlier value is restored on dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Text;
using gdml.Nodes.V01_00;
using gdml.Nodes;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;

namespace ALDATO.Design.CE
{
    using BrateTor.SimNCApiBasics;
    using BrateTor.SimNCCoreApi;
    using GarnoLix.Controls;
    using ALDATO.PluginDefs;
    using FastColoredTextBoxNS;
    using Global = BrateTor.SimNCApiBasics.Global;
    using Assembly = System.Reflection.Assembly;

    /// <summary>
    /// A dialog form that implements IContourEditor. The caller fills Profiles before showing it
    /// and reads the same list back after Apply or OK.
    /// </summary>
    internal class GCodeEditor : System.Windows.Forms.Form, IContourEditor
    {
        /// <summary>
        /// The kernel input tolerance in effect before the constructor changed it. Dispose writes
        /// it back.
        /// </summary>
        private double savedInputTolerance;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusPanel positionPanel;
        /// <summary>
        /// A kernel profile that exists only between BeginTestProfile and EndTestProfile. All
        /// outlines of one preview are added to this single instance.
        /// </summary>
        private BrateTor.SimNCCoreApi.Profile testProfile;
        /// <summary>
        /// The result of the most recent DoParse. CheckErrors reads its Errors list.
        /// </summary>
        private ParseTree parseTree;
        private bool readOnly;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Panel pnlPreview;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.Label lbMessage;
        private GarnoLix.Controls.Canvas canvas;
        private FastColoredTextBoxNS.FastColoredTextBox tb;
        private Infragistics.Win.UltraWinForm.UltraFormManager formManager;
        private Infragistics.Win.Misc.UltraPanel GCodeEditor_Fill_Panel;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _GCodeEditor_UltraFormManager_Dock_Area_Left;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _GCodeEditor_UltraFormManager_Dock_Area_Right;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _GCodeEditor_UltraFormManager_Dock_Area_Top;
        private Infragistics.Win.UltraWinForm.UltraFormDockArea _GCodeEditor_UltraFormManager_Dock_Area_Bottom;
        private System.Windows.Forms.Button btZoom;
        private Infragistics.Win.Misc.UltraPanel mainPanel;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
        /// <summary>
        /// The live list handed out by Profiles. DoParse clears and refills it only when the text
        /// parsed without errors.
        /// </summary>
        private List<_Profile> profiles = new List<_Profile>();
        /// <summary>
        /// Starts as the +Z unit vector, and SetSweepVector can replace it.
        /// </summary>
        private MVector3 sweepVector = new MVector3(0, 0, 1);

        public GCodeEditor(ContourPurpose purpose)
        {
            // InitializeComponent must run first, because the statusBar panel keyed "Position"
            // that is looked up below is created there.
            this.InitializeComponent();
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.GCodeEditor_MouseWheel);
            this.tb.Language = Language.Custom;
            // The highlighter definition is read from the manifest resources of the assembly that
            // called this constructor, so that assembly must embed the named XML resource.
            Assembly assm = Assembly.GetCallingAssembly();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(assm.GetManifestResourceStream("ALDATO.Design.CE.GCodeHighlighter.xml"));
            this.tb.Description = xmlDoc;
            this.tb.HighlightingRangeType = HighlightingRangeType.AllTextRange;
            this.positionPanel = this.statusBar.Panels["Position"];

            // Temporarily loosen the default input tolerance; it is restored on dispose.
            savedInputTolerance = Global.XGetInputTolerance();
            var savedTol = Global.SetInputTolerance(0.01);
        }

        /// <summary>
        /// Turns MessageType values into the localized labels used in bracketed message prefixes
        /// such as "[Error]".
        /// </summary>
        private static LocalizedEnumConverter<MessageType> messageTypeConverter = new LocalizedEnumConverter<MessageType>();

        #region "Eventhandler"

        /// <summary>
        /// The form receives wheel events that happen over its child controls. The canvas bounds
        /// are relative to pnlPreview, its parent, so they are converted to screen coordinates and
        /// compared with the cursor. Only wheel turns over the canvas are forwarded, which lets the
        /// text box keep its own scrolling.
        /// </summary>
        private void GCodeEditor_MouseWheel(object sender, MouseEventArgs e)
        {
            Rectangle my_canvas_rec = this.pnlPreview.RectangleToScreen(this.canvas.Bounds);
            Point mousePos = Control.MousePosition;
            if (my_canvas_rec.Contains(mousePos))
            {
                this.canvas.DoMouseWheel(sender, e);
            }
        }

        private void GCodeEditor_Load(object sender, System.EventArgs e)
        {
            // Loading first writes the caller's profiles as text. The preview then parses that
            // same text back, validates it, draws it, and replaces the text with the annotated
            // version.
            tb.Text = MakeGCode();
            btPreview_Click(this.btPreview, EventArgs.Empty);
        }

        #endregion

        #region "TestProfile"

        /// <summary>
        /// Builds one PathInfo per profile with no graphics path and no message, so the text
        /// contains only coordinates. A Contour is tagged CCW and every other profile CW.
        /// </summary>
        private string MakeGCode()
        {
            List<PathInfo> infos = new List<PathInfo>();
            foreach (_Profile profile in this.profiles)
            {
                infos.Add(new PathInfo(profile, (GraphicsPath)null, profile is Contour ? ArcDirection.CCW : ArcDirection.CW, MessageType.Information, string.Empty));
            }
            return this.MakeGCode(infos.ToArray());
        }

        /// <summary>
        /// Concatenates the text of every PathInfo in array order. Each block ends with a blank
        /// line written by WriteProfile.
        /// </summary>
        private string MakeGCode(PathInfo[] pathInfos)
        {
            StringBuilder sb = new StringBuilder();
            foreach (PathInfo pathInfo in pathInfos)
            {
                this.WriteProfile(sb, pathInfo);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Must be paired with EndTestProfile. TestContour calls made between the two use the
        /// created profile.
        /// </summary>
        private void BeginTestProfile()
        {
            BrateTor.SimNCCoreApi.Profile.Create(out this.testProfile);
        }

        private void EndTestProfile()
        {
            // Disposes the kernel profile and clears the field, so a later TestContour without a
            // new BeginTestProfile would find it null.
            this.testProfile.Dispose();
            this.testProfile = null;
        }

        /// <summary>
        /// Checks one outline in the kernel and returns the most severe type among the checked
        /// steps, the closing step included. This mutates the profile: if the last element does
        /// not end at the start point, a closing line back to the start is appended, so the outline
        /// that is written back and applied is always closed.
        /// </summary>
        private MessageType TestContour(_Profile profile, PathInfo pathInfo, out string resultMessage)
        {
            ERotationDirection rotationDirection;
            uint numElementAdded;

            List<string> messageLines = new List<string>();
            EResult res;
            var messageType = PluginDefs.MessageType.Success;

            // The start point is registered with the kernel before the outline is closed below.
            // The kernel therefore sees the start, then each segment, then the close.
            res = this.testProfile.AddComponentStartPoint(new SPoint2(profile.StartPoint.X, profile.StartPoint.Y), out numElementAdded);
            if (profile.Elements.Count == 0)
            {
                // An outline without elements gets a single line that ends at its own start point,
                // a zero-length segment.
                profile.Elements.Add(new Line(profile.StartPoint));
            }
            else
            {
                if ((profile.Elements[profile.Elements.Count - 1] as Line).EndPoint != profile.StartPoint)
                {
                    profile.Elements.Add(new Line(profile.StartPoint));
                }
            }
            if (profile is Contour)
            {
                rotationDirection = ERotationDirection.CCW;
            }
            else
            {
                rotationDirection = ERotationDirection.CW;
            }

            // Lines and arcs are passed to the kernel in list order. This includes the closing
            // line just appended. Elements that are neither Arc nor Line are skipped and get no
            // elementTypes entry.
            foreach (_ProfileElement profileElement in profile.Elements)
            {
                Arc arc;
                Line line;

                if ((arc = profileElement as Arc) != null)
                {
                    res = this.testProfile.AddArcSegment((SPoint2)arc.EndPoint, (SPoint2)arc.ArcCenter, (ERotationDirection)arc.ArcDirection, SMaterial.NOT_SET, out numElementAdded);
                    this.CheckProfileError(res, pathInfo, ref messageType, messageLines);
                }
                else if ((line = profileElement as Line) != null)
                {
                    res = this.testProfile.AddLineSegment((SPoint2)line.EndPoint, SMaterial.NOT_SET, out numElementAdded);
                    this.CheckProfileError(res, pathInfo, ref messageType, messageLines);
                }
            }

            SPoint2 componentStartPoint;
            res = this.testProfile.CloseComponent(SMaterial.NOT_SET, rotationDirection, out rotationDirection, out componentStartPoint, out numElementAdded);
            // A null pathInfo keeps the closing step out of elementTypes, so that list holds one
            // entry per tested Arc or Line. The closing step still raises the overall type.
            this.CheckProfileError(res, null, ref messageType, messageLines);

            resultMessage = string.Join(Environment.NewLine, messageLines.ToArray());
            return messageType;
        }

        /// <summary>
        /// Each call raises messageType to this result's type when that is more severe, so a later
        /// success keeps an earlier warning or error. Every message the kernel currently holds is
        /// prefixed with this call's type, whatever the message's own severity.
        /// </summary>
        private void CheckProfileError(EResult res, PathInfo pathInfo, ref MessageType messageType, List<string> messageLines)
        {
            var type = PluginDefs.MessageType.Success;
            if (Global.WithWarning(res))
            {
                type = MessageType.Warning;
            }
            else if (Global.Failed(res))
            {
                type = MessageType.Error;
            }
            // The closing step from TestContour passes null here, so only element steps are
            // recorded.
            if (pathInfo != null)
            {
                pathInfo.elementTypes.Add(type);
            }
            messageType = messageType.Max(type);
            uint messageCount;
            EResult res2 = Global.GetNumberOfMessages(out messageCount);
            for (uint i = 0; i < messageCount; i++)
            {
                string text;
                EMessageId id;
                BaseClass field1;
                BaseClass field2;
                EResult colatResult = Global.GetMessage(i, out text, out id, out field1, out field2);
                messageLines.Add("[" + messageTypeConverter.ConvertToString(type) + "] " + text);
            }
        }
        #endregion

        #region "Methods"

        #region "Writer"

        /// <summary>
        /// Writes one outline as text. Message lines come first, then the start move, then one line
        /// per element, then a blank line. Example: a Contour starting at (0,0) with a line to
        /// (10,0) and a CCW arc to (0,10) around (0,0) gives "G01 X0 Y0", "G01 X10 Y0", "G03 X0 Y10
        /// I0 J0". Numbers are formatted with the current culture.
        /// </summary>
        private void WriteProfile(StringBuilder sb, PathInfo pathInfo)
        {
            _Profile profile = pathInfo.profile;
            if (!string.IsNullOrEmpty(pathInfo.message))
            {
                // The message is split on '\n' and each piece is trimmed, which also drops a
                // trailing '\r'. Blank pieces are left out.
                foreach (string s in pathInfo.message.Split('\n'))
                {
                    if (!string.IsNullOrEmpty(s.Trim()))
                    {
                        sb.Append(s.Trim() + Environment.NewLine);
                    }
                }
            }
            // The start word tells the outline kind: G01 for a Contour and G00 for any other
            // profile. DoParse turns a CCW-direction profile back into a Contour and any other
            // direction into a Hole.
            if (profile is Contour)
            {
                sb.AppendFormat("G01 X{0} Y{1}" + Environment.NewLine, profile.StartPoint.X, profile.StartPoint.Y);
            }
            else
            {
                sb.AppendFormat("G00 X{0} Y{1}" + Environment.NewLine, profile.StartPoint.X, profile.StartPoint.Y);
            }
            foreach (_ProfileElement profileElement in profile.Elements)
            {
                Arc arc;
                Line line;
                if ((arc = (profileElement as Arc)) != null)
                {
                    sb.AppendFormat("{2} X{0} Y{1} I{3} J{4}" + Environment.NewLine,
                        new object[]{
							arc.EndPoint.X,
							arc.EndPoint.Y,
							(arc.ArcDirection == ArcDirection.CCW) ? "G03" : "G02",
							arc.ArcCenter.X,
							arc.ArcCenter.Y
						});
                }
                else if ((line = (profileElement as Line)) != null)
                {
                    sb.AppendFormat("G01 X{0} Y{1}" + Environment.NewLine, new object[]
					{
						line.EndPoint.X,
						line.EndPoint.Y
					});
                }
            }
            sb.Append(Environment.NewLine);
        }
        #endregion

        #region "Parser"

        /// <summary>
        /// Returns the internal list itself, not a copy, so changes made by either side are seen by
        /// the other.
        /// </summary>
        public List<_Profile> Profiles
        {
            get { return this.profiles; }
        }

        /// <summary>
        /// Parses the editor text into profiles. On syntax errors it marks and reports them and
        /// returns false without touching profiles. Otherwise it rebuilds profiles from the
        /// evaluated tree and returns the result of CheckErrors.
        /// </summary>
        private bool DoParse()
        {
            Parser parser = new Parser(new Scanner());
            this.parseTree = parser.Parse(this.tb.Text);
            if (this.parseTree.Errors.Count > 0)
            {
                List<FastColoredTextBoxNS.Range> errorRanges = new List<FastColoredTextBoxNS.Range>();
                foreach (ParseError pe in this.parseTree.Errors)
                {
                    string rest = this.tb.Text;
                    Place iPlace = new Place(pe.Column, 0);
                    int iLength;
                    do
                    {
                        iLength = rest.IndexOf(Environment.NewLine) + Environment.NewLine.Length;
                        // IndexOf returns -1 when no newline is left, which makes iLength equal to
                        // NewLine.Length - 1. In that case the whole remainder is treated as the
                        // last line.
                        if (iLength == Environment.NewLine.Length - 1)
                        {
                            // No new line found.
                            iLength = rest.Length;
                        }
                        rest = rest.Substring(iLength);
                        if (iPlace.iChar < iLength)
                        {
                            break;
                        }
                        else
                        {
                            iPlace.iChar -= iLength;
                        }
                        iPlace.iLine++;
                    }
                    while (iLength != 0);
                    pe.Line = iPlace.iLine;
                    pe.Column = iPlace.iChar;
                    // The highlight covers pe.Length characters, and at least one character, so a
                    // zero-length error is still visible.
                    Place ePlace = new Place(iPlace.iChar + Math.Max(1, pe.Length), iPlace.iLine);
                    FastColoredTextBoxNS.Range eRange = new FastColoredTextBoxNS.Range(this.tb, iPlace, ePlace);
                    errorRanges.Add(eRange);
                }
                foreach (ParseError pe in this.parseTree.Errors)
                {
                    this.tb.Text += Environment.NewLine + string.Format("[" + messageTypeConverter.ConvertToString(MessageType.Error) + "] Line {0} Column {1}: ", pe.Line + 1, pe.Column + 1) + pe.Message;
                }
                this.tb.Text += Environment.NewLine;
                foreach (var range in errorRanges)
                {
                    range.ClearStyle(StyleIndex.All);
                    range.SetStyle(this.tb.Styles[1]);
                }
                return false;
            }
            // This second check sits between Eval and Clear, so a failure here leaves the previous
            // profiles in place.
            object[] varProfiles = this.parseTree.Eval() as object[];
            if (!this.CheckErrors()) return false;
            this.profiles.Clear();
            foreach (ParseNode.Profile varProfile in varProfiles)
            {
                _Profile profile = varProfile.Direction != ParseNode.ArcDirection.CCW ? (_Profile)new Hole() : new Contour();
                profile.StartPoint = new SVector2(varProfile.XVal.Number, varProfile.YVal.Number);
                foreach (ParseNode.Line varLine in varProfile.Lines)
                {
                    _ProfileElement profileElement = null;
                    // Coordinates not given on a line stay 0. For example, "G01 X5" ends at (5,0).
                    double X = 0, Y = 0, I = 0, J = 0;
                    Arc arc = null;

                    switch (varLine.GCode)
                    {
                        case '1':
                            {
                                var line = new Line();
                                ParseNCValues(varLine.Values, ref X, ref Y, ref I, ref J);
                                line.EndPoint = new SVector2(X, Y);
                                profileElement = line;
                                break;
                            }
                        case '2': //CW
                            {
                                arc = new Arc();
                                arc.ArcDirection = ArcDirection.CW;
                                // G02 and G03 differ only in direction. After setting it, both
                                // jump to the shared 'A' block, which reads the end point and
                                // centre.
                                goto case 'A';
                            }
                        case '3': //CCW
                            {
                                arc = new Arc();
                                arc.ArcDirection = ArcDirection.CCW;
                                goto case 'A';
                            }
                        case 'A': //CWorCCW
                            {
                                ParseNCValues(varLine.Values, ref X, ref Y, ref I, ref J);
                                arc.EndPoint = new SVector2(X, Y);
                                arc.ArcCenter = new SVector2(I, J);
                                profileElement = arc;
                                break;
                            }
                    }

                    // A G code not matched above leaves profileElement null, so that line adds
                    // nothing to the outline.
                    if (profileElement != null)
                    {
                        profile.Elements.Add(profileElement);
                        profileElement = null;
                    }
                }
                this.profiles.Add(profile);
            }

            return this.CheckErrors();
        }

        private void ParseNCValues(ParseNode.NCValue[] values, ref double X, ref double Y, ref double I, ref double J)
        {
            foreach (ParseNode.NCValue ncValue in values)
            {
                switch (char.ToUpper(ncValue.Letter))
                {
                    case 'X':
                        X = ncValue.Number; break;
                    case 'Y':
                        Y = ncValue.Number; break;
                    case 'I':
                        I = ncValue.Number; break;
                    case 'J':
                        J = ncValue.Number; break;
                }
            }
        }

        /// <summary>
        /// Closing with OK parses the current text. If parsing fails, the form stays open, so a
        /// caller that sees OK can rely on profiles matching the text. This step does not run the
        /// kernel check.
        /// </summary>
        private void GCodeEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                e.Cancel = !this.DoParse();
            }
        }

        /// <summary>
        /// A stricter per-outline parser. It rejects the outline unless the start words are X and
        /// Y, and it stops at the first line that ParseLine rejects.
        /// </summary>
        private bool ParseProfile(ParseNode.Profile varProfile, ref _Profile profile)
        {
            if (char.ToUpper(varProfile.XVal.Letter) != 'X')
            {
                return false;
            }
            if (char.ToUpper(varProfile.YVal.Letter) != 'Y')
            {
                return false;
            }
            profile.StartPoint = new SVector2(varProfile.XVal.Number, varProfile.YVal.Number);
            foreach (ParseNode.Line varLine in varProfile.Lines)
            {
                _ProfileElement profileElement;
                if (!ParseLine(varLine, out profileElement)) return false;
                profile.Elements.Add(profileElement);
            }
            return true;
        }

        private bool ParseLine(ParseNode.Line varLine, out _ProfileElement profileElement)
        {
            profileElement = null;
            double? X = null;
            double? Y = null;
            double? I = null;
            double? J = null;
            foreach (ParseNode.NCValue ncValue in varLine.Values)
            {
                switch (char.ToUpper(ncValue.Letter))
                {
                    case 'X':
                        X = ncValue.Number; break;
                    case 'Y':
                        Y = ncValue.Number; break;
                    case 'I':
                        I = ncValue.Number; break;
                    case 'J':
                        J = ncValue.Number; break;
                    default:
                        return false;
                }
            }
            switch (varLine.GCode)
            {
                case '1':
                    if (X == null || Y == null) return false;
                    gdml.Nodes.V01_00.Line line = new gdml.Nodes.V01_00.Line();
                    line.EndPoint = new SVector2(X.Value, Y.Value);
                    profileElement = line;
                    break;
                case '2':
                    if (X == null || Y == null || I == null || J == null) return false;
                    Arc arcCW = new Arc();
                    arcCW.ArcDirection = ArcDirection.CW;
                    arcCW.EndPoint = new SVector2(X.Value, Y.Value);
                    arcCW.ArcCenter = new SVector2(I.Value, J.Value);
                    profileElement = arcCW;
                    break;
                case '3':
                    if (X == null || Y == null || I == null || J == null) return false;
                    Arc arcCCW = new Arc();
                    arcCCW.ArcDirection = ArcDirection.CCW;
                    arcCCW.EndPoint = new SVector2(X.Value, Y.Value);
                    arcCCW.ArcCenter = new SVector2(I.Value, J.Value);
                    profileElement = arcCCW;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Shows every message in parseTree.Errors in one modal box and returns false if there is
        /// at least one. An empty list returns true.
        /// </summary>
        private bool CheckErrors()
        {
            if (this.parseTree.Errors.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (ParseError pe in this.parseTree.Errors)
                {
                    sb.AppendLine(pe.Message);
                }
                DialogResult dialogResult = MessageBox.Show(this, sb.ToString(), "Parsing Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Needs DoParse to succeed. TestContour runs on each profile before MakePath because it
        /// can append a closing line that the drawn path must include. The kernel profile is
        /// disposed before the text is rewritten from the canvas entries, which places each
        /// outline's kernel messages above its code.
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            if (this.DoParse())
            {
                this.canvas.Profiles.Clear();
                BeginTestProfile();
                foreach (_Profile profile in this.profiles)
                {
                    string message;
                    // The PathInfo is created before TestContour so that CheckProfileError can add
                    // one elementTypes entry per checked element.
                    PathInfo pathInfo = new PathInfo();
                    MessageType type = this.TestContour(profile, pathInfo, out message);
                    pathInfo.profile = profile;
                    pathInfo.gp = this.MakePath(profile.StartPoint, profile.Elements);
                    pathInfo.direction = profile is Contour ? ArcDirection.CCW : ArcDirection.CW;
                    pathInfo.type = type;
                    pathInfo.message = message;
                    this.canvas.Profiles.Add(pathInfo);
                }
                EndTestProfile();
                this.canvas.Invalidate();
                tb.Text = MakeGCode(this.canvas.Profiles.ToArray());
            }
        }

        /// <summary>
        /// Builds a winding-mode GDI+ path from the start point through each element, with a marker
        /// after every element, and closes the figure at the end.
        /// </summary>
        private GraphicsPath MakePath(SVector2 startPoint, ICollection<_ProfileElement> elements)
        {
            GraphicsPath gPath = new GraphicsPath(FillMode.Winding);
            PointF startP = new PointF((float)startPoint.X, (float)startPoint.Y);
            PointF endP;
            foreach (_ProfileElement profileElement in elements)
            {
                Line line = profileElement as Line;
                Arc arc = profileElement as Arc;
                endP = new PointF((float)line.EndPoint.X, (float)line.EndPoint.Y);

                if (arc != null)
                {
                    PointF cp = new PointF((float)arc.ArcCenter.X, (float)arc.ArcCenter.Y);
                    // A zero-size rectangle at the centre, inflated by r on every side, gives the
                    // 2r-by-2r square that AddArc expects. The radius comes from the start point
                    // only.
                    RectangleF cr = new RectangleF(cp, new SizeF());
                    float disX = startP.X - cp.X;
                    float disY = startP.Y - cp.Y;
                    float disX2 = endP.X - cp.X;
                    float disY2 = endP.Y - cp.Y;
                    float r = (float)Math.Sqrt(disX * disX + disY * disY);
                    cr.Inflate(r, r);
                    float sAngle = (float)(Math.Atan2(disY, disX) * 180 / Math.PI);
                    float eAngle = (float)(Math.Atan2(disY2, disX2) * 180 / Math.PI);
                    float sweepAngle = 0;
                    // Angles from Atan2 lie in -180..180. A CCW arc needs the end angle above the
                    // start, and a CW arc needs it below, so one of them is moved up by 360.
                    // Example: centre (0,0), start (10,0), end (0,10). CCW gives 0 to 90, a sweep
                    // of 90. CW turns the start into 360, a sweep of -270. Equal angles give a
                    // sweep of 0.
                    if (arc.ArcDirection == ArcDirection.CCW && eAngle < sAngle) eAngle += 360f;
                    if (arc.ArcDirection == ArcDirection.CW && sAngle < eAngle) sAngle += 360f;
                    sweepAngle = eAngle - sAngle;
                    gPath.AddArc(cr, sAngle, sweepAngle);
                    // Joins the arc's computed end to the stored end point, covering any gap when
                    // the end is not exactly at radius r from the centre.
                    gPath.AddLine(gPath.GetLastPoint(), endP);
                }
                else
                {
                    gPath.AddLine(startP, endP);
                }
                gPath.SetMarkers();
                startP = endP;
            }
            gPath.CloseFigure();
            return gPath;
        }
        #endregion

        #region Events
        public event System.EventHandler Apply;

        /// <summary>
        /// The handler list is read into a local before parsing. Handlers run only after a
        /// successful parse, so they see the updated Profiles.
        /// </summary>
        private void btApply_Click(object sender, EventArgs e)
        {
            EventHandler _temp_Apply = this.Apply;
            if (this.DoParse())
            {
                if (_temp_Apply != null)
                {
                    _temp_Apply(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region IContourEditor Members

        public void SetSweepVector(MVector3 sweepVector)
        {
            this.sweepVector = sweepVector;
        }

        /// <summary>
        /// Stores the flag, makes the text read-only and disables Apply and OK. Cancel stays
        /// enabled, so the dialog can still be closed.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            this.readOnly = readOnly;
            this.tb.ReadOnly = readOnly;
            this.btApply.Enabled = !readOnly;
            this.btOK.Enabled = !readOnly;
        }

        /// <summary>
        /// Sets ZoomToFit back to true, the same setting the designer gives the canvas at start.
        /// </summary>
        private void btZoom_Click(object sender, EventArgs e)
        {
            this.canvas.ZoomToFit = true;
        }

        /// <summary>
        /// The position panel is visible only while the cursor is over the canvas. It starts hidden
        /// in InitializeComponent, and canvas_MouseMove fills it with the canvas's MousePositionF.
        /// </summary>
        private void canvas_MouseEnter(object sender, EventArgs e)
        {
            this.positionPanel.Visible = true;
        }

        private void canvas_MouseLeave(object sender, EventArgs e)
        {
            this.positionPanel.Visible = false;
        }

        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            this.positionPanel.Text = this.canvas.MousePositionF.ToString();
        }

        /// <summary>
        /// When disposing, the tolerance saved by the constructor is restored before child
        /// components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var savedTol = Global.SetInputTolerance(savedInputTolerance);
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Creates and lays out the controls. OK and Cancel carry their DialogResult values, so
        /// clicking OK closes the form through GCodeEditor_FormClosing. The status panel keyed
        /// "Position" is the one the constructor looks up, and Load, FormClosing and the button and
        /// canvas handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GCodeEditor));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            this.tb = new FastColoredTextBoxNS.FastColoredTextBox();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btZoom = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.GCodeEditor_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this.btApply = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.formManager = new Infragistics.Win.UltraWinForm.UltraFormManager(this.components);
            this._GCodeEditor_UltraFormManager_Dock_Area_Left = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._GCodeEditor_UltraFormManager_Dock_Area_Right = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._GCodeEditor_UltraFormManager_Dock_Area_Top = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom = new Infragistics.Win.UltraWinForm.UltraFormDockArea();
            this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.mainPanel = new Infragistics.Win.Misc.UltraPanel();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.canvas = new GarnoLix.Controls.Canvas();
            this.pnlPreview.SuspendLayout();
            this.GCodeEditor_Fill_Panel.ClientArea.SuspendLayout();
            this.GCodeEditor_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.mainPanel.ClientArea.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.tb, "tb");
            this.tb.BackBrush = null;
            this.tb.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tb.DisabledColor = System.Drawing.Color.FromArgb(100, 180, 180, 180);
            this.tb.Name = "tb";
            this.tb.Paddings = new System.Windows.Forms.Padding(0);
            this.tb.SelectionColor = System.Drawing.Color.FromArgb(50, 0, 0, 255);

            this.pnlPreview.Controls.Add(this.canvas);
            this.pnlPreview.Controls.Add(this.lbMessage);
            this.pnlPreview.Controls.Add(this.btZoom);
            this.pnlPreview.Controls.Add(this.btPreview);
            resources.ApplyResources(this.pnlPreview, "pnlPreview");
            this.pnlPreview.Name = "pnlPreview";

            resources.ApplyResources(this.lbMessage, "lbMessage");
            this.lbMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbMessage.Name = "lbMessage";

            resources.ApplyResources(this.btZoom, "btZoom");
            this.btZoom.Name = "btZoom";
            this.btZoom.UseVisualStyleBackColor = true;
            this.btZoom.Click += new System.EventHandler(this.btZoom_Click);

            resources.ApplyResources(this.btPreview, "btPreview");
            this.btPreview.Name = "btPreview";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);

            this.GCodeEditor_Fill_Panel.ClientArea.Controls.Add(this.btApply);
            this.GCodeEditor_Fill_Panel.ClientArea.Controls.Add(this.btOK);
            this.GCodeEditor_Fill_Panel.ClientArea.Controls.Add(this.btCancel);
            this.GCodeEditor_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.GCodeEditor_Fill_Panel, "GCodeEditor_Fill_Panel");
            this.GCodeEditor_Fill_Panel.Name = "GCodeEditor_Fill_Panel";

            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);

            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;

            this.formManager.Form = this;
            this.formManager.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable;
            this.formManager.FormStyleSettings.IsGlassSupported = true;
            this.formManager.FormStyleSettings.Style = Infragistics.Win.UltraWinForm.UltraFormStyle.Office2013;

            this._GCodeEditor_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.FormManager = this.formManager;
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._GCodeEditor_UltraFormManager_Dock_Area_Left, "_GCodeEditor_UltraFormManager_Dock_Area_Left");
            this._GCodeEditor_UltraFormManager_Dock_Area_Left.Name = "_GCodeEditor_UltraFormManager_Dock_Area_Left";

            this._GCodeEditor_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.FormManager = this.formManager;
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._GCodeEditor_UltraFormManager_Dock_Area_Right, "_GCodeEditor_UltraFormManager_Dock_Area_Right");
            this._GCodeEditor_UltraFormManager_Dock_Area_Right.Name = "_GCodeEditor_UltraFormManager_Dock_Area_Right";

            this._GCodeEditor_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GCodeEditor_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._GCodeEditor_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._GCodeEditor_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GCodeEditor_UltraFormManager_Dock_Area_Top.FormManager = this.formManager;
            resources.ApplyResources(this._GCodeEditor_UltraFormManager_Dock_Area_Top, "_GCodeEditor_UltraFormManager_Dock_Area_Top");
            this._GCodeEditor_UltraFormManager_Dock_Area_Top.Name = "_GCodeEditor_UltraFormManager_Dock_Area_Top";

            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.FormManager = this.formManager;
            resources.ApplyResources(this._GCodeEditor_UltraFormManager_Dock_Area_Bottom, "_GCodeEditor_UltraFormManager_Dock_Area_Bottom");
            this._GCodeEditor_UltraFormManager_Dock_Area_Bottom.Name = "_GCodeEditor_UltraFormManager_Dock_Area_Bottom";

            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel1.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.Text;
            ultraStatusPanel2.Key = "Position";
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel2.Visible = false;
            this.statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2});
            this.statusBar.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;

            this.mainPanel.ClientArea.Controls.Add(this.pnlPreview);
            this.mainPanel.ClientArea.Controls.Add(this.ultraSplitter1);
            this.mainPanel.ClientArea.Controls.Add(this.tb);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";

            this.ultraSplitter1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter1.CollapseUIType = Infragistics.Win.Misc.CollapseUIType.None;
            resources.ApplyResources(this.ultraSplitter1, "ultraSplitter1");
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 0;

            resources.ApplyResources(this.canvas, "canvas");
            this.canvas.BackColor = System.Drawing.Color.LightSteelBlue;
            this.canvas.ForeColor = System.Drawing.Color.White;
            this.canvas.MajorGridLineColor = System.Drawing.Color.Khaki;
            this.canvas.MinorGridLineColor = System.Drawing.Color.LightGoldenrodYellow;
            this.canvas.Name = "canvas";
            this.canvas.ZoomToFit = true;
            this.canvas.MouseEnter += new System.EventHandler(this.canvas_MouseEnter);
            this.canvas.MouseLeave += new System.EventHandler(this.canvas_MouseLeave);
            this.canvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.canvas_MouseMove);

            this.AcceptButton = this.btOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.GCodeEditor_Fill_Panel);
            this.Controls.Add(this._GCodeEditor_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._GCodeEditor_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._GCodeEditor_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._GCodeEditor_UltraFormManager_Dock_Area_Bottom);
            this.Controls.Add(this.statusBar);
            this.MinimizeBox = false;
            this.Name = "GCodeEditor";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GCodeEditor_FormClosing);
            this.Load += new System.EventHandler(this.GCodeEditor_Load);
            this.pnlPreview.ResumeLayout(false);
            this.GCodeEditor_Fill_Panel.ClientArea.ResumeLayout(false);
            this.GCodeEditor_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.mainPanel.ClientArea.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
