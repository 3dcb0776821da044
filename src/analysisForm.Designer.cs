using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace planing_hull_modeller
{
    partial class analysisForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.hydrostatics_tab = new TabPage();
            this.resistance_tab = new TabPage();
            this.motions_tab = new TabPage();
            this.label1 = new Label();
            this.density_input = new TextBox();
            this.label2 = new Label();
            this.draught_input = new TextBox();
            this.label3 = new Label();
            this.weight_input = new TextBox();
            this.label4 = new Label();
            this.iterations_input = new TextBox();
            this.draught_option = new RadioButton();
            this.weight_option = new RadioButton();
            this.hydrostatics_button = new Button();
            this.summary_output = new TextBox();
            this.label5 = new Label();
            this.vcg_input = new TextBox();
            this.label6 = new Label();
            this.lce_input = new TextBox();
            this.label7 = new Label();
            this.vce_input = new TextBox();
            this.label8 = new Label();
            this.vcp_input = new TextBox();
            this.label9 = new Label();
            this.crossArea_input = new TextBox();
            this.label10 = new Label();
            this.driveLoss_input = new TextBox();
            this.label11 = new Label();
            this.strutNum_input = new TextBox();
            this.label12 = new Label();
            this.strutChord_input = new TextBox();
            this.label13 = new Label();
            this.strutThickness_input = new TextBox();
            this.label14 = new Label();
            this.strutArea_input = new TextBox();
            this.label15 = new Label();
            this.tabNum_input = new TextBox();
            this.label16 = new Label();
            this.tabChord_input = new TextBox();
            this.label17 = new Label();
            this.tabSpan_input = new TextBox();
            this.label18 = new Label();
            this.tabDeflection_input = new TextBox();
            this.label19 = new Label();
            this.viscosity_input = new TextBox();
            this.label20 = new Label();
            this.dcf_input = new TextBox();
            this.label21 = new Label();
            this.mFactor_input = new TextBox();
            this.label22 = new Label();
            this.cd_input = new TextBox();
            this.label23 = new Label();
            this.margin_input = new TextBox();
            this.label24 = new Label();
            this.opc_input = new TextBox();
            this.label25 = new Label();
            this.speedFrom_input = new TextBox();
            this.label26 = new Label();
            this.speedTo_input = new TextBox();
            this.label27 = new Label();
            this.speedStep_input = new TextBox();
            this.blountFox_option = new CheckBox();
            this.resistance_button = new Button();
            this.resistance_grid = new DataGridView();
            this.label28 = new Label();
            this.waveHeight_input = new TextBox();
            this.label29 = new Label();
            this.motionSpeed_input = new TextBox();
            this.motions_button = new Button();
            this.motions_output = new TextBox();
            this.tabControl.SuspendLayout();
            this.hydrostatics_tab.SuspendLayout();
            this.resistance_tab.SuspendLayout();
            this.motions_tab.SuspendLayout();
            ((ISupportInitialize)(this.resistance_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.hydrostatics_tab);
            this.tabControl.Controls.Add(this.resistance_tab);
            this.tabControl.Controls.Add(this.motions_tab);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(784, 531);
            this.tabControl.TabIndex = 0;
            // 
            // hydrostatics_tab
            // 
            this.hydrostatics_tab.Controls.Add(this.label1);
            this.hydrostatics_tab.Controls.Add(this.density_input);
            this.hydrostatics_tab.Controls.Add(this.label2);
            this.hydrostatics_tab.Controls.Add(this.draught_input);
            this.hydrostatics_tab.Controls.Add(this.label3);
            this.hydrostatics_tab.Controls.Add(this.weight_input);
            this.hydrostatics_tab.Controls.Add(this.label4);
            this.hydrostatics_tab.Controls.Add(this.iterations_input);
            this.hydrostatics_tab.Controls.Add(this.draught_option);
            this.hydrostatics_tab.Controls.Add(this.weight_option);
            this.hydrostatics_tab.Controls.Add(this.hydrostatics_button);
            this.hydrostatics_tab.Controls.Add(this.summary_output);
            this.hydrostatics_tab.Location = new Point(4, 22);
            this.hydrostatics_tab.Name = "hydrostatics_tab";
            this.hydrostatics_tab.Padding = new Padding(3);
            this.hydrostatics_tab.Size = new Size(776, 505);
            this.hydrostatics_tab.TabIndex = 0;
            this.hydrostatics_tab.Text = "Hydrostatics";
            this.hydrostatics_tab.UseVisualStyleBackColor = true;
            // 
            // resistance_tab
            // 
            this.resistance_tab.Controls.Add(this.label5);
            this.resistance_tab.Controls.Add(this.vcg_input);
            this.resistance_tab.Controls.Add(this.label6);
            this.resistance_tab.Controls.Add(this.lce_input);
            this.resistance_tab.Controls.Add(this.label7);
            this.resistance_tab.Controls.Add(this.vce_input);
            this.resistance_tab.Controls.Add(this.label8);
            this.resistance_tab.Controls.Add(this.vcp_input);
            this.resistance_tab.Controls.Add(this.label9);
            this.resistance_tab.Controls.Add(this.crossArea_input);
            this.resistance_tab.Controls.Add(this.label10);
            this.resistance_tab.Controls.Add(this.driveLoss_input);
            this.resistance_tab.Controls.Add(this.label11);
            this.resistance_tab.Controls.Add(this.strutNum_input);
            this.resistance_tab.Controls.Add(this.label12);
            this.resistance_tab.Controls.Add(this.strutChord_input);
            this.resistance_tab.Controls.Add(this.label13);
            this.resistance_tab.Controls.Add(this.strutThickness_input);
            this.resistance_tab.Controls.Add(this.label14);
            this.resistance_tab.Controls.Add(this.strutArea_input);
            this.resistance_tab.Controls.Add(this.label15);
            this.resistance_tab.Controls.Add(this.tabNum_input);
            this.resistance_tab.Controls.Add(this.label16);
            this.resistance_tab.Controls.Add(this.tabChord_input);
            this.resistance_tab.Controls.Add(this.label17);
            this.resistance_tab.Controls.Add(this.tabSpan_input);
            this.resistance_tab.Controls.Add(this.label18);
            this.resistance_tab.Controls.Add(this.tabDeflection_input);
            this.resistance_tab.Controls.Add(this.label19);
            this.resistance_tab.Controls.Add(this.viscosity_input);
            this.resistance_tab.Controls.Add(this.label20);
            this.resistance_tab.Controls.Add(this.dcf_input);
            this.resistance_tab.Controls.Add(this.label21);
            this.resistance_tab.Controls.Add(this.mFactor_input);
            this.resistance_tab.Controls.Add(this.label22);
            this.resistance_tab.Controls.Add(this.cd_input);
            this.resistance_tab.Controls.Add(this.label23);
            this.resistance_tab.Controls.Add(this.margin_input);
            this.resistance_tab.Controls.Add(this.label24);
            this.resistance_tab.Controls.Add(this.opc_input);
            this.resistance_tab.Controls.Add(this.label25);
            this.resistance_tab.Controls.Add(this.speedFrom_input);
            this.resistance_tab.Controls.Add(this.label26);
            this.resistance_tab.Controls.Add(this.speedTo_input);
            this.resistance_tab.Controls.Add(this.label27);
            this.resistance_tab.Controls.Add(this.speedStep_input);
            this.resistance_tab.Controls.Add(this.blountFox_option);
            this.resistance_tab.Controls.Add(this.resistance_button);
            this.resistance_tab.Controls.Add(this.resistance_grid);
            this.resistance_tab.Location = new Point(4, 22);
            this.resistance_tab.Name = "resistance_tab";
            this.resistance_tab.Padding = new Padding(3);
            this.resistance_tab.Size = new Size(776, 505);
            this.resistance_tab.TabIndex = 1;
            this.resistance_tab.Text = "Resistance";
            this.resistance_tab.UseVisualStyleBackColor = true;
            // 
            // motions_tab
            // 
            this.motions_tab.Controls.Add(this.label28);
            this.motions_tab.Controls.Add(this.waveHeight_input);
            this.motions_tab.Controls.Add(this.label29);
            this.motions_tab.Controls.Add(this.motionSpeed_input);
            this.motions_tab.Controls.Add(this.motions_button);
            this.motions_tab.Controls.Add(this.motions_output);
            this.motions_tab.Location = new Point(4, 22);
            this.motions_tab.Name = "motions_tab";
            this.motions_tab.Padding = new Padding(3);
            this.motions_tab.Size = new Size(776, 505);
            this.motions_tab.TabIndex = 2;
            this.motions_tab.Text = "Motions";
            this.motions_tab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Water density";
            // 
            // density_input
            // 
            this.density_input.Location = new Point(162, 12);
            this.density_input.Name = "density_input";
            this.density_input.Size = new Size(90, 20);
            this.density_input.TabIndex = 0;
            this.density_input.Text = "1025";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Draught";
            // 
            // draught_input
            // 
            this.draught_input.Location = new Point(162, 40);
            this.draught_input.Name = "draught_input";
            this.draught_input.Size = new Size(90, 20);
            this.draught_input.TabIndex = 1;
            this.draught_input.Text = "0.5";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Text = "Displacement weight";
            // 
            // weight_input
            // 
            this.weight_input.Location = new Point(162, 68);
            this.weight_input.Name = "weight_input";
            this.weight_input.Size = new Size(90, 20);
            this.weight_input.TabIndex = 2;
            this.weight_input.Text = "5000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Bisection iterations";
            // 
            // iterations_input
            // 
            this.iterations_input.Location = new Point(162, 96);
            this.iterations_input.Name = "iterations_input";
            this.iterations_input.Size = new Size(90, 20);
            this.iterations_input.TabIndex = 3;
            this.iterations_input.Text = "30";
            // 
            // draught_option
            // 
            this.draught_option.AutoSize = true;
            this.draught_option.Checked = true;
            this.draught_option.TabStop = true;
            this.draught_option.Location = new Point(12, 128);
            this.draught_option.Name = "draught_option";
            this.draught_option.Size = new Size(140, 17);
            this.draught_option.TabIndex = 4;
            this.draught_option.Text = "Solve at draught";
            // 
            // weight_option
            // 
            this.weight_option.AutoSize = true;
            this.weight_option.Location = new Point(12, 151);
            this.weight_option.Name = "weight_option";
            this.weight_option.Size = new Size(140, 17);
            this.weight_option.TabIndex = 5;
            this.weight_option.Text = "Solve at weight";
            // 
            // hydrostatics_button
            // 
            this.hydrostatics_button.Location = new Point(12, 180);
            this.hydrostatics_button.Name = "hydrostatics_button";
            this.hydrostatics_button.Size = new Size(228, 27);
            this.hydrostatics_button.TabIndex = 6;
            this.hydrostatics_button.Text = "Calculate";
            this.hydrostatics_button.Click += new System.EventHandler(this.hydrostatics_button_Click);
            // 
            // summary_output
            // 
            this.summary_output.Multiline = true;
            this.summary_output.ReadOnly = true;
            this.summary_output.ScrollBars = ScrollBars.Vertical;
            this.summary_output.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.summary_output.Location = new Point(260, 12);
            this.summary_output.Name = "summary_output";
            this.summary_output.Size = new Size(510, 480);
            this.summary_output.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 15);
            this.label5.Name = "label5";
            this.label5.Text = "VCG";
            // 
            // vcg_input
            // 
            this.vcg_input.Location = new Point(152, 12);
            this.vcg_input.Name = "vcg_input";
            this.vcg_input.Size = new Size(90, 20);
            this.vcg_input.TabIndex = 0;
            this.vcg_input.Text = "0.8";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 41);
            this.label6.Name = "label6";
            this.label6.Text = "LCE (thrust)";
            // 
            // lce_input
            // 
            this.lce_input.Location = new Point(152, 38);
            this.lce_input.Name = "lce_input";
            this.lce_input.Size = new Size(90, 20);
            this.lce_input.TabIndex = 1;
            this.lce_input.Text = "2";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 67);
            this.label7.Name = "label7";
            this.label7.Text = "VCE (thrust)";
            // 
            // vce_input
            // 
            this.vce_input.Location = new Point(152, 64);
            this.vce_input.Name = "vce_input";
            this.vce_input.Size = new Size(90, 20);
            this.vce_input.TabIndex = 2;
            this.vce_input.Text = "0.3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 93);
            this.label8.Name = "label8";
            this.label8.Text = "VCP (air drag)";
            // 
            // vcp_input
            // 
            this.vcp_input.Location = new Point(152, 90);
            this.vcp_input.Name = "vcp_input";
            this.vcp_input.Size = new Size(90, 20);
            this.vcp_input.TabIndex = 3;
            this.vcp_input.Text = "1.2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 119);
            this.label9.Name = "label9";
            this.label9.Text = "Frontal area";
            // 
            // crossArea_input
            // 
            this.crossArea_input.Location = new Point(152, 116);
            this.crossArea_input.Name = "crossArea_input";
            this.crossArea_input.Size = new Size(90, 20);
            this.crossArea_input.TabIndex = 4;
            this.crossArea_input.Text = "6";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 145);
            this.label10.Name = "label10";
            this.label10.Text = "Drive loss %";
            // 
            // driveLoss_input
            // 
            this.driveLoss_input.Location = new Point(152, 142);
            this.driveLoss_input.Name = "driveLoss_input";
            this.driveLoss_input.Size = new Size(90, 20);
            this.driveLoss_input.TabIndex = 5;
            this.driveLoss_input.Text = "3";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(12, 171);
            this.label11.Name = "label11";
            this.label11.Text = "Struts";
            // 
            // strutNum_input
            // 
            this.strutNum_input.Location = new Point(152, 168);
            this.strutNum_input.Name = "strutNum_input";
            this.strutNum_input.Size = new Size(90, 20);
            this.strutNum_input.TabIndex = 6;
            this.strutNum_input.Text = "0";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(12, 197);
            this.label12.Name = "label12";
            this.label12.Text = "Strut chord";
            // 
            // strutChord_input
            // 
            this.strutChord_input.Location = new Point(152, 194);
            this.strutChord_input.Name = "strutChord_input";
            this.strutChord_input.Size = new Size(90, 20);
            this.strutChord_input.TabIndex = 7;
            this.strutChord_input.Text = "0.1";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(272, 15);
            this.label13.Name = "label13";
            this.label13.Text = "Strut thickness";
            // 
            // strutThickness_input
            // 
            this.strutThickness_input.Location = new Point(412, 12);
            this.strutThickness_input.Name = "strutThickness_input";
            this.strutThickness_input.Size = new Size(90, 20);
            this.strutThickness_input.TabIndex = 8;
            this.strutThickness_input.Text = "0.01";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(272, 41);
            this.label14.Name = "label14";
            this.label14.Text = "Strut area";
            // 
            // strutArea_input
            // 
            this.strutArea_input.Location = new Point(412, 38);
            this.strutArea_input.Name = "strutArea_input";
            this.strutArea_input.Size = new Size(90, 20);
            this.strutArea_input.TabIndex = 9;
            this.strutArea_input.Text = "0.05";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(272, 67);
            this.label15.Name = "label15";
            this.label15.Text = "Trim tabs";
            // 
            // tabNum_input
            // 
            this.tabNum_input.Location = new Point(412, 64);
            this.tabNum_input.Name = "tabNum_input";
            this.tabNum_input.Size = new Size(90, 20);
            this.tabNum_input.TabIndex = 10;
            this.tabNum_input.Text = "0";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(272, 93);
            this.label16.Name = "label16";
            this.label16.Text = "Tab chord";
            // 
            // tabChord_input
            // 
            this.tabChord_input.Location = new Point(412, 90);
            this.tabChord_input.Name = "tabChord_input";
            this.tabChord_input.Size = new Size(90, 20);
            this.tabChord_input.TabIndex = 11;
            this.tabChord_input.Text = "0.2";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(272, 119);
            this.label17.Name = "label17";
            this.label17.Text = "Tab span";
            // 
            // tabSpan_input
            // 
            this.tabSpan_input.Location = new Point(412, 116);
            this.tabSpan_input.Name = "tabSpan_input";
            this.tabSpan_input.Size = new Size(90, 20);
            this.tabSpan_input.TabIndex = 12;
            this.tabSpan_input.Text = "0.5";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(272, 145);
            this.label18.Name = "label18";
            this.label18.Text = "Tab deflection (deg)";
            // 
            // tabDeflection_input
            // 
            this.tabDeflection_input.Location = new Point(412, 142);
            this.tabDeflection_input.Name = "tabDeflection_input";
            this.tabDeflection_input.Size = new Size(90, 20);
            this.tabDeflection_input.TabIndex = 13;
            this.tabDeflection_input.Text = "5";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(272, 171);
            this.label19.Name = "label19";
            this.label19.Text = "Kinematic viscosity";
            // 
            // viscosity_input
            // 
            this.viscosity_input.Location = new Point(412, 168);
            this.viscosity_input.Name = "viscosity_input";
            this.viscosity_input.Size = new Size(90, 20);
            this.viscosity_input.TabIndex = 14;
            this.viscosity_input.Text = "1.19E-06";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(272, 197);
            this.label20.Name = "label20";
            this.label20.Text = "Friction allowance dCf";
            // 
            // dcf_input
            // 
            this.dcf_input.Location = new Point(412, 194);
            this.dcf_input.Name = "dcf_input";
            this.dcf_input.Size = new Size(90, 20);
            this.dcf_input.TabIndex = 15;
            this.dcf_input.Text = "0.0004";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(532, 15);
            this.label21.Name = "label21";
            this.label21.Text = "M-factor multiplier";
            // 
            // mFactor_input
            // 
            this.mFactor_input.Location = new Point(672, 12);
            this.mFactor_input.Name = "mFactor_input";
            this.mFactor_input.Size = new Size(90, 20);
            this.mFactor_input.TabIndex = 16;
            this.mFactor_input.Text = "1";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(532, 41);
            this.label22.Name = "label22";
            this.label22.Text = "Air drag Cd";
            // 
            // cd_input
            // 
            this.cd_input.Location = new Point(672, 38);
            this.cd_input.Name = "cd_input";
            this.cd_input.Size = new Size(90, 20);
            this.cd_input.TabIndex = 17;
            this.cd_input.Text = "0.7";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(532, 67);
            this.label23.Name = "label23";
            this.label23.Text = "Margin %";
            // 
            // margin_input
            // 
            this.margin_input.Location = new Point(672, 64);
            this.margin_input.Name = "margin_input";
            this.margin_input.Size = new Size(90, 20);
            this.margin_input.TabIndex = 18;
            this.margin_input.Text = "5";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(532, 93);
            this.label24.Name = "label24";
            this.label24.Text = "OPC %";
            // 
            // opc_input
            // 
            this.opc_input.Location = new Point(672, 90);
            this.opc_input.Name = "opc_input";
            this.opc_input.Size = new Size(90, 20);
            this.opc_input.TabIndex = 19;
            this.opc_input.Text = "60";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(532, 119);
            this.label25.Name = "label25";
            this.label25.Text = "Speed from (kn)";
            // 
            // speedFrom_input
            // 
            this.speedFrom_input.Location = new Point(672, 116);
            this.speedFrom_input.Name = "speedFrom_input";
            this.speedFrom_input.Size = new Size(90, 20);
            this.speedFrom_input.TabIndex = 20;
            this.speedFrom_input.Text = "10";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(532, 145);
            this.label26.Name = "label26";
            this.label26.Text = "Speed to (kn)";
            // 
            // speedTo_input
            // 
            this.speedTo_input.Location = new Point(672, 142);
            this.speedTo_input.Name = "speedTo_input";
            this.speedTo_input.Size = new Size(90, 20);
            this.speedTo_input.TabIndex = 21;
            this.speedTo_input.Text = "40";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(532, 171);
            this.label27.Name = "label27";
            this.label27.Text = "Speed step (kn)";
            // 
            // speedStep_input
            // 
            this.speedStep_input.Location = new Point(672, 168);
            this.speedStep_input.Name = "speedStep_input";
            this.speedStep_input.Size = new Size(90, 20);
            this.speedStep_input.TabIndex = 22;
            this.speedStep_input.Text = "5";
            // 
            // blountFox_option
            // 
            this.blountFox_option.AutoSize = true;
            this.blountFox_option.Location = new Point(532, 197);
            this.blountFox_option.Name = "blountFox_option";
            this.blountFox_option.Size = new Size(130, 17);
            this.blountFox_option.TabIndex = 23;
            this.blountFox_option.Text = "Blount-Fox M-factor";
            // 
            // resistance_button
            // 
            this.resistance_button.Location = new Point(12, 222);
            this.resistance_button.Name = "resistance_button";
            this.resistance_button.Size = new Size(230, 27);
            this.resistance_button.TabIndex = 24;
            this.resistance_button.Text = "Calculate resistance";
            this.resistance_button.Click += new System.EventHandler(this.resistance_button_Click);
            // 
            // resistance_grid
            // 
            this.resistance_grid.AllowUserToAddRows = false;
            this.resistance_grid.ReadOnly = true;
            this.resistance_grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.resistance_grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.resistance_grid.Location = new Point(12, 256);
            this.resistance_grid.Name = "resistance_grid";
            this.resistance_grid.Size = new Size(758, 236);
            this.resistance_grid.TabIndex = 25;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(12, 15);
            this.label28.Name = "label28";
            this.label28.Text = "Wave height";
            // 
            // waveHeight_input
            // 
            this.waveHeight_input.Location = new Point(162, 12);
            this.waveHeight_input.Name = "waveHeight_input";
            this.waveHeight_input.Size = new Size(90, 20);
            this.waveHeight_input.TabIndex = 0;
            this.waveHeight_input.Text = "0.5";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(12, 43);
            this.label29.Name = "label29";
            this.label29.Text = "Speed (kn)";
            // 
            // motionSpeed_input
            // 
            this.motionSpeed_input.Location = new Point(162, 40);
            this.motionSpeed_input.Name = "motionSpeed_input";
            this.motionSpeed_input.Size = new Size(90, 20);
            this.motionSpeed_input.TabIndex = 1;
            this.motionSpeed_input.Text = "25";
            // 
            // motions_button
            // 
            this.motions_button.Location = new Point(12, 70);
            this.motions_button.Name = "motions_button";
            this.motions_button.Size = new Size(228, 27);
            this.motions_button.TabIndex = 2;
            this.motions_button.Text = "Calculate motions";
            this.motions_button.Click += new System.EventHandler(this.motions_button_Click);
            // 
            // motions_output
            // 
            this.motions_output.Multiline = true;
            this.motions_output.ReadOnly = true;
            this.motions_output.Location = new Point(260, 12);
            this.motions_output.Name = "motions_output";
            this.motions_output.Size = new Size(510, 120);
            this.motions_output.TabIndex = 3;
            // 
            // analysisForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 531);
            this.Controls.Add(this.tabControl);
            this.Name = "analysisForm";
            this.Text = "Hull analysis";
            this.FormClosed += new FormClosedEventHandler(this.analysisForm_FormClosed);
            this.tabControl.ResumeLayout(false);
            this.hydrostatics_tab.ResumeLayout(false);
            this.hydrostatics_tab.PerformLayout();
            this.resistance_tab.ResumeLayout(false);
            this.resistance_tab.PerformLayout();
            this.motions_tab.ResumeLayout(false);
            this.motions_tab.PerformLayout();
            ((ISupportInitialize)(this.resistance_grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControl;
        private TabPage hydrostatics_tab;
        private TabPage resistance_tab;
        private TabPage motions_tab;
        private Label label1;
        private TextBox density_input;
        private Label label2;
        private TextBox draught_input;
        private Label label3;
        private TextBox weight_input;
        private Label label4;
        private TextBox iterations_input;
        private RadioButton draught_option;
        private RadioButton weight_option;
        private Button hydrostatics_button;
        private TextBox summary_output;
        private Label label5;
        private TextBox vcg_input;
        private Label label6;
        private TextBox lce_input;
        private Label label7;
        private TextBox vce_input;
        private Label label8;
        private TextBox vcp_input;
        private Label label9;
        private TextBox crossArea_input;
        private Label label10;
        private TextBox driveLoss_input;
        private Label label11;
        private TextBox strutNum_input;
        private Label label12;
        private TextBox strutChord_input;
        private Label label13;
        private TextBox strutThickness_input;
        private Label label14;
        private TextBox strutArea_input;
        private Label label15;
        private TextBox tabNum_input;
        private Label label16;
        private TextBox tabChord_input;
        private Label label17;
        private TextBox tabSpan_input;
        private Label label18;
        private TextBox tabDeflection_input;
        private Label label19;
        private TextBox viscosity_input;
        private Label label20;
        private TextBox dcf_input;
        private Label label21;
        private TextBox mFactor_input;
        private Label label22;
        private TextBox cd_input;
        private Label label23;
        private TextBox margin_input;
        private Label label24;
        private TextBox opc_input;
        private Label label25;
        private TextBox speedFrom_input;
        private Label label26;
        private TextBox speedTo_input;
        private Label label27;
        private TextBox speedStep_input;
        private CheckBox blountFox_option;
        private Button resistance_button;
        private DataGridView resistance_grid;
        private Label label28;
        private TextBox waveHeight_input;
        private Label label29;
        private TextBox motionSpeed_input;
        private Button motions_button;
        private TextBox motions_output;
    }
}
