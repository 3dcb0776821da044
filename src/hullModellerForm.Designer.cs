using System;
using System.Drawing;
using System.Windows.Forms;

namespace paraCraft2
{
    partial class hullModellerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.tabPage6 = new TabPage();
            this.tabPage7 = new TabPage();
            this.label1 = new Label();
            this.hullLengthInput = new TextBox();
            this.hullLength_label = new Label();
            this.label2 = new Label();
            this.maxBeamInput = new TextBox();
            this.maxBeam_label = new Label();
            this.label3 = new Label();
            this.stemHeightInput = new TextBox();
            this.stemHeight_label = new Label();
            this.label4 = new Label();
            this.forefoot_input = new TextBox();
            this.forefootBar = new TrackBar();
            this.label5 = new Label();
            this.rocker_input = new TextBox();
            this.rockerAngleBar = new TrackBar();
            this.label6 = new Label();
            this.stemAngle_input = new TextBox();
            this.stemAngleBar = new TrackBar();
            this.label7 = new Label();
            this.beamAtTransom_input = new TextBox();
            this.transomBeamBar = new TrackBar();
            this.label8 = new Label();
            this.maxbeamPos_input = new TextBox();
            this.maxBeamPosBar = new TrackBar();
            this.label9 = new Label();
            this.sheerHeightAtTransom_input = new TextBox();
            this.transomHeightBar = new TrackBar();
            this.label10 = new Label();
            this.bowFullness_input = new TextBox();
            this.bowFullnessBar = new TrackBar();
            this.straightStemOption = new CheckBox();
            this.forefootVer2_check = new CheckBox();
            this.label11 = new Label();
            this.lc_input = new TextBox();
            this.chineLengthBar = new TrackBar();
            this.label12 = new Label();
            this.chineHeight_input = new TextBox();
            this.chineHeightBar = new TrackBar();
            this.label13 = new Label();
            this.chineBeam_input = new TextBox();
            this.chineBeamBar = new TrackBar();
            this.label14 = new Label();
            this.chineFlat_input = new TextBox();
            this.chineFlatBar = new TrackBar();
            this.label15 = new Label();
            this.chineAngle_input = new TextBox();
            this.chineAngleBar = new TrackBar();
            this.label16 = new Label();
            this.chineFullness_input = new TextBox();
            this.chineFullnessBar = new TrackBar();
            this.label17 = new Label();
            this.bx_input = new TextBox();
            this.bxBar = new TrackBar();
            this.label18 = new Label();
            this.bxLocation_input = new TextBox();
            this.bxLocationBar = new TrackBar();
            this.label19 = new Label();
            this.beta_input = new TextBox();
            this.betaBar = new TrackBar();
            this.chineVer_check = new CheckBox();
            this.sideIsCurved_option = new CheckBox();
            this.label20 = new Label();
            this.sideCurvatureYFactor_input = new TextBox();
            this.sideCurvatureYBar = new TrackBar();
            this.label21 = new Label();
            this.sideCurvatureZFactor_input = new TextBox();
            this.sideCurvatureZBar = new TrackBar();
            this.sideHasChine_option = new CheckBox();
            this.label22 = new Label();
            this.sideChineWidth_input = new TextBox();
            this.sideChine_label = new Label();
            this.label23 = new Label();
            this.sideChineDepth_input = new TextBox();
            this.sideChineDepthBar = new TrackBar();
            this.step_option = new CheckBox();
            this.label24 = new Label();
            this.stepPos_input = new TextBox();
            this.stepPosition_bar = new TrackBar();
            this.label25 = new Label();
            this.stepDepth_input = new TextBox();
            this.stepDepth_bar = new TrackBar();
            this.label26 = new Label();
            this.stepAngle_input = new TextBox();
            this.stepAngle_bar = new TrackBar();
            this.bowThruster_option = new CheckBox();
            this.label27 = new Label();
            this.tunnelDiameter_input = new TextBox();
            this.tunnel_label = new Label();
            this.label28 = new Label();
            this.thrusterLongPos_input = new TextBox();
            this.thrusterLongPos_bar = new TrackBar();
            this.label29 = new Label();
            this.thrusterVerticalPos_input = new TextBox();
            this.thrusterVerticalPos_bar = new TrackBar();
            this.propOption = new CheckBox();
            this.label30 = new Label();
            this.shaftAngle_input = new TextBox();
            this.label31 = new Label();
            this.propDiameter_input = new TextBox();
            this.discDiameter_label = new Label();
            this.label32 = new Label();
            this.propDistFromTransom_input = new TextBox();
            this.propDistFromTransom_label = new Label();
            this.label33 = new Label();
            this.propDistFromCL_input = new TextBox();
            this.propDistFromCL_label = new Label();
            this.label34 = new Label();
            this.propHubZ_input = new TextBox();
            this.hubZ_label = new Label();
            this.label35 = new Label();
            this.shaftDiameter_input = new TextBox();
            this.propShaftDiam_label = new Label();
            this.label36 = new Label();
            this.discThickness_input = new TextBox();
            this.discThickness_label = new Label();
            this.rudders_option = new CheckBox();
            this.label37 = new Label();
            this.bladeChord_input = new TextBox();
            this.chord_label = new Label();
            this.label38 = new Label();
            this.bladeSpan_input = new TextBox();
            this.span_label = new Label();
            this.label39 = new Label();
            this.rudderBalance_input = new TextBox();
            this.label40 = new Label();
            this.rudderRake_input = new TextBox();
            this.label41 = new Label();
            this.rudderRadius_input = new TextBox();
            this.radius_label = new Label();
            this.label42 = new Label();
            this.ruddersDistFromTransom_input = new TextBox();
            this.distFromTransom_label = new Label();
            this.label43 = new Label();
            this.ruddersDistFromCL_input = new TextBox();
            this.distFromCL_label = new Label();
            this.label44 = new Label();
            this.bladeThickness_input = new TextBox();
            this.bladeThickness_label = new Label();
            this.label45 = new Label();
            this.rudderShaftDiameter_input = new TextBox();
            this.shaftDiameter_label = new Label();
            this.label46 = new Label();
            this.shaftLength_input = new TextBox();
            this.shaftLength_label = new Label();
            this.showCurves_option = new CheckBox();
            this.showSurfaces_option = new CheckBox();
            this.halfModel_option = new CheckBox();
            this.srfcolor_button = new Button();
            this.label47 = new Label();
            this.transparency_bar = new TrackBar();
            this.stations_option = new CheckBox();
            this.numOfStations_label = new Label();
            this.numOfStations_input = new TextBox();
            this.stationsColor_button = new Button();
            this.stationsAccrossModel_option = new RadioButton();
            this.stationsAccrossWL_option = new RadioButton();
            this.waterlines_option = new CheckBox();
            this.waterlineSpacing_label = new Label();
            this.waterlineDistance_input = new TextBox();
            this.waterlineColor_button = new Button();
            this.buttocks_option = new CheckBox();
            this.buttockSpacing_label = new Label();
            this.buttockDistance_input = new TextBox();
            this.buttockColor_button = new Button();
            this.gaussMap_option = new CheckBox();
            this.autoRange_option = new CheckBox();
            this.label48 = new Label();
            this.gaussMin_input = new TextBox();
            this.label49 = new Label();
            this.gaussMax_input = new TextBox();
            this.label50 = new Label();
            this.parametersCombo = new ComboBox();
            this.label51 = new Label();
            this.minLimitBox = new TextBox();
            this.label52 = new Label();
            this.maxLimitBox = new TextBox();
            this.applyLimits_button = new Button();
            this.resetLimits_button = new Button();
            this.label53 = new Label();
            this.hulldim_report = new TextBox();
            this.label56 = new Label();
            this.units_option = new ComboBox();
            this.drawGeometry_button = new Button();
            this.hydrostatics_button = new Button();
            this.save_button = new Button();
            this.load_button = new Button();
            this.about_button = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Location = new Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(480, 464);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.AddRange(new Control[] {
            this.label1,
            this.hullLengthInput,
            this.hullLength_label,
            this.label2,
            this.maxBeamInput,
            this.maxBeam_label,
            this.label3,
            this.stemHeightInput,
            this.stemHeight_label,
            this.label4,
            this.forefoot_input,
            this.forefootBar,
            this.label5,
            this.rocker_input,
            this.rockerAngleBar,
            this.label6,
            this.stemAngle_input,
            this.stemAngleBar,
            this.label7,
            this.beamAtTransom_input,
            this.transomBeamBar,
            this.label8,
            this.maxbeamPos_input,
            this.maxBeamPosBar,
            this.label9,
            this.sheerHeightAtTransom_input,
            this.transomHeightBar,
            this.label10,
            this.bowFullness_input,
            this.bowFullnessBar,
            this.straightStemOption,
            this.forefootVer2_check});
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Hull";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.AddRange(new Control[] {
            this.label11,
            this.lc_input,
            this.chineLengthBar,
            this.label12,
            this.chineHeight_input,
            this.chineHeightBar,
            this.label13,
            this.chineBeam_input,
            this.chineBeamBar,
            this.label14,
            this.chineFlat_input,
            this.chineFlatBar,
            this.label15,
            this.chineAngle_input,
            this.chineAngleBar,
            this.label16,
            this.chineFullness_input,
            this.chineFullnessBar,
            this.label17,
            this.bx_input,
            this.bxBar,
            this.label18,
            this.bxLocation_input,
            this.bxLocationBar,
            this.label19,
            this.beta_input,
            this.betaBar,
            this.chineVer_check});
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Chines";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.AddRange(new Control[] {
            this.sideIsCurved_option,
            this.label20,
            this.sideCurvatureYFactor_input,
            this.sideCurvatureYBar,
            this.label21,
            this.sideCurvatureZFactor_input,
            this.sideCurvatureZBar,
            this.sideHasChine_option,
            this.label22,
            this.sideChineWidth_input,
            this.sideChine_label,
            this.label23,
            this.sideChineDepth_input,
            this.sideChineDepthBar,
            this.step_option,
            this.label24,
            this.stepPos_input,
            this.stepPosition_bar,
            this.label25,
            this.stepDepth_input,
            this.stepDepth_bar,
            this.label26,
            this.stepAngle_input,
            this.stepAngle_bar});
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Side";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.AddRange(new Control[] {
            this.bowThruster_option,
            this.label27,
            this.tunnelDiameter_input,
            this.tunnel_label,
            this.label28,
            this.thrusterLongPos_input,
            this.thrusterLongPos_bar,
            this.label29,
            this.thrusterVerticalPos_input,
            this.thrusterVerticalPos_bar,
            this.propOption,
            this.label30,
            this.shaftAngle_input,
            this.label31,
            this.propDiameter_input,
            this.discDiameter_label,
            this.label32,
            this.propDistFromTransom_input,
            this.propDistFromTransom_label,
            this.label33,
            this.propDistFromCL_input,
            this.propDistFromCL_label,
            this.label34,
            this.propHubZ_input,
            this.hubZ_label,
            this.label35,
            this.shaftDiameter_input,
            this.propShaftDiam_label,
            this.label36,
            this.discThickness_input,
            this.discThickness_label});
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Propulsion";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.AddRange(new Control[] {
            this.rudders_option,
            this.label37,
            this.bladeChord_input,
            this.chord_label,
            this.label38,
            this.bladeSpan_input,
            this.span_label,
            this.label39,
            this.rudderBalance_input,
            this.label40,
            this.rudderRake_input,
            this.label41,
            this.rudderRadius_input,
            this.radius_label,
            this.label42,
            this.ruddersDistFromTransom_input,
            this.distFromTransom_label,
            this.label43,
            this.ruddersDistFromCL_input,
            this.distFromCL_label,
            this.label44,
            this.bladeThickness_input,
            this.bladeThickness_label,
            this.label45,
            this.rudderShaftDiameter_input,
            this.shaftDiameter_label,
            this.label46,
            this.shaftLength_input,
            this.shaftLength_label});
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "Rudders";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.AddRange(new Control[] {
            this.showCurves_option,
            this.showSurfaces_option,
            this.halfModel_option,
            this.srfcolor_button,
            this.label47,
            this.transparency_bar,
            this.stations_option,
            this.numOfStations_label,
            this.numOfStations_input,
            this.stationsColor_button,
            this.stationsAccrossModel_option,
            this.stationsAccrossWL_option,
            this.waterlines_option,
            this.waterlineSpacing_label,
            this.waterlineDistance_input,
            this.waterlineColor_button,
            this.buttocks_option,
            this.buttockSpacing_label,
            this.buttockDistance_input,
            this.buttockColor_button,
            this.gaussMap_option,
            this.autoRange_option,
            this.label48,
            this.gaussMin_input,
            this.label49,
            this.gaussMax_input});
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "Display";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.AddRange(new Control[] {
            this.label50,
            this.parametersCombo,
            this.label51,
            this.minLimitBox,
            this.label52,
            this.maxLimitBox,
            this.applyLimits_button,
            this.resetLimits_button});
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "Limits";
            // 
            // tabPage1 controls
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 13);
            this.label1.Name = "label1";
            this.label1.Text = "Hull length";
            this.hullLengthInput.Location = new Point(190, 10);
            this.hullLengthInput.Name = "hullLengthInput";
            this.hullLengthInput.Text = "10";
            this.hullLengthInput.Leave += new EventHandler(this.inputBoxHandler);
            this.hullLength_label.Location = new Point(292, 13);
            this.hullLength_label.Name = "hullLength_label";
            this.hullLength_label.Text = "m";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Max. beam";
            this.maxBeamInput.Location = new Point(190, 40);
            this.maxBeamInput.Name = "maxBeamInput";
            this.maxBeamInput.Text = "3.2";
            this.maxBeamInput.Leave += new EventHandler(this.inputBoxHandler);
            this.maxBeam_label.Location = new Point(292, 43);
            this.maxBeam_label.Name = "maxBeam_label";
            this.maxBeam_label.Text = "m";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 73);
            this.label3.Name = "label3";
            this.label3.Text = "Stem height";
            this.stemHeightInput.Location = new Point(190, 70);
            this.stemHeightInput.Name = "stemHeightInput";
            this.stemHeightInput.Text = "2";
            this.stemHeightInput.Leave += new EventHandler(this.inputBoxHandler);
            this.stemHeight_label.Location = new Point(292, 73);
            this.stemHeight_label.Name = "stemHeight_label";
            this.stemHeight_label.Text = "m";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 103);
            this.label4.Name = "label4";
            this.label4.Text = "Forefoot position (% length)";
            this.forefoot_input.Location = new Point(190, 100);
            this.forefoot_input.Name = "forefoot_input";
            this.forefoot_input.Text = "80";
            this.forefoot_input.Leave += new EventHandler(this.inputBoxHandler);
            this.forefootBar.AutoSize = false;
            this.forefootBar.Location = new Point(310, 98);
            this.forefootBar.Maximum = 1000;
            this.forefootBar.Minimum = 600;
            this.forefootBar.Name = "forefootBar";
            this.forefootBar.Size = new Size(156, 26);
            this.forefootBar.TickStyle = TickStyle.None;
            this.forefootBar.Value = 800;
            this.forefootBar.Scroll += new EventHandler(this.barHandler);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 133);
            this.label5.Name = "label5";
            this.label5.Text = "Rocker angle (deg)";
            this.rocker_input.Location = new Point(190, 130);
            this.rocker_input.Name = "rocker_input";
            this.rocker_input.Text = "0";
            this.rocker_input.Leave += new EventHandler(this.inputBoxHandler);
            this.rockerAngleBar.AutoSize = false;
            this.rockerAngleBar.Location = new Point(310, 128);
            this.rockerAngleBar.Maximum = 50;
            this.rockerAngleBar.Minimum = -50;
            this.rockerAngleBar.Name = "rockerAngleBar";
            this.rockerAngleBar.Size = new Size(156, 26);
            this.rockerAngleBar.TickStyle = TickStyle.None;
            this.rockerAngleBar.Scroll += new EventHandler(this.barHandler);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 163);
            this.label6.Name = "label6";
            this.label6.Text = "Stem angle (deg)";
            this.stemAngle_input.Location = new Point(190, 160);
            this.stemAngle_input.Name = "stemAngle_input";
            this.stemAngle_input.Text = "60";
            this.stemAngle_input.Leave += new EventHandler(this.inputBoxHandler);
            this.stemAngleBar.AutoSize = false;
            this.stemAngleBar.Location = new Point(310, 158);
            this.stemAngleBar.Maximum = 900;
            this.stemAngleBar.Minimum = 350;
            this.stemAngleBar.Name = "stemAngleBar";
            this.stemAngleBar.Size = new Size(156, 26);
            this.stemAngleBar.TickStyle = TickStyle.None;
            this.stemAngleBar.Value = 600;
            this.stemAngleBar.Scroll += new EventHandler(this.barHandler);
            this.label7.AutoSize = true;
            this.label7.Location = new Point(6, 193);
            this.label7.Name = "label7";
            this.label7.Text = "Beam at transom (% max. beam)";
            this.beamAtTransom_input.Location = new Point(190, 190);
            this.beamAtTransom_input.Name = "beamAtTransom_input";
            this.beamAtTransom_input.Text = "90";
            this.beamAtTransom_input.Leave += new EventHandler(this.inputBoxHandler);
            this.transomBeamBar.AutoSize = false;
            this.transomBeamBar.Location = new Point(310, 188);
            this.transomBeamBar.Maximum = 1000;
            this.transomBeamBar.Minimum = 800;
            this.transomBeamBar.Name = "transomBeamBar";
            this.transomBeamBar.Size = new Size(156, 26);
            this.transomBeamBar.TickStyle = TickStyle.None;
            this.transomBeamBar.Value = 900;
            this.transomBeamBar.Scroll += new EventHandler(this.barHandler);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 223);
            this.label8.Name = "label8";
            this.label8.Text = "Max. beam position (% length)";
            this.maxbeamPos_input.Location = new Point(190, 220);
            this.maxbeamPos_input.Name = "maxbeamPos_input";
            this.maxbeamPos_input.Text = "60";
            this.maxbeamPos_input.Leave += new EventHandler(this.inputBoxHandler);
            this.maxBeamPosBar.AutoSize = false;
            this.maxBeamPosBar.Location = new Point(310, 218);
            this.maxBeamPosBar.Maximum = 850;
            this.maxBeamPosBar.Minimum = 500;
            this.maxBeamPosBar.Name = "maxBeamPosBar";
            this.maxBeamPosBar.Size = new Size(156, 26);
            this.maxBeamPosBar.TickStyle = TickStyle.None;
            this.maxBeamPosBar.Value = 600;
            this.maxBeamPosBar.Scroll += new EventHandler(this.barHandler);
            this.label9.AutoSize = true;
            this.label9.Location = new Point(6, 253);
            this.label9.Name = "label9";
            this.label9.Text = "Sheer height at transom (% stem)";
            this.sheerHeightAtTransom_input.Location = new Point(190, 250);
            this.sheerHeightAtTransom_input.Name = "sheerHeightAtTransom_input";
            this.sheerHeightAtTransom_input.Text = "60";
            this.sheerHeightAtTransom_input.Leave += new EventHandler(this.inputBoxHandler);
            this.transomHeightBar.AutoSize = false;
            this.transomHeightBar.Location = new Point(310, 248);
            this.transomHeightBar.Maximum = 1000;
            this.transomHeightBar.Minimum = 500;
            this.transomHeightBar.Name = "transomHeightBar";
            this.transomHeightBar.Size = new Size(156, 26);
            this.transomHeightBar.TickStyle = TickStyle.None;
            this.transomHeightBar.Value = 600;
            this.transomHeightBar.Scroll += new EventHandler(this.barHandler);
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 283);
            this.label10.Name = "label10";
            this.label10.Text = "Bow fullness (%)";
            this.bowFullness_input.Location = new Point(190, 280);
            this.bowFullness_input.Name = "bowFullness_input";
            this.bowFullness_input.Text = "65";
            this.bowFullness_input.Leave += new EventHandler(this.inputBoxHandler);
            this.bowFullnessBar.AutoSize = false;
            this.bowFullnessBar.Location = new Point(310, 278);
            this.bowFullnessBar.Maximum = 800;
            this.bowFullnessBar.Minimum = 500;
            this.bowFullnessBar.Name = "bowFullnessBar";
            this.bowFullnessBar.Size = new Size(156, 26);
            this.bowFullnessBar.TickStyle = TickStyle.None;
            this.bowFullnessBar.Value = 650;
            this.bowFullnessBar.Scroll += new EventHandler(this.barHandler);
            this.straightStemOption.AutoSize = true;
            this.straightStemOption.Location = new Point(6, 312);
            this.straightStemOption.Name = "straightStemOption";
            this.straightStemOption.Text = "Straight stem";
            this.straightStemOption.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.forefootVer2_check.AutoSize = true;
            this.forefootVer2_check.Location = new Point(196, 312);
            this.forefootVer2_check.Name = "forefootVer2_check";
            this.forefootVer2_check.Text = "Forefoot version 2";
            this.forefootVer2_check.CheckedChanged += new EventHandler(this.forefootVer2_check_CheckedChanged);
            // 
            // tabPage2 controls
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 13);
            this.label11.Name = "label11";
            this.label11.Text = "Chine length (% length)";
            this.lc_input.Location = new Point(190, 10);
            this.lc_input.Name = "lc_input";
            this.lc_input.Text = "90";
            this.lc_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineLengthBar.AutoSize = false;
            this.chineLengthBar.Location = new Point(310, 8);
            this.chineLengthBar.Maximum = 1000;
            this.chineLengthBar.Minimum = 800;
            this.chineLengthBar.Name = "chineLengthBar";
            this.chineLengthBar.Size = new Size(156, 26);
            this.chineLengthBar.TickStyle = TickStyle.None;
            this.chineLengthBar.Value = 900;
            this.chineLengthBar.Scroll += new EventHandler(this.barHandler);
            this.label12.AutoSize = true;
            this.label12.Location = new Point(6, 43);
            this.label12.Name = "label12";
            this.label12.Text = "Chine height at stem (% stem)";
            this.chineHeight_input.Location = new Point(190, 40);
            this.chineHeight_input.Name = "chineHeight_input";
            this.chineHeight_input.Text = "50";
            this.chineHeight_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineHeightBar.AutoSize = false;
            this.chineHeightBar.Location = new Point(310, 38);
            this.chineHeightBar.Maximum = 900;
            this.chineHeightBar.Minimum = 300;
            this.chineHeightBar.Name = "chineHeightBar";
            this.chineHeightBar.Size = new Size(156, 26);
            this.chineHeightBar.TickStyle = TickStyle.None;
            this.chineHeightBar.Value = 500;
            this.chineHeightBar.Scroll += new EventHandler(this.barHandler);
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 73);
            this.label13.Name = "label13";
            this.label13.Text = "Chine beam (% transom beam)";
            this.chineBeam_input.Location = new Point(190, 70);
            this.chineBeam_input.Name = "chineBeam_input";
            this.chineBeam_input.Text = "90";
            this.chineBeam_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineBeamBar.AutoSize = false;
            this.chineBeamBar.Location = new Point(310, 68);
            this.chineBeamBar.Maximum = 1000;
            this.chineBeamBar.Minimum = 800;
            this.chineBeamBar.Name = "chineBeamBar";
            this.chineBeamBar.Size = new Size(156, 26);
            this.chineBeamBar.TickStyle = TickStyle.None;
            this.chineBeamBar.Value = 900;
            this.chineBeamBar.Scroll += new EventHandler(this.barHandler);
            this.label14.AutoSize = true;
            this.label14.Location = new Point(6, 103);
            this.label14.Name = "label14";
            this.label14.Text = "Chine flat (% chine beam)";
            this.chineFlat_input.Location = new Point(190, 100);
            this.chineFlat_input.Name = "chineFlat_input";
            this.chineFlat_input.Text = "4.5";
            this.chineFlat_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineFlatBar.AutoSize = false;
            this.chineFlatBar.Location = new Point(310, 98);
            this.chineFlatBar.Maximum = 500;
            this.chineFlatBar.Minimum = 400;
            this.chineFlatBar.Name = "chineFlatBar";
            this.chineFlatBar.Size = new Size(156, 26);
            this.chineFlatBar.TickStyle = TickStyle.None;
            this.chineFlatBar.Value = 450;
            this.chineFlatBar.Scroll += new EventHandler(this.barHandler);
            this.label15.AutoSize = true;
            this.label15.Location = new Point(6, 133);
            this.label15.Name = "label15";
            this.label15.Text = "Chine angle (deg)";
            this.chineAngle_input.Location = new Point(190, 130);
            this.chineAngle_input.Name = "chineAngle_input";
            this.chineAngle_input.Text = "0";
            this.chineAngle_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineAngleBar.AutoSize = false;
            this.chineAngleBar.Location = new Point(310, 128);
            this.chineAngleBar.Maximum = 50;
            this.chineAngleBar.Minimum = -50;
            this.chineAngleBar.Name = "chineAngleBar";
            this.chineAngleBar.Size = new Size(156, 26);
            this.chineAngleBar.TickStyle = TickStyle.None;
            this.chineAngleBar.Scroll += new EventHandler(this.barHandler);
            this.label16.AutoSize = true;
            this.label16.Location = new Point(6, 163);
            this.label16.Name = "label16";
            this.label16.Text = "Chine fullness (%)";
            this.chineFullness_input.Location = new Point(190, 160);
            this.chineFullness_input.Name = "chineFullness_input";
            this.chineFullness_input.Text = "70";
            this.chineFullness_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chineFullnessBar.AutoSize = false;
            this.chineFullnessBar.Location = new Point(310, 158);
            this.chineFullnessBar.Maximum = 900;
            this.chineFullnessBar.Minimum = 500;
            this.chineFullnessBar.Name = "chineFullnessBar";
            this.chineFullnessBar.Size = new Size(156, 26);
            this.chineFullnessBar.TickStyle = TickStyle.None;
            this.chineFullnessBar.Value = 700;
            this.chineFullnessBar.Scroll += new EventHandler(this.barHandler);
            this.label17.AutoSize = true;
            this.label17.Location = new Point(6, 193);
            this.label17.Name = "label17";
            this.label17.Text = "Deadrise at x location (deg)";
            this.bx_input.Location = new Point(190, 190);
            this.bx_input.Name = "bx_input";
            this.bx_input.Text = "20";
            this.bx_input.Leave += new EventHandler(this.inputBoxHandler);
            this.bxBar.AutoSize = false;
            this.bxBar.Location = new Point(310, 188);
            this.bxBar.Maximum = 350;
            this.bxBar.Minimum = 100;
            this.bxBar.Name = "bxBar";
            this.bxBar.Size = new Size(156, 26);
            this.bxBar.TickStyle = TickStyle.None;
            this.bxBar.Value = 200;
            this.bxBar.Scroll += new EventHandler(this.barHandler);
            this.label18.AutoSize = true;
            this.label18.Location = new Point(6, 223);
            this.label18.Name = "label18";
            this.label18.Text = "x location (% chine length)";
            this.bxLocation_input.Location = new Point(190, 220);
            this.bxLocation_input.Name = "bxLocation_input";
            this.bxLocation_input.Text = "50";
            this.bxLocation_input.Leave += new EventHandler(this.inputBoxHandler);
            this.bxLocationBar.AutoSize = false;
            this.bxLocationBar.Location = new Point(310, 218);
            this.bxLocationBar.Maximum = 600;
            this.bxLocationBar.Minimum = 300;
            this.bxLocationBar.Name = "bxLocationBar";
            this.bxLocationBar.Size = new Size(156, 26);
            this.bxLocationBar.TickStyle = TickStyle.None;
            this.bxLocationBar.Value = 500;
            this.bxLocationBar.Scroll += new EventHandler(this.barHandler);
            this.label19.AutoSize = true;
            this.label19.Location = new Point(6, 253);
            this.label19.Name = "label19";
            this.label19.Text = "Deadrise at transom (deg)";
            this.beta_input.Location = new Point(190, 250);
            this.beta_input.Name = "beta_input";
            this.beta_input.Text = "15";
            this.beta_input.Leave += new EventHandler(this.inputBoxHandler);
            this.betaBar.AutoSize = false;
            this.betaBar.Location = new Point(310, 248);
            this.betaBar.Maximum = 350;
            this.betaBar.Minimum = 100;
            this.betaBar.Name = "betaBar";
            this.betaBar.Size = new Size(156, 26);
            this.betaBar.TickStyle = TickStyle.None;
            this.betaBar.Value = 150;
            this.betaBar.Scroll += new EventHandler(this.barHandler);
            this.chineVer_check.AutoSize = true;
            this.chineVer_check.Location = new Point(6, 282);
            this.chineVer_check.Name = "chineVer_check";
            this.chineVer_check.Text = "Chine version 2";
            this.chineVer_check.CheckedChanged += new EventHandler(this.chineVer_check_CheckedChanged);
            // 
            // tabPage3 controls
            // 
            this.sideIsCurved_option.AutoSize = true;
            this.sideIsCurved_option.Location = new Point(6, 12);
            this.sideIsCurved_option.Name = "sideIsCurved_option";
            this.sideIsCurved_option.Text = "Curved side";
            this.sideIsCurved_option.CheckedChanged += new EventHandler(this.sideCurvatureOptionHandler);
            this.label20.AutoSize = true;
            this.label20.Location = new Point(6, 43);
            this.label20.Name = "label20";
            this.label20.Text = "Side curvature Y (%)";
            this.sideCurvatureYFactor_input.Location = new Point(190, 40);
            this.sideCurvatureYFactor_input.Name = "sideCurvatureYFactor_input";
            this.sideCurvatureYFactor_input.Text = "2";
            this.sideCurvatureYFactor_input.Leave += new EventHandler(this.inputBoxHandler);
            this.sideCurvatureYBar.AutoSize = false;
            this.sideCurvatureYBar.Location = new Point(310, 38);
            this.sideCurvatureYBar.Maximum = 50;
            this.sideCurvatureYBar.Name = "sideCurvatureYBar";
            this.sideCurvatureYBar.Size = new Size(156, 26);
            this.sideCurvatureYBar.TickStyle = TickStyle.None;
            this.sideCurvatureYBar.Value = 20;
            this.sideCurvatureYBar.Scroll += new EventHandler(this.barHandler);
            this.label21.AutoSize = true;
            this.label21.Location = new Point(6, 73);
            this.label21.Name = "label21";
            this.label21.Text = "Side curvature Z (%)";
            this.sideCurvatureZFactor_input.Location = new Point(190, 70);
            this.sideCurvatureZFactor_input.Name = "sideCurvatureZFactor_input";
            this.sideCurvatureZFactor_input.Text = "0";
            this.sideCurvatureZFactor_input.Leave += new EventHandler(this.inputBoxHandler);
            this.sideCurvatureZBar.AutoSize = false;
            this.sideCurvatureZBar.Location = new Point(310, 68);
            this.sideCurvatureZBar.Maximum = 200;
            this.sideCurvatureZBar.Minimum = -200;
            this.sideCurvatureZBar.Name = "sideCurvatureZBar";
            this.sideCurvatureZBar.Size = new Size(156, 26);
            this.sideCurvatureZBar.TickStyle = TickStyle.None;
            this.sideCurvatureZBar.Scroll += new EventHandler(this.barHandler);
            this.sideHasChine_option.AutoSize = true;
            this.sideHasChine_option.Location = new Point(6, 102);
            this.sideHasChine_option.Name = "sideHasChine_option";
            this.sideHasChine_option.Text = "Side chine";
            this.sideHasChine_option.CheckedChanged += new EventHandler(this.sideChineOptionHandler);
            this.label22.AutoSize = true;
            this.label22.Location = new Point(6, 133);
            this.label22.Name = "label22";
            this.label22.Text = "Side chine width";
            this.sideChineWidth_input.Location = new Point(190, 130);
            this.sideChineWidth_input.Name = "sideChineWidth_input";
            this.sideChineWidth_input.Text = "0.05";
            this.sideChineWidth_input.Leave += new EventHandler(this.inputBoxHandler);
            this.sideChine_label.Location = new Point(292, 133);
            this.sideChine_label.Name = "sideChine_label";
            this.sideChine_label.Text = "m";
            this.label23.AutoSize = true;
            this.label23.Location = new Point(6, 163);
            this.label23.Name = "label23";
            this.label23.Text = "Side chine depth (% side)";
            this.sideChineDepth_input.Location = new Point(190, 160);
            this.sideChineDepth_input.Name = "sideChineDepth_input";
            this.sideChineDepth_input.Text = "30";
            this.sideChineDepth_input.Leave += new EventHandler(this.inputBoxHandler);
            this.sideChineDepthBar.AutoSize = false;
            this.sideChineDepthBar.Location = new Point(310, 158);
            this.sideChineDepthBar.Maximum = 100;
            this.sideChineDepthBar.Name = "sideChineDepthBar";
            this.sideChineDepthBar.Size = new Size(156, 26);
            this.sideChineDepthBar.TickStyle = TickStyle.None;
            this.sideChineDepthBar.Value = 30;
            this.sideChineDepthBar.Scroll += new EventHandler(this.barHandler);
            this.step_option.AutoSize = true;
            this.step_option.Location = new Point(6, 192);
            this.step_option.Name = "step_option";
            this.step_option.Text = "Step";
            this.step_option.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.label24.AutoSize = true;
            this.label24.Location = new Point(6, 223);
            this.label24.Name = "label24";
            this.label24.Text = "Step position (% length)";
            this.stepPos_input.Location = new Point(190, 220);
            this.stepPos_input.Name = "stepPos_input";
            this.stepPos_input.Text = "40";
            this.stepPos_input.Leave += new EventHandler(this.inputBoxHandler);
            this.stepPosition_bar.AutoSize = false;
            this.stepPosition_bar.Location = new Point(310, 218);
            this.stepPosition_bar.Maximum = 100;
            this.stepPosition_bar.Name = "stepPosition_bar";
            this.stepPosition_bar.Size = new Size(156, 26);
            this.stepPosition_bar.TickStyle = TickStyle.None;
            this.stepPosition_bar.Value = 40;
            this.stepPosition_bar.Scroll += new EventHandler(this.barHandler);
            this.label25.AutoSize = true;
            this.label25.Location = new Point(6, 253);
            this.label25.Name = "label25";
            this.label25.Text = "Sheer aft of step (% transom height)";
            this.stepDepth_input.Location = new Point(190, 250);
            this.stepDepth_input.Name = "stepDepth_input";
            this.stepDepth_input.Text = "80";
            this.stepDepth_input.Leave += new EventHandler(this.inputBoxHandler);
            this.stepDepth_bar.AutoSize = false;
            this.stepDepth_bar.Location = new Point(310, 248);
            this.stepDepth_bar.Maximum = 100;
            this.stepDepth_bar.Name = "stepDepth_bar";
            this.stepDepth_bar.Size = new Size(156, 26);
            this.stepDepth_bar.TickStyle = TickStyle.None;
            this.stepDepth_bar.Value = 80;
            this.stepDepth_bar.Scroll += new EventHandler(this.barHandler);
            this.label26.AutoSize = true;
            this.label26.Location = new Point(6, 283);
            this.label26.Name = "label26";
            this.label26.Text = "Step angle (deg)";
            this.stepAngle_input.Location = new Point(190, 280);
            this.stepAngle_input.Name = "stepAngle_input";
            this.stepAngle_input.Text = "10";
            this.stepAngle_input.Leave += new EventHandler(this.inputBoxHandler);
            this.stepAngle_bar.AutoSize = false;
            this.stepAngle_bar.Location = new Point(310, 278);
            this.stepAngle_bar.Maximum = 100;
            this.stepAngle_bar.Name = "stepAngle_bar";
            this.stepAngle_bar.Size = new Size(156, 26);
            this.stepAngle_bar.TickStyle = TickStyle.None;
            this.stepAngle_bar.Value = 10;
            this.stepAngle_bar.Scroll += new EventHandler(this.barHandler);
            // 
            // tabPage4 controls
            // 
            this.bowThruster_option.AutoSize = true;
            this.bowThruster_option.Location = new Point(6, 12);
            this.bowThruster_option.Name = "bowThruster_option";
            this.bowThruster_option.Text = "Bow thruster tunnel";
            this.bowThruster_option.CheckedChanged += new EventHandler(this.bowThruster_option_CheckedChanged);
            this.label27.AutoSize = true;
            this.label27.Location = new Point(6, 43);
            this.label27.Name = "label27";
            this.label27.Text = "Tunnel diameter";
            this.tunnelDiameter_input.Enabled = false;
            this.tunnelDiameter_input.Location = new Point(190, 40);
            this.tunnelDiameter_input.Name = "tunnelDiameter_input";
            this.tunnelDiameter_input.Text = "0.25";
            this.tunnelDiameter_input.Leave += new EventHandler(this.inputBoxHandler);
            this.tunnel_label.Location = new Point(292, 43);
            this.tunnel_label.Name = "tunnel_label";
            this.tunnel_label.Text = "m";
            this.label28.AutoSize = true;
            this.label28.Location = new Point(6, 73);
            this.label28.Name = "label28";
            this.label28.Text = "Tunnel position (% length)";
            this.thrusterLongPos_input.Enabled = false;
            this.thrusterLongPos_input.Location = new Point(190, 70);
            this.thrusterLongPos_input.Name = "thrusterLongPos_input";
            this.thrusterLongPos_input.Text = "75";
            this.thrusterLongPos_input.Leave += new EventHandler(this.inputBoxHandler);
            this.thrusterLongPos_bar.AutoSize = false;
            this.thrusterLongPos_bar.Enabled = false;
            this.thrusterLongPos_bar.Location = new Point(310, 68);
            this.thrusterLongPos_bar.Maximum = 100;
            this.thrusterLongPos_bar.Name = "thrusterLongPos_bar";
            this.thrusterLongPos_bar.Size = new Size(156, 26);
            this.thrusterLongPos_bar.TickStyle = TickStyle.None;
            this.thrusterLongPos_bar.Value = 75;
            this.thrusterLongPos_bar.Scroll += new EventHandler(this.barHandler);
            this.label29.AutoSize = true;
            this.label29.Location = new Point(6, 103);
            this.label29.Name = "label29";
            this.label29.Text = "Tunnel height (% stem height)";
            this.thrusterVerticalPos_input.Enabled = false;
            this.thrusterVerticalPos_input.Location = new Point(190, 100);
            this.thrusterVerticalPos_input.Name = "thrusterVerticalPos_input";
            this.thrusterVerticalPos_input.Text = "25";
            this.thrusterVerticalPos_input.Leave += new EventHandler(this.inputBoxHandler);
            this.thrusterVerticalPos_bar.AutoSize = false;
            this.thrusterVerticalPos_bar.Enabled = false;
            this.thrusterVerticalPos_bar.Location = new Point(310, 98);
            this.thrusterVerticalPos_bar.Maximum = 100;
            this.thrusterVerticalPos_bar.Name = "thrusterVerticalPos_bar";
            this.thrusterVerticalPos_bar.Size = new Size(156, 26);
            this.thrusterVerticalPos_bar.TickStyle = TickStyle.None;
            this.thrusterVerticalPos_bar.Value = 25;
            this.thrusterVerticalPos_bar.Scroll += new EventHandler(this.barHandler);
            this.propOption.AutoSize = true;
            this.propOption.Location = new Point(6, 132);
            this.propOption.Name = "propOption";
            this.propOption.Text = "Propellers and shafts";
            this.propOption.CheckedChanged += new EventHandler(this.propOption_CheckedChanged);
            this.label30.AutoSize = true;
            this.label30.Location = new Point(6, 163);
            this.label30.Name = "label30";
            this.label30.Text = "Shaft angle (deg)";
            this.shaftAngle_input.Enabled = false;
            this.shaftAngle_input.Location = new Point(190, 160);
            this.shaftAngle_input.Name = "shaftAngle_input";
            this.shaftAngle_input.Text = "10";
            this.shaftAngle_input.Leave += new EventHandler(this.inputBoxHandler);
            this.label31.AutoSize = true;
            this.label31.Location = new Point(6, 193);
            this.label31.Name = "label31";
            this.label31.Text = "Propeller diameter";
            this.propDiameter_input.Enabled = false;
            this.propDiameter_input.Location = new Point(190, 190);
            this.propDiameter_input.Name = "propDiameter_input";
            this.propDiameter_input.Text = "0.6";
            this.propDiameter_input.Leave += new EventHandler(this.inputBoxHandler);
            this.discDiameter_label.Location = new Point(292, 193);
            this.discDiameter_label.Name = "discDiameter_label";
            this.discDiameter_label.Text = "m";
            this.label32.AutoSize = true;
            this.label32.Location = new Point(6, 223);
            this.label32.Name = "label32";
            this.label32.Text = "Propeller distance from transom";
            this.propDistFromTransom_input.Enabled = false;
            this.propDistFromTransom_input.Location = new Point(190, 220);
            this.propDistFromTransom_input.Name = "propDistFromTransom_input";
            this.propDistFromTransom_input.Text = "1";
            this.propDistFromTransom_input.Leave += new EventHandler(this.inputBoxHandler);
            this.propDistFromTransom_label.Location = new Point(292, 223);
            this.propDistFromTransom_label.Name = "propDistFromTransom_label";
            this.propDistFromTransom_label.Text = "m";
            this.label33.AutoSize = true;
            this.label33.Location = new Point(6, 253);
            this.label33.Name = "label33";
            this.label33.Text = "Propeller distance from CL";
            this.propDistFromCL_input.Enabled = false;
            this.propDistFromCL_input.Location = new Point(190, 250);
            this.propDistFromCL_input.Name = "propDistFromCL_input";
            this.propDistFromCL_input.Text = "0.7";
            this.propDistFromCL_input.Leave += new EventHandler(this.inputBoxHandler);
            this.propDistFromCL_label.Location = new Point(292, 253);
            this.propDistFromCL_label.Name = "propDistFromCL_label";
            this.propDistFromCL_label.Text = "m";
            this.label34.AutoSize = true;
            this.label34.Location = new Point(6, 283);
            this.label34.Name = "label34";
            this.label34.Text = "Hub height (z)";
            this.propHubZ_input.Enabled = false;
            this.propHubZ_input.Location = new Point(190, 280);
            this.propHubZ_input.Name = "propHubZ_input";
            this.propHubZ_input.Text = "-0.35";
            this.propHubZ_input.Leave += new EventHandler(this.inputBoxHandler);
            this.hubZ_label.Location = new Point(292, 283);
            this.hubZ_label.Name = "hubZ_label";
            this.hubZ_label.Text = "m";
            this.label35.AutoSize = true;
            this.label35.Location = new Point(6, 313);
            this.label35.Name = "label35";
            this.label35.Text = "Shaft diameter";
            this.shaftDiameter_input.Enabled = false;
            this.shaftDiameter_input.Location = new Point(190, 310);
            this.shaftDiameter_input.Name = "shaftDiameter_input";
            this.shaftDiameter_input.Text = "0.05";
            this.shaftDiameter_input.Leave += new EventHandler(this.inputBoxHandler);
            this.propShaftDiam_label.Location = new Point(292, 313);
            this.propShaftDiam_label.Name = "propShaftDiam_label";
            this.propShaftDiam_label.Text = "m";
            this.label36.AutoSize = true;
            this.label36.Location = new Point(6, 343);
            this.label36.Name = "label36";
            this.label36.Text = "Disc thickness";
            this.discThickness_input.Enabled = false;
            this.discThickness_input.Location = new Point(190, 340);
            this.discThickness_input.Name = "discThickness_input";
            this.discThickness_input.Text = "0.05";
            this.discThickness_input.Leave += new EventHandler(this.inputBoxHandler);
            this.discThickness_label.Location = new Point(292, 343);
            this.discThickness_label.Name = "discThickness_label";
            this.discThickness_label.Text = "m";
            // 
            // tabPage5 controls
            // 
            this.rudders_option.AutoSize = true;
            this.rudders_option.Location = new Point(6, 12);
            this.rudders_option.Name = "rudders_option";
            this.rudders_option.Text = "Rudders";
            this.rudders_option.CheckedChanged += new EventHandler(this.rudders_option_CheckedChanged);
            this.label37.AutoSize = true;
            this.label37.Location = new Point(6, 43);
            this.label37.Name = "label37";
            this.label37.Text = "Blade chord";
            this.bladeChord_input.Enabled = false;
            this.bladeChord_input.Location = new Point(190, 40);
            this.bladeChord_input.Name = "bladeChord_input";
            this.bladeChord_input.Text = "0.35";
            this.bladeChord_input.Leave += new EventHandler(this.inputBoxHandler);
            this.chord_label.Location = new Point(292, 43);
            this.chord_label.Name = "chord_label";
            this.chord_label.Text = "m";
            this.label38.AutoSize = true;
            this.label38.Location = new Point(6, 73);
            this.label38.Name = "label38";
            this.label38.Text = "Blade span";
            this.bladeSpan_input.Enabled = false;
            this.bladeSpan_input.Location = new Point(190, 70);
            this.bladeSpan_input.Name = "bladeSpan_input";
            this.bladeSpan_input.Text = "0.45";
            this.bladeSpan_input.Leave += new EventHandler(this.inputBoxHandler);
            this.span_label.Location = new Point(292, 73);
            this.span_label.Name = "span_label";
            this.span_label.Text = "m";
            this.label39.AutoSize = true;
            this.label39.Location = new Point(6, 103);
            this.label39.Name = "label39";
            this.label39.Text = "Balance (% chord)";
            this.rudderBalance_input.Enabled = false;
            this.rudderBalance_input.Location = new Point(190, 100);
            this.rudderBalance_input.Name = "rudderBalance_input";
            this.rudderBalance_input.Text = "20";
            this.rudderBalance_input.Leave += new EventHandler(this.inputBoxHandler);
            this.label40.AutoSize = true;
            this.label40.Location = new Point(6, 133);
            this.label40.Name = "label40";
            this.label40.Text = "Rake (% span)";
            this.rudderRake_input.Enabled = false;
            this.rudderRake_input.Location = new Point(190, 130);
            this.rudderRake_input.Name = "rudderRake_input";
            this.rudderRake_input.Text = "10";
            this.rudderRake_input.Leave += new EventHandler(this.inputBoxHandler);
            this.label41.AutoSize = true;
            this.label41.Location = new Point(6, 163);
            this.label41.Name = "label41";
            this.label41.Text = "Corner radius";
            this.rudderRadius_input.Enabled = false;
            this.rudderRadius_input.Location = new Point(190, 160);
            this.rudderRadius_input.Name = "rudderRadius_input";
            this.rudderRadius_input.Text = "0.05";
            this.rudderRadius_input.Leave += new EventHandler(this.inputBoxHandler);
            this.radius_label.Location = new Point(292, 163);
            this.radius_label.Name = "radius_label";
            this.radius_label.Text = "m";
            this.label42.AutoSize = true;
            this.label42.Location = new Point(6, 193);
            this.label42.Name = "label42";
            this.label42.Text = "Distance from transom";
            this.ruddersDistFromTransom_input.Enabled = false;
            this.ruddersDistFromTransom_input.Location = new Point(190, 190);
            this.ruddersDistFromTransom_input.Name = "ruddersDistFromTransom_input";
            this.ruddersDistFromTransom_input.Text = "0.3";
            this.ruddersDistFromTransom_input.Leave += new EventHandler(this.inputBoxHandler);
            this.distFromTransom_label.Location = new Point(292, 193);
            this.distFromTransom_label.Name = "distFromTransom_label";
            this.distFromTransom_label.Text = "m";
            this.label43.AutoSize = true;
            this.label43.Location = new Point(6, 223);
            this.label43.Name = "label43";
            this.label43.Text = "Distance from CL";
            this.ruddersDistFromCL_input.Enabled = false;
            this.ruddersDistFromCL_input.Location = new Point(190, 220);
            this.ruddersDistFromCL_input.Name = "ruddersDistFromCL_input";
            this.ruddersDistFromCL_input.Text = "0.7";
            this.ruddersDistFromCL_input.Leave += new EventHandler(this.inputBoxHandler);
            this.distFromCL_label.Location = new Point(292, 223);
            this.distFromCL_label.Name = "distFromCL_label";
            this.distFromCL_label.Text = "m";
            this.label44.AutoSize = true;
            this.label44.Location = new Point(6, 253);
            this.label44.Name = "label44";
            this.label44.Text = "Blade thickness";
            this.bladeThickness_input.Enabled = false;
            this.bladeThickness_input.Location = new Point(190, 250);
            this.bladeThickness_input.Name = "bladeThickness_input";
            this.bladeThickness_input.Text = "0.03";
            this.bladeThickness_input.Leave += new EventHandler(this.inputBoxHandler);
            this.bladeThickness_label.Location = new Point(292, 253);
            this.bladeThickness_label.Name = "bladeThickness_label";
            this.bladeThickness_label.Text = "m";
            this.label45.AutoSize = true;
            this.label45.Location = new Point(6, 283);
            this.label45.Name = "label45";
            this.label45.Text = "Stock diameter";
            this.rudderShaftDiameter_input.Enabled = false;
            this.rudderShaftDiameter_input.Location = new Point(190, 280);
            this.rudderShaftDiameter_input.Name = "rudderShaftDiameter_input";
            this.rudderShaftDiameter_input.Text = "0.05";
            this.rudderShaftDiameter_input.Leave += new EventHandler(this.inputBoxHandler);
            this.shaftDiameter_label.Location = new Point(292, 283);
            this.shaftDiameter_label.Name = "shaftDiameter_label";
            this.shaftDiameter_label.Text = "m";
            this.label46.AutoSize = true;
            this.label46.Location = new Point(6, 313);
            this.label46.Name = "label46";
            this.label46.Text = "Stock length";
            this.shaftLength_input.Enabled = false;
            this.shaftLength_input.Location = new Point(190, 310);
            this.shaftLength_input.Name = "shaftLength_input";
            this.shaftLength_input.Text = "0.5";
            this.shaftLength_input.Leave += new EventHandler(this.inputBoxHandler);
            this.shaftLength_label.Location = new Point(292, 313);
            this.shaftLength_label.Name = "shaftLength_label";
            this.shaftLength_label.Text = "m";
            // 
            // tabPage6 controls
            // 
            this.showCurves_option.AutoSize = true;
            this.showCurves_option.Checked = true;
            this.showCurves_option.Location = new Point(6, 12);
            this.showCurves_option.Name = "showCurves_option";
            this.showCurves_option.Text = "Show curves";
            this.showCurves_option.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.showSurfaces_option.AutoSize = true;
            this.showSurfaces_option.Checked = true;
            this.showSurfaces_option.Location = new Point(150, 12);
            this.showSurfaces_option.Name = "showSurfaces_option";
            this.showSurfaces_option.Text = "Show surfaces";
            this.showSurfaces_option.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.halfModel_option.AutoSize = true;
            this.halfModel_option.Location = new Point(300, 12);
            this.halfModel_option.Name = "halfModel_option";
            this.halfModel_option.Text = "Half model";
            this.halfModel_option.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.srfcolor_button.Image = global::paraCraft2.Properties.Resources.color_wheel;
            this.srfcolor_button.Location = new Point(6, 40);
            this.srfcolor_button.Name = "srfcolor_button";
            this.srfcolor_button.Size = new Size(140, 30);
            this.srfcolor_button.Text = "Surface colour";
            this.srfcolor_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.srfcolor_button.Click += new EventHandler(this.srfcolor_button_Click);
            this.label47.AutoSize = true;
            this.label47.Location = new Point(160, 47);
            this.label47.Name = "label47";
            this.label47.Text = "Transparency";
            this.transparency_bar.AutoSize = false;
            this.transparency_bar.Location = new Point(250, 42);
            this.transparency_bar.Maximum = 1000;
            this.transparency_bar.Name = "transparency_bar";
            this.transparency_bar.Size = new Size(200, 26);
            this.transparency_bar.TickStyle = TickStyle.None;
            this.transparency_bar.Scroll += new EventHandler(this.transparency_bar_Scroll);
            this.stations_option.AutoSize = true;
            this.stations_option.Location = new Point(6, 86);
            this.stations_option.Name = "stations_option";
            this.stations_option.Text = "Stations";
            this.stations_option.CheckedChanged += new EventHandler(this.stations_option_CheckedChanged);
            this.numOfStations_label.AutoSize = true;
            this.numOfStations_label.Enabled = false;
            this.numOfStations_label.Location = new Point(150, 87);
            this.numOfStations_label.Name = "numOfStations_label";
            this.numOfStations_label.Text = "Number of stations";
            this.numOfStations_input.Enabled = false;
            this.numOfStations_input.Location = new Point(270, 84);
            this.numOfStations_input.Name = "numOfStations_input";
            this.numOfStations_input.Size = new Size(50, 20);
            this.numOfStations_input.Text = "10";
            this.numOfStations_input.Leave += new EventHandler(this.inputBoxHandler);
            this.stationsColor_button.Enabled = false;
            this.stationsColor_button.Image = global::paraCraft2.Properties.Resources.color_wheel;
            this.stationsColor_button.Location = new Point(330, 80);
            this.stationsColor_button.Name = "stationsColor_button";
            this.stationsColor_button.Size = new Size(110, 30);
            this.stationsColor_button.Text = "Colour";
            this.stationsColor_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.stationsColor_button.Click += new EventHandler(this.stationsColor_button_Click);
            this.stationsAccrossModel_option.AutoSize = true;
            this.stationsAccrossModel_option.Checked = true;
            this.stationsAccrossModel_option.Location = new Point(150, 116);
            this.stationsAccrossModel_option.Name = "stationsAccrossModel_option";
            this.stationsAccrossModel_option.Text = "Across model";
            this.stationsAccrossModel_option.CheckedChanged += new EventHandler(this.stationsAccrossModel_option_CheckedChanged);
            this.stationsAccrossWL_option.AutoSize = true;
            this.stationsAccrossWL_option.Location = new Point(270, 116);
            this.stationsAccrossWL_option.Name = "stationsAccrossWL_option";
            this.stationsAccrossWL_option.Text = "Across waterline";
            this.stationsAccrossWL_option.CheckedChanged += new EventHandler(this.stationsAccrossWL_option_CheckedChanged);
            this.waterlines_option.AutoSize = true;
            this.waterlines_option.Location = new Point(6, 152);
            this.waterlines_option.Name = "waterlines_option";
            this.waterlines_option.Text = "Waterlines";
            this.waterlines_option.CheckedChanged += new EventHandler(this.waterlines_option_CheckedChanged);
            this.waterlineSpacing_label.AutoSize = true;
            this.waterlineSpacing_label.Enabled = false;
            this.waterlineSpacing_label.Location = new Point(150, 153);
            this.waterlineSpacing_label.Name = "waterlineSpacing_label";
            this.waterlineSpacing_label.Text = "Spacing";
            this.waterlineDistance_input.Enabled = false;
            this.waterlineDistance_input.Location = new Point(270, 150);
            this.waterlineDistance_input.Name = "waterlineDistance_input";
            this.waterlineDistance_input.Size = new Size(50, 20);
            this.waterlineDistance_input.Text = "0.3";
            this.waterlineDistance_input.Leave += new EventHandler(this.inputBoxHandler);
            this.waterlineColor_button.Enabled = false;
            this.waterlineColor_button.Image = global::paraCraft2.Properties.Resources.color_wheel;
            this.waterlineColor_button.Location = new Point(330, 146);
            this.waterlineColor_button.Name = "waterlineColor_button";
            this.waterlineColor_button.Size = new Size(110, 30);
            this.waterlineColor_button.Text = "Colour";
            this.waterlineColor_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.waterlineColor_button.Click += new EventHandler(this.waterlineColor_button_Click);
            this.buttocks_option.AutoSize = true;
            this.buttocks_option.Location = new Point(6, 188);
            this.buttocks_option.Name = "buttocks_option";
            this.buttocks_option.Text = "Buttocks";
            this.buttocks_option.CheckedChanged += new EventHandler(this.buttocks_option_CheckedChanged);
            this.buttockSpacing_label.AutoSize = true;
            this.buttockSpacing_label.Enabled = false;
            this.buttockSpacing_label.Location = new Point(150, 189);
            this.buttockSpacing_label.Name = "buttockSpacing_label";
            this.buttockSpacing_label.Text = "Spacing";
            this.buttockDistance_input.Enabled = false;
            this.buttockDistance_input.Location = new Point(270, 186);
            this.buttockDistance_input.Name = "buttockDistance_input";
            this.buttockDistance_input.Size = new Size(50, 20);
            this.buttockDistance_input.Text = "0.4";
            this.buttockDistance_input.Leave += new EventHandler(this.inputBoxHandler);
            this.buttockColor_button.Enabled = false;
            this.buttockColor_button.Image = global::paraCraft2.Properties.Resources.color_wheel;
            this.buttockColor_button.Location = new Point(330, 182);
            this.buttockColor_button.Name = "buttockColor_button";
            this.buttockColor_button.Size = new Size(110, 30);
            this.buttockColor_button.Text = "Colour";
            this.buttockColor_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttockColor_button.Click += new EventHandler(this.buttockColor_button_Click);
            this.gaussMap_option.AutoSize = true;
            this.gaussMap_option.Location = new Point(6, 232);
            this.gaussMap_option.Name = "gaussMap_option";
            this.gaussMap_option.Text = "Gaussian curvature map";
            this.gaussMap_option.CheckedChanged += new EventHandler(this.inputBoxHandler);
            this.autoRange_option.AutoSize = true;
            this.autoRange_option.Checked = true;
            this.autoRange_option.Location = new Point(196, 232);
            this.autoRange_option.Name = "autoRange_option";
            this.autoRange_option.Text = "Auto range";
            this.autoRange_option.CheckedChanged += new EventHandler(this.autoRange_option_CheckedChanged);
            this.label48.AutoSize = true;
            this.label48.Location = new Point(150, 263);
            this.label48.Name = "label48";
            this.label48.Text = "Min.";
            this.gaussMin_input.Enabled = false;
            this.gaussMin_input.Location = new Point(190, 260);
            this.gaussMin_input.Name = "gaussMin_input";
            this.gaussMin_input.Text = "-0.1";
            this.gaussMin_input.Leave += new EventHandler(this.inputBoxHandler);
            this.label49.AutoSize = true;
            this.label49.Location = new Point(300, 263);
            this.label49.Name = "label49";
            this.label49.Text = "Max.";
            this.gaussMax_input.Enabled = false;
            this.gaussMax_input.Location = new Point(340, 260);
            this.gaussMax_input.Name = "gaussMax_input";
            this.gaussMax_input.Text = "0.1";
            this.gaussMax_input.Leave += new EventHandler(this.inputBoxHandler);
            // 
            // tabPage7 controls
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new Point(6, 13);
            this.label50.Name = "label50";
            this.label50.Text = "Parameter";
            this.parametersCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.parametersCombo.Items.AddRange(new object[] {
            "Forefoot (%)",
            "Rocker angle (deg)",
            "Stem angle (deg)",
            "Chine length (%)",
            "Chine height (%)",
            "Chine beam (%)",
            "Chine flat (%)",
            "Chine fullness (%)",
            "x location (%)",
            "Deadrise at x location (deg)",
            "Deadrise at transom (deg)",
            "Beam at transom (%)",
            "Max. beam position (%)",
            "Sheer height at transom (%)",
            "Bow fullness (%)",
            "Side curvature Y (%)",
            "Side curvature Z (%)",
            "Chine angle (deg)"});
            this.parametersCombo.Location = new Point(120, 10);
            this.parametersCombo.Name = "parametersCombo";
            this.parametersCombo.Size = new Size(250, 21);
            this.parametersCombo.SelectedIndexChanged += new EventHandler(this.parametersCombo_SelectedIndexChanged);
            this.label51.AutoSize = true;
            this.label51.Location = new Point(6, 43);
            this.label51.Name = "label51";
            this.label51.Text = "Min.";
            this.minLimitBox.Location = new Point(120, 40);
            this.minLimitBox.Name = "minLimitBox";
            this.label52.AutoSize = true;
            this.label52.Location = new Point(230, 43);
            this.label52.Name = "label52";
            this.label52.Text = "Max.";
            this.maxLimitBox.Location = new Point(270, 40);
            this.maxLimitBox.Name = "maxLimitBox";
            this.applyLimits_button.Location = new Point(120, 70);
            this.applyLimits_button.Name = "applyLimits_button";
            this.applyLimits_button.Size = new Size(100, 30);
            this.applyLimits_button.Text = "Apply limits";
            this.applyLimits_button.Click += new EventHandler(this.applyLimits_button_Click);
            this.resetLimits_button.Location = new Point(230, 70);
            this.resetLimits_button.Name = "resetLimits_button";
            this.resetLimits_button.Size = new Size(140, 30);
            this.resetLimits_button.Text = "Reset all limits";
            this.resetLimits_button.Click += new EventHandler(this.resetLimits_button_Click);
            // 
            // hullModellerForm controls
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new Point(498, 13);
            this.label53.Name = "label53";
            this.label53.Text = "Hull dimensions";
            this.hulldim_report.Location = new Point(498, 32);
            this.hulldim_report.Multiline = true;
            this.hulldim_report.Name = "hulldim_report";
            this.hulldim_report.ReadOnly = true;
            this.hulldim_report.Size = new Size(250, 232);
            this.label56.AutoSize = true;
            this.label56.Location = new Point(498, 279);
            this.label56.Name = "label56";
            this.label56.Text = "Units";
            this.units_option.DropDownStyle = ComboBoxStyle.DropDownList;
            this.units_option.Items.AddRange(new object[] {
            "Metric",
            "Imperial"});
            this.units_option.Location = new Point(558, 276);
            this.units_option.Name = "units_option";
            this.units_option.SelectedIndex = 0;
            this.units_option.Size = new Size(190, 21);
            this.units_option.SelectedIndexChanged += new EventHandler(this.units_option_SelectedIndexChanged);
            this.drawGeometry_button.Image = global::paraCraft2.Properties.Resources.sketch;
            this.drawGeometry_button.Location = new Point(498, 310);
            this.drawGeometry_button.Name = "drawGeometry_button";
            this.drawGeometry_button.Size = new Size(250, 36);
            this.drawGeometry_button.Text = "Draw into document";
            this.drawGeometry_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.drawGeometry_button.Click += new EventHandler(this.drawGeometry_button_Click);
            this.hydrostatics_button.Image = global::paraCraft2.Properties.Resources.turbine;
            this.hydrostatics_button.Location = new Point(498, 352);
            this.hydrostatics_button.Name = "hydrostatics_button";
            this.hydrostatics_button.Size = new Size(250, 36);
            this.hydrostatics_button.Text = "Hydrostatics";
            this.hydrostatics_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.hydrostatics_button.Click += new EventHandler(this.hydrostatics_button_Click);
            this.save_button.Image = global::paraCraft2.Properties.Resources.floppy_disk;
            this.save_button.Location = new Point(498, 394);
            this.save_button.Name = "save_button";
            this.save_button.Size = new Size(122, 36);
            this.save_button.Text = "Save";
            this.save_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.save_button.Click += new EventHandler(this.save_button_Click);
            this.load_button.Image = global::paraCraft2.Properties.Resources.open_folder;
            this.load_button.Location = new Point(626, 394);
            this.load_button.Name = "load_button";
            this.load_button.Size = new Size(122, 36);
            this.load_button.Text = "Load";
            this.load_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.load_button.Click += new EventHandler(this.load_button_Click);
            this.about_button.Image = global::paraCraft2.Properties.Resources.boat;
            this.about_button.Location = new Point(498, 436);
            this.about_button.Name = "about_button";
            this.about_button.Size = new Size(250, 36);
            this.about_button.Text = "About";
            this.about_button.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.about_button.Click += new EventHandler(this.about_button_Click);
            // 
            // hullModellerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(756, 480);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.hulldim_report);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.units_option);
            this.Controls.Add(this.drawGeometry_button);
            this.Controls.Add(this.hydrostatics_button);
            this.Controls.Add(this.save_button);
            this.Controls.Add(this.load_button);
            this.Controls.Add(this.about_button);
            this.Name = "hullModellerForm";
            this.Text = "PARACRAFT";
            this.FormClosing += new FormClosingEventHandler(this.hullModellerForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private Label label1;
        private TextBox hullLengthInput;
        private Label hullLength_label;
        private Label label2;
        private TextBox maxBeamInput;
        private Label maxBeam_label;
        private Label label3;
        private TextBox stemHeightInput;
        private Label stemHeight_label;
        private Label label4;
        private TextBox forefoot_input;
        private TrackBar forefootBar;
        private Label label5;
        private TextBox rocker_input;
        private TrackBar rockerAngleBar;
        private Label label6;
        private TextBox stemAngle_input;
        private TrackBar stemAngleBar;
        private Label label7;
        private TextBox beamAtTransom_input;
        private TrackBar transomBeamBar;
        private Label label8;
        private TextBox maxbeamPos_input;
        private TrackBar maxBeamPosBar;
        private Label label9;
        private TextBox sheerHeightAtTransom_input;
        private TrackBar transomHeightBar;
        private Label label10;
        private TextBox bowFullness_input;
        private TrackBar bowFullnessBar;
        private CheckBox straightStemOption;
        private CheckBox forefootVer2_check;
        private Label label11;
        private TextBox lc_input;
        private TrackBar chineLengthBar;
        private Label label12;
        private TextBox chineHeight_input;
        private TrackBar chineHeightBar;
        private Label label13;
        private TextBox chineBeam_input;
        private TrackBar chineBeamBar;
        private Label label14;
        private TextBox chineFlat_input;
        private TrackBar chineFlatBar;
        private Label label15;
        private TextBox chineAngle_input;
        private TrackBar chineAngleBar;
        private Label label16;
        private TextBox chineFullness_input;
        private TrackBar chineFullnessBar;
        private Label label17;
        private TextBox bx_input;
        private TrackBar bxBar;
        private Label label18;
        private TextBox bxLocation_input;
        private TrackBar bxLocationBar;
        private Label label19;
        private TextBox beta_input;
        private TrackBar betaBar;
        private CheckBox chineVer_check;
        private CheckBox sideIsCurved_option;
        private Label label20;
        private TextBox sideCurvatureYFactor_input;
        private TrackBar sideCurvatureYBar;
        private Label label21;
        private TextBox sideCurvatureZFactor_input;
        private TrackBar sideCurvatureZBar;
        private CheckBox sideHasChine_option;
        private Label label22;
        private TextBox sideChineWidth_input;
        private Label sideChine_label;
        private Label label23;
        private TextBox sideChineDepth_input;
        private TrackBar sideChineDepthBar;
        private CheckBox step_option;
        private Label label24;
        private TextBox stepPos_input;
        private TrackBar stepPosition_bar;
        private Label label25;
        private TextBox stepDepth_input;
        private TrackBar stepDepth_bar;
        private Label label26;
        private TextBox stepAngle_input;
        private TrackBar stepAngle_bar;
        private CheckBox bowThruster_option;
        private Label label27;
        private TextBox tunnelDiameter_input;
        private Label tunnel_label;
        private Label label28;
        private TextBox thrusterLongPos_input;
        private TrackBar thrusterLongPos_bar;
        private Label label29;
        private TextBox thrusterVerticalPos_input;
        private TrackBar thrusterVerticalPos_bar;
        private CheckBox propOption;
        private Label label30;
        private TextBox shaftAngle_input;
        private Label label31;
        private TextBox propDiameter_input;
        private Label discDiameter_label;
        private Label label32;
        private TextBox propDistFromTransom_input;
        private Label propDistFromTransom_label;
        private Label label33;
        private TextBox propDistFromCL_input;
        private Label propDistFromCL_label;
        private Label label34;
        private TextBox propHubZ_input;
        private Label hubZ_label;
        private Label label35;
        private TextBox shaftDiameter_input;
        private Label propShaftDiam_label;
        private Label label36;
        private TextBox discThickness_input;
        private Label discThickness_label;
        private CheckBox rudders_option;
        private Label label37;
        private TextBox bladeChord_input;
        private Label chord_label;
        private Label label38;
        private TextBox bladeSpan_input;
        private Label span_label;
        private Label label39;
        private TextBox rudderBalance_input;
        private Label label40;
        private TextBox rudderRake_input;
        private Label label41;
        private TextBox rudderRadius_input;
        private Label radius_label;
        private Label label42;
        private TextBox ruddersDistFromTransom_input;
        private Label distFromTransom_label;
        private Label label43;
        private TextBox ruddersDistFromCL_input;
        private Label distFromCL_label;
        private Label label44;
        private TextBox bladeThickness_input;
        private Label bladeThickness_label;
        private Label label45;
        private TextBox rudderShaftDiameter_input;
        private Label shaftDiameter_label;
        private Label label46;
        private TextBox shaftLength_input;
        private Label shaftLength_label;
        private CheckBox showCurves_option;
        private CheckBox showSurfaces_option;
        private CheckBox halfModel_option;
        private Button srfcolor_button;
        private Label label47;
        private TrackBar transparency_bar;
        private CheckBox stations_option;
        private Label numOfStations_label;
        private TextBox numOfStations_input;
        private Button stationsColor_button;
        private RadioButton stationsAccrossModel_option;
        private RadioButton stationsAccrossWL_option;
        private CheckBox waterlines_option;
        private Label waterlineSpacing_label;
        private TextBox waterlineDistance_input;
        private Button waterlineColor_button;
        private CheckBox buttocks_option;
        private Label buttockSpacing_label;
        private TextBox buttockDistance_input;
        private Button buttockColor_button;
        private CheckBox gaussMap_option;
        private CheckBox autoRange_option;
        private Label label48;
        private TextBox gaussMin_input;
        private Label label49;
        private TextBox gaussMax_input;
        private Label label50;
        private ComboBox parametersCombo;
        private Label label51;
        private TextBox minLimitBox;
        private Label label52;
        private TextBox maxLimitBox;
        private Button applyLimits_button;
        private Button resetLimits_button;
        private Label label53;
        private TextBox hulldim_report;
        private Label label56;
        private ComboBox units_option;
        private Button drawGeometry_button;
        private Button hydrostatics_button;
        private Button save_button;
        private Button load_button;
        private Button about_button;
    }
}
