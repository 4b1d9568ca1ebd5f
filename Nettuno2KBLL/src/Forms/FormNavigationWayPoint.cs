/*
 * Guides the boat to one chosen mark and can average GPS fixes into a new surveyed mark. The
 * expected order is the constructor, then LoadWayPoint, which stores _Mark, draws it on the map
 * and forces a first update, then Show. Each Main.PositionRecive event is marshalled to the UI
 * thread. It computes the distance from the GPS position, shifted by the antenna offset when that
 * offset is nonzero, to _Mark. It then feeds that point to the recorder and to UpdateBearing,
 * colours the distance label and lets CheckZoom adjust the map. Recording fills _points, keeps the
 * running mean in PointRegistered, and can save it to the project or export the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Geo.Geometries.Utilities;
using it.Soldevia.FX.DAL;
using Nettuno2KBLL.Properties;
using System.Globalization;
using it.Soldevia.FX.Geo.GeoData;
using Nettuno2KBLL.Language;
using it.Soldevia.FX.Geo.Algorithm;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Form che permette la navigazione verso un punto
    /// </summary>
    public partial class FormNavigationWayPoint : ThmForm
    {
        #region Variabili private
        /// <summary>
        /// Variabile privata che rappresenta la MARK associata alla WayPoint
        /// </summary>
        private Mark _Mark;
        /// <summary>
        /// Map icon for _Mark; LoadWayPoint replaces it on each call and FormClosing removes it.
        /// </summary>
        TempDrawItem mDrawItem;
        IconRenderer mRend;

        /// <summary>
        /// Gate for AddPointRegister: set by the register button, toggled by the stop button,
        /// cleared by saving.
        /// </summary>
        bool _PointsRecording=false;

        /// <summary>
        /// Created by the first click on btnRegisterPoint.
        /// </summary>
        List<PointRegister> _points;

        /// <summary>
        /// Variabile privata che rappresenta la MARK registrata
        /// </summary>
        private Mark PointRegistered;

        #endregion

        /// <summary>
        /// One recorded fix shown as a row of dlvPoints, whose columns bind the X, Y, UTC and Delta
        /// properties by name.
        /// </summary>
        class PointRegister
        {
            double _X;
            double _Y;
            double _Delta;
            DateTime _UTC;

            /// <summary>
            /// Copies only X and Y; AddPointRegister fills UTC and Delta afterwards.
            /// </summary>
            public PointRegister(Coordinate coo)
            {
                X = coo.X;
                Y = coo.Y;
            }

            public double X { get => _X; set => _X = value; }
            public double Y { get => _Y; set => _Y = value; }
            public double Delta { get => _Delta; set => _Delta = value; }
            public DateTime UTC { get => _UTC; set => _UTC = value; }
        }

        #region Costruttori
        /// <summary>
        /// Costruttore di base
        /// </summary>
        public FormNavigationWayPoint()
        {
            InitializeComponent();
            // Runs after InitializeComponent so localized texts replace the designer's texts.
            InitLanguage();
            
            compass1.DirectionLabelInterval = new it.Soldevia.FX.Geo.GeoData.Angle(0);
            compass1.ShowSouthNeedle = false;
            // Overrides the Glass effect set in the designer.
            compass1.Effect = GeoFramework.Drawing.PolarControlEffect.None;
            compass1.IsInterpolationActive = false;
            
            // Shows the offsets stored in Main; the Validated handlers write edited values back.
            txtDeltaY.Text = Main.NavigationOffestGpsY.ToString();
            txtDeltaX.Text = Main.NavigationOffestGpsX.ToString();
            
            // Both handlers are detached in FormClosing.
            Main.DepthChanged += Main_DepthChanged;
            Main.PositionRecive += Main_PositionRecive;
            // At 456 pixels only the left column (x < 454) is visible; starting a recording widens
            // the form to reveal the recording panels.
            this.Width = 456;
            RendererN2KObjects.CenterBoatScreen = false;
            // LoadWayPoint runs before Show and its BeginInvoke needs the window handle
            CreateHandle();
        }
        #endregion

        #region Funzioni e subroutines private
        /// <summary>
        /// Procedura di impostazione dei testi in lingua
        /// </summary>
        private void InitLanguage()
        {
            this.Text = LanguageStrings.FormNavigationWayPoint_Text;
            this.TextHtml = LanguageStrings.FormNavigationWayPoint_Text;

            thmHtmlLabel1.Text = LanguageStrings.FormNavigationWayPoint_thmHtmlLabel1;
            thmHtmlLabel2.Text = LanguageStrings.FormNavigationWayPoint_thmHtmlLabel2;
            thmHtmlLabel3.Text = LanguageStrings.FormNavigationWayPoint_thmHtmlLabel3;
            thmHtmlLabel4.Text = LanguageStrings.FormNavigationWayPoint_thmHtmlLabel4;
            thmHtmlLabel5.Text = LanguageStrings.FormNavigationWayPoint_thmHtmlLabel5;

            olvColumn2.Text = LanguageStrings.FormNavigationWayPoint_olvColumn2;

            btnRegisterPoint.Text = LanguageStrings.FormNavigationWayPoint_btnRegisterPoint;
            btnSaveCSV.Text = LanguageStrings.FormNavigationWayPoint_btnSaveCSV;
            btnSavePoint.Text = LanguageStrings.FormNavigationWayPoint_btnSavePoint;
            btnStopRegester.Text = LanguageStrings.FormNavigationWayPoint_btnStopRegister;
        }

        /// <summary>
        /// Procedura di gestione degli eventi di calcolo della distanza dall'imbarcazione
        /// </summary>
        private void Main_PositionRecive(object sender, EventArgs e)
        {
            // The handler updates controls, so the work is queued on the UI thread; LoadWayPoint
            // also calls it directly with null arguments, which are unused.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // Nothing is updated until a first fix exists.
                if (Main.CurrentCoordinate == null) return;

                double distance = Main.CurrentCoordinate.Distance(_Mark.Shape.Coordinate);

                if (Main.NavigationOffestGpsX !=0 || Main.NavigationOffestGpsY !=0)
                {
                    double headingRadians = Main.CurrentHeadingRadians;
                    // Builds a rotation by the heading followed by a translation to the GPS
                    // position, so the offset vector is turned with the boat and then placed at
                    // the antenna.
                    AffineTransformation affine = new AffineTransformation();
                    affine.compose(AffineTransformation.rotationInstance(headingRadians));
                    affine.compose(AffineTransformation.translationInstance(Main.CurrentCoordinate.X, Main.CurrentCoordinate.Y));
                    
                    // The offset is mapped to local (Y, -X); with heading 0, X = 1 and Y = 0, the
                    // point lands 1 m below the GPS position on the Y axis.
                    GeoPoint n3 = new GeoPoint(new Coordinate(Main.NavigationOffestGpsY, Main.NavigationOffestGpsX * -1));
                    n3.Apply(affine);

                    
                    // From here on, distance, recording and bearing all use the shifted point.
                    distance = n3.Coordinate.Distance(_Mark.Shape.Coordinate);
                    AddPointRegister(n3.Coordinate);                    

                    UpdateBearing(n3.Coordinate, distance);
                    
                }
                else
                {
                    AddPointRegister(Main.CurrentCoordinate);
                    UpdateBearing(Main.CurrentCoordinate, distance);
                }
                
                // Colour bands: 0.8 m is YellowGreen, 3.2 m is Yellow, and 5 m or more is
                // LightGray.
                if (distance <= 1)
                {
                    lblDistance.BackColor = System.Drawing.Color.YellowGreen;
                }
                else if (distance < 5)
                {
                    lblDistance.BackColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    lblDistance.BackColor = System.Drawing.Color.LightGray;
                }

                lblDistance.Text = "<b>" + distance.ToString("N", CultureInfo.CurrentCulture) + " m</b>";
                // Zoom uses the raw GPS coordinate, not the offset point.
                CheckZoom();
            }));
        }

        private void AddPointRegister(Coordinate point)
        {
            // While not recording, the call does nothing.
            if (!_PointsRecording) return;

            if (_points.Count > 0)
            {
                // A fix equal to the last stored one is skipped, so a stationary receiver adds no
                // repeated rows.
                if (point.Equals(new Coordinate(_points[_points.Count - 1].X, _points[_points.Count - 1].Y)))
                    return;
            }
            
            _points.Add(new PointRegister(point));
            _points[_points.Count - 1].UTC = Main.GPS_Sensor.UtcDateTime;

            // Arithmetic mean of all stored fixes, summed as divided terms; for (0,0) and (2,4) it
            // gives x = 0/2 + 2/2 = 1 and y = 2.
            double x = 0, y = 0;
            int n = _points.Count;
            foreach(PointRegister pr in _points)
            {
                x += pr.X/n;
                y += pr.Y / n;
            }

            // A fresh Mark is built on each new fix, so PointRegistered always holds the latest
            // mean.
            PointRegistered = new Mark();
            PointRegistered.Shape = new GeoPoint(x, y);

            double distance = _Mark.Shape.Coordinate.Distance(PointRegistered.Shape.Coordinate);

            lblMarkRegister.Text = string.Format("{0:N} - {1:N} - <b>dist. {2:N}</B>", PointRegistered.Shape.Coordinate.X,
                PointRegistered.Shape.Coordinate.Y, distance);

            // The mean moves with every fix, so every row's Delta is recomputed against it, not
            // only the newest row's.
            foreach (PointRegister pr in _points)
            {
                pr.Delta = PointRegistered.Shape.Coordinate.Distance(new Coordinate(pr.X, pr.Y));
            }

            dlvPoints.AddObject(_points[_points.Count - 1]);

            // Angle from the target to the mean, converted from radians to degrees.
            double bearingAnglePoint = it.Soldevia.FX.Geo.Algorithm.Angle.angle(_Mark.Shape.Coordinate, PointRegistered.Shape.Coordinate) * 180 / Math.PI;

            if (stakeout1.Visible)
            {
                stakeout1.ShowSecondBubble = true;
                // The radius is scaled by 10 against the stakeout's MaximumR of 100, so 10 m
                // reaches the edge; 2.5 m plots at 25.
                stakeout1.SecondBubblePosition = new PolarCoordinate((float)distance * 10, bearingAnglePoint, Azimuth.East, PolarCoordinateOrientation.MathCartesian);
            }
        }

        private void CheckZoom()
        {
            Envelope env;

            // If the mark or the boat is outside the displayed rectangle, the view zooms to the
            // box around both with a 1.15 factor, and the scale is held at no less than 100.
            if (!RendererN2KObjects.GeoController.GeoView.DisplayMBR.Contains(_Mark.Shape.Coordinate) ||
                !RendererN2KObjects.GeoController.GeoView.DisplayMBR.Contains(Main.CurrentCoordinate))
            {
                env = new Envelope(_Mark.Shape.Coordinate, Main.CurrentCoordinate);
                RendererN2KObjects.GeoController.SetZoom(env, 1.15);                

                if (RendererN2KObjects.GeoController.GeoView.DisplayScale <= 100)
                    RendererN2KObjects.GeoController.SetScale(100);
            }
            else
            {
                // When both are already visible, a scale of 100 or below means no further zoom-in.
                if (RendererN2KObjects.GeoController.GeoView.DisplayScale <= 100)
                    return;
                double DistanceX = Math.Abs(_Mark.Shape.Coordinate.X - Main.CurrentCoordinate.X);
                double DistanceY = Math.Abs(_Mark.Shape.Coordinate.Y - Main.CurrentCoordinate.Y);
                // Zooms in when the pair spans less than half the view on both axes; in a
                // 400-unit-wide view, a 150 X gap gives 0.375.
                if (DistanceX / RendererN2KObjects.GeoController.GeoView.DisplayMBR.Width < 0.5 &&
                    DistanceY / RendererN2KObjects.GeoController.GeoView.DisplayMBR.Height < 0.5)
                {
                    env = new Envelope(_Mark.Shape.Coordinate, Main.CurrentCoordinate);
                    RendererN2KObjects.GeoController.SetZoom(env, 1.15);
                    RendererN2KObjects.GeoController.SetScale(100);
                }
            }
        }

        /// <summary>
        /// Procedura di aggiornamento dell'angolo di scostamento
        /// </summary>
        private void UpdateBearing(Coordinate basePoint, double distance)
        {
            // Called from inside an already marshalled delegate, so this work is queued again and
            // runs after the caller finishes.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // No bearing is drawn until a previous fix exists.
                if (Main.PreviousCoordinate == null) return;

                double angleHeading = Main.CurrentHeading;
                
                // A point 10 units ahead along the heading (north-based, clockwise) gives the line
                // that the mark is compared against.
                PolarCoordinate polarHeading = new PolarCoordinate(10, angleHeading, Azimuth.North, PolarCoordinateOrientation.Clock);
                PointD cartesianHeading = polarHeading.ToCartesianPointD();
                Coordinate imaginaryPoint = new Coordinate(basePoint.X + cartesianHeading.X, basePoint.Y + cartesianHeading.Y);

                double distanceImaginaryPoint = imaginaryPoint.Distance(_Mark.Shape.Coordinate);
                double distanceImaginaryShip = basePoint.Distance(_Mark.Shape.Coordinate);
                double distanceImaginaryShipImaginaryPoint = imaginaryPoint.Distance(basePoint);

                // Following the usual JTS convention, 1 means counterclockwise (mark to the left),
                // -1 clockwise (right) and 0 on the line.
                int orientation = CGAlgorithms.OrientationIndex(basePoint, imaginaryPoint,
                    _Mark.Shape.Coordinate);

                string message;
                if (orientation == 1)
                {
                    // Law of cosines gives the angle at the boat between the heading and the mark;
                    // for boat (0,0), ahead (0,10) and mark (-10,0), cos = (100+100-200)/200 = 0,
                    // so 90°.
                    angleHeading = Math.Acos((Math.Pow(distanceImaginaryShip, 2) +
                        Math.Pow(distanceImaginaryShipImaginaryPoint, 2) -
                        Math.Pow(distanceImaginaryPoint, 2)) /
                        (2 * distanceImaginaryShip * distanceImaginaryShipImaginaryPoint)) * 180 / Math.PI;

                    message = string.Format(LanguageStrings.FormNavigationWayPoint_UpdateBearingLeft, 
                        angleHeading.ToString("N", CultureInfo.CurrentCulture));

                    // Left turns are stored clockwise for the compass, so 90° left becomes 270.
                    angleHeading = 360 - angleHeading;
                }
                else if (orientation == 0)
                {
                    message = LanguageStrings.FormNavigationWayPoint_UpdateBearing;

                    // When the mark lies on the line through the boat and the point ahead, the
                    // relative angle is 0.
                    angleHeading = 0;
                }
                else
                {
                    angleHeading = Math.Acos((Math.Pow(distanceImaginaryShip, 2) +
                        Math.Pow(distanceImaginaryShipImaginaryPoint, 2) -
                        Math.Pow(distanceImaginaryPoint, 2)) /
                        (2 * distanceImaginaryShip * distanceImaginaryShipImaginaryPoint)) * 180 / Math.PI;

                    message = string.Format(LanguageStrings.FormNavigationWayPoint_UpdateBearingRight, 
                        angleHeading.ToString("N", CultureInfo.CurrentCulture));
                }

                lblAngle.Text = message;

                // Within 10 m the stakeout replaces the compass and plots the boat's position
                // around the mark, using the same ×10 scale.
                if (distance <= 10)
                {
                    angleHeading = it.Soldevia.FX.Geo.Algorithm.Angle.angle(_Mark.Shape.Coordinate, basePoint) * 180 / Math.PI;

                    PolarCoordinate pc = new PolarCoordinate((float)distance * 10, angleHeading, Azimuth.East,
                        PolarCoordinateOrientation.MathCartesian);

                    if (!stakeout1.Visible)
                    {
                        stakeout1.Visible = true;
                        compass1.Visible = false;
                    }

                    stakeout1.BubblePosition = pc;
                }
                else
                {
                    if (!compass1.Visible)
                    {
                        compass1.Visible = true;
                        stakeout1.Visible = false;
                    }

                    // Beyond 10 m the compass shows the relative angle computed above, not a true
                    // bearing.
                    compass1.Value = new Azimuth(angleHeading);
                }
            }));
        }

        private void Main_DepthChanged(object sender, DistanceEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // Depth is shown bold, with two decimals in the current culture and no unit.
                lblDepht.Text = "<b>" + e.Distance.ToString("N", CultureInfo.CurrentCulture) + "</b>";
            }));
        }
        #endregion

        #region Funzioni e subroutines Pubbliche
        public void LoadWayPoint(Mark mark)
        {
            _Mark = mark;

            mRend = new IconRenderer();
            mRend.Icon = Resources.MarkSelected;
            
            // A previous icon is removed so reloading another mark leaves only one drawn.
            if (mDrawItem != null)
                RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mDrawItem.ID);
            mDrawItem = RendererN2KObjects.GeoController.AddTemporaryDrawItem(mark.Shape, mRend);

            // HTML layout: note on the first row, X - Y on the second.
            string message = "<table border=0 cellpadding=0 cellspacing=0 style=\"height:250px\">" +
                "<tr><td>{0}</td></tr>" +
                "<tr><td>{1} - {2}</td></tr></table>";
            
            message = string.Format(message, _Mark.Note, _Mark.Shape.Coordinate.X.ToString("N", CultureInfo.CurrentCulture),
                _Mark.Shape.Coordinate.Y.ToString("N", CultureInfo.CurrentCulture));
            lblWayPoint.Text = message;
           
            // Updates the labels at once instead of waiting for the next fix.
            Main_PositionRecive(null, null);

            RendererN2KObjects.GeoController.RefreshView();
        }

        #endregion

        #region Eventi modulo
        private void FormNavigationWayPoint_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches from Main's events so it no longer calls into the closed form.
            Main.DepthChanged -= Main_DepthChanged;
            Main.PositionRecive -= Main_PositionRecive;

            RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(mDrawItem.ID);
            RendererN2KObjects.GeoController.RefreshView();
        }
        
        private void txtDeltaX_Validated(object sender, EventArgs e)
        {
            // Empty or unparsable text leaves the stored offset unchanged; with a comma-decimal
            // culture, "1,5" is stored as 1.5.
            if (txtDeltaX.Text == "") return;

            double value;
            if (!double.TryParse(txtDeltaX.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value)) return;
            // The next position event reads the new offset from Main.
            Main.NavigationOffestGpsX = value;
        }

        private void txtDeltaY_Validated(object sender, EventArgs e)
        {
            if (txtDeltaY.Text == "") return;

            double value;
            if (!double.TryParse(txtDeltaY.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value)) return;
            Main.NavigationOffestGpsY = value;
        }

        /// <summary>
        /// Enter applies the value at once, the same way as validation.
        /// </summary>
        private void txtDeltaY_EnterPress()
        {
            txtDeltaY_Validated(null, null);
        }

        private void txtDeltaX_EnterPress()
        {
            txtDeltaX_Validated(null, null);
        }
        #endregion

        private void btnRegisterPoint_Click(object sender, EventArgs e)
        {
            // Recording can start only once, because the button is then hidden.
            if (!_PointsRecording)
            {
                _points = new List<PointRegister>();
                _PointsRecording = true;
                btnRegisterPoint.Visible = false;
                this.Width = 918;
            }
        }

        private void btnStopRegester_Click(object sender, EventArgs e)
        {
            // The button's Kind doubles as state: Exclamation means recording is running and a
            // click pauses it, any other Kind resumes it.
            if(btnStopRegester.Kind == eButtonStandard.Exclamation)
            {
                btnStopRegester.Kind = eButtonStandard.Delete;
                btnStopRegester.Text = LanguageStrings.FormNavigationWayPoint_btnStopRegister2;
                _PointsRecording = false;
            }
            else
            {
                btnStopRegester.Kind = eButtonStandard.Exclamation;
                btnStopRegester.Text = LanguageStrings.FormNavigationWayPoint_btnStopRegister;
                _PointsRecording = true;
            }
        }

        private void btnSavePoint_Click(object sender, EventArgs e)
        {
            // Saving ends recording. PointRegistered exists only after at least one point has been
            // recorded; before that, saving does nothing.
            if (PointRegistered == null) return;
            _PointsRecording = false;

            // Gets a new id and a number from the project, and its note is the target's note plus
            // " [reg]"; the project XML is written straight away.
            PointRegistered.Id = IdGenerator.GenerateString32();
            PointRegistered.Number = Main.CurrentProject.GetMaxMarkNumber();
            PointRegistered.Note = _Mark.Note + " [reg]";

            Main.CurrentProject.AddMark(PointRegistered);
            Main.CurrentProject.SaveXML();

            RendererN2KObjects.GeoController.RefreshView();

            // Narrows the form to hide the recording panels again.
            this.Width = 459;
        }

        private void btnSaveCSV_Click(object sender, EventArgs e)
        {
            // Does nothing if there are no rows or the dialog is cancelled.
            if (dlvPoints.Items.Count == 0)
                return;

            if (saveFileGrid.ShowDialog() != DialogResult.OK)
                return;

            // Format is chosen by the file name's ending, ignoring case: "punti.CSV" goes to CSV,
            // and any other ending writes nothing.
            if(saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length-3).ToLower() == "xls")
            {
                Cursor.Current = Cursors.WaitCursor;
                // Excel export also receives the target's note.
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridExcel(dlvPoints, true, _Mark.Note, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 4).ToLower() == "html")
            {
                Cursor.Current = Cursors.WaitCursor;
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridHtml(dlvPoints, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
            else if (saveFileGrid.FileName.Substring(saveFileGrid.FileName.Length - 3).ToLower() == "csv")
            {
                Cursor.Current = Cursors.WaitCursor;
                it.Soldevia.FX.Windows.Forms.ListView.ListViewExport.ExportGridCSV(dlvPoints, saveFileGrid.FileName);
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
