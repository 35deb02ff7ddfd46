namespace SlabReinforcementTool
{
    using System.Windows.Forms;

    partial class UserInterface
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabs = new TabControl();
            this.barsTab = new TabPage();
            this.barsTable = new TableLayoutPanel();
            this.prefixLabel = new Label();
            this.prefixTextBox = new TextBox();
            this.startNoLabel = new Label();
            this.startNoTextBox = new TextBox();
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.sizeLabel = new Label();
            this.sizeTextBox = new TextBox();
            this.gradeLabel = new Label();
            this.gradeTextBox = new TextBox();
            this.bendingRadiusLabel = new Label();
            this.bendingRadiusTextBox = new TextBox();
            this.classLabel = new Label();
            this.classTextBox = new TextBox();
            this.placingTab = new TabPage();
            this.placingTable = new TableLayoutPanel();
            this.topLabel = new Label();
            this.topTextBox = new TextBox();
            this.coverPicture = new PictureBox();
            this.bottomLabel = new Label();
            this.bottomTextBox = new TextBox();
            this.leftLabel = new Label();
            this.leftTextBox = new TextBox();
            this.rightLabel = new Label();
            this.rightTextBox = new TextBox();
            this.depthLocationLabel = new Label();
            this.depthLocationComboBox = new ComboBox();
            this.depthLocationPicture = new PictureBox();
            this.depthValueLabel = new Label();
            this.depthValueTextBox = new TextBox();
            this.spacingMethodLabel = new Label();
            this.spacingMethodComboBox = new ComboBox();
            this.noBarsLabel = new Label();
            this.noBarsTextBox = new TextBox();
            this.spacingLabel = new Label();
            this.spacingTextBox = new TextBox();
            this.adjustmentLabel = new Label();
            this.adjustmentComboBox = new ComboBox();
            this.areaLabel = new Label();
            this.areaComboBox = new ComboBox();
            this.hooksTab = new TabPage();
            this.hooksTable = new TableLayoutPanel();
            this.startHookLabel = new Label();
            this.startHookComboBox = new ComboBox();
            this.startHookPicture = new PictureBox();
            this.startAngleLabel = new Label();
            this.startAngleTextBox = new TextBox();
            this.startRadiusLabel = new Label();
            this.startRadiusTextBox = new TextBox();
            this.startLengthLabel = new Label();
            this.startLengthTextBox = new TextBox();
            this.endHookLabel = new Label();
            this.endHookComboBox = new ComboBox();
            this.endHookPicture = new PictureBox();
            this.endAngleLabel = new Label();
            this.endAngleTextBox = new TextBox();
            this.endRadiusLabel = new Label();
            this.endRadiusTextBox = new TextBox();
            this.endLengthLabel = new Label();
            this.endLengthTextBox = new TextBox();
            this.splicesTab = new TabPage();
            this.splicesTable = new TableLayoutPanel();
            this.spliceLabel = new Label();
            this.spliceComboBox = new ComboBox();
            this.splicePicture = new PictureBox();
            this.maxLengthLabel = new Label();
            this.maxLengthTextBox = new TextBox();
            this.spliceSectionLabel = new Label();
            this.spliceSectionComboBox = new ComboBox();
            this.spliceSymmetryLabel = new Label();
            this.spliceSymmetryComboBox = new ComboBox();
            this.spliceSymmetryPicture = new PictureBox();
            this.spliceOffsetLabel = new Label();
            this.spliceOffsetTextBox = new TextBox();
            this.minSplitDistanceLabel = new Label();
            this.minSplitDistanceTextBox = new TextBox();
            this.spliceTypeLabel = new Label();
            this.spliceTypeComboBox = new ComboBox();
            this.spliceTypePicture = new PictureBox();
            this.lappingLengthLabel = new Label();
            this.lappingLengthTextBox = new TextBox();
            this.lappingLengthPicture = new PictureBox();
            this.openingsTab = new TabPage();
            this.openingsTable = new TableLayoutPanel();
            this.cutBarsLabel = new Label();
            this.cutBarsComboBox = new ComboBox();
            this.maxOpeningLabel = new Label();
            this.maxOpeningTextBox = new TextBox();
            this.coverOpeningsLabel = new Label();
            this.coverOpeningsTextBox = new TextBox();
            this.buttons = new FlowLayoutPanel();
            this.okButton = new Button();
            this.applyButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // tabs
            this.tabs.Controls.Add(this.barsTab);
            this.tabs.Controls.Add(this.placingTab);
            this.tabs.Controls.Add(this.hooksTab);
            this.tabs.Controls.Add(this.splicesTab);
            this.tabs.Controls.Add(this.openingsTab);
            this.tabs.Dock = DockStyle.Fill;
            // barsTab
            this.barsTab.Controls.Add(this.barsTable);
            this.barsTab.Text = "Bars";
            // barsTable
            this.barsTable.AutoScroll = true;
            this.barsTable.ColumnCount = 3;
            this.barsTable.Dock = DockStyle.Fill;
            this.barsTable.Controls.Add(this.prefixLabel, 0, 0);
            this.barsTable.Controls.Add(this.prefixTextBox, 1, 0);
            this.barsTable.Controls.Add(this.startNoLabel, 0, 1);
            this.barsTable.Controls.Add(this.startNoTextBox, 1, 1);
            this.barsTable.Controls.Add(this.nameLabel, 0, 2);
            this.barsTable.Controls.Add(this.nameTextBox, 1, 2);
            this.barsTable.Controls.Add(this.sizeLabel, 0, 3);
            this.barsTable.Controls.Add(this.sizeTextBox, 1, 3);
            this.barsTable.Controls.Add(this.gradeLabel, 0, 4);
            this.barsTable.Controls.Add(this.gradeTextBox, 1, 4);
            this.barsTable.Controls.Add(this.bendingRadiusLabel, 0, 5);
            this.barsTable.Controls.Add(this.bendingRadiusTextBox, 1, 5);
            this.barsTable.Controls.Add(this.classLabel, 0, 6);
            this.barsTable.Controls.Add(this.classTextBox, 1, 6);
            // prefixLabel
            this.prefixLabel.Text = "Prefix";
            // prefixTextBox
            this.prefixTextBox.Tag = "Prefix";
            // startNoLabel
            this.startNoLabel.Text = "Start number";
            // startNoTextBox
            this.startNoTextBox.Tag = "StartNo";
            // nameLabel
            this.nameLabel.Text = "Name";
            // nameTextBox
            this.nameTextBox.Tag = "Name";
            // sizeLabel
            this.sizeLabel.Text = "Size";
            // sizeTextBox
            this.sizeTextBox.Tag = "Size";
            // gradeLabel
            this.gradeLabel.Text = "Grade";
            // gradeTextBox
            this.gradeTextBox.Tag = "Grade";
            // bendingRadiusLabel
            this.bendingRadiusLabel.Text = "Bending radius";
            // bendingRadiusTextBox
            this.bendingRadiusTextBox.Tag = "BendingRadius";
            // classLabel
            this.classLabel.Text = "Class";
            // classTextBox
            this.classTextBox.Tag = "Class";
            // placingTab
            this.placingTab.Controls.Add(this.placingTable);
            this.placingTab.Text = "Placing";
            // placingTable
            this.placingTable.AutoScroll = true;
            this.placingTable.ColumnCount = 3;
            this.placingTable.Dock = DockStyle.Fill;
            this.placingTable.Controls.Add(this.topLabel, 0, 0);
            this.placingTable.Controls.Add(this.topTextBox, 1, 0);
            this.placingTable.Controls.Add(this.coverPicture, 2, 0);
            this.placingTable.Controls.Add(this.bottomLabel, 0, 1);
            this.placingTable.Controls.Add(this.bottomTextBox, 1, 1);
            this.placingTable.Controls.Add(this.leftLabel, 0, 2);
            this.placingTable.Controls.Add(this.leftTextBox, 1, 2);
            this.placingTable.Controls.Add(this.rightLabel, 0, 3);
            this.placingTable.Controls.Add(this.rightTextBox, 1, 3);
            this.placingTable.Controls.Add(this.depthLocationLabel, 0, 4);
            this.placingTable.Controls.Add(this.depthLocationComboBox, 1, 4);
            this.placingTable.Controls.Add(this.depthLocationPicture, 2, 4);
            this.placingTable.Controls.Add(this.depthValueLabel, 0, 5);
            this.placingTable.Controls.Add(this.depthValueTextBox, 1, 5);
            this.placingTable.Controls.Add(this.spacingMethodLabel, 0, 6);
            this.placingTable.Controls.Add(this.spacingMethodComboBox, 1, 6);
            this.placingTable.Controls.Add(this.noBarsLabel, 0, 7);
            this.placingTable.Controls.Add(this.noBarsTextBox, 1, 7);
            this.placingTable.Controls.Add(this.spacingLabel, 0, 8);
            this.placingTable.Controls.Add(this.spacingTextBox, 1, 8);
            this.placingTable.Controls.Add(this.adjustmentLabel, 0, 9);
            this.placingTable.Controls.Add(this.adjustmentComboBox, 1, 9);
            this.placingTable.Controls.Add(this.areaLabel, 0, 10);
            this.placingTable.Controls.Add(this.areaComboBox, 1, 10);
            // topLabel
            this.topLabel.Text = "Top cover";
            // topTextBox
            this.topTextBox.Tag = "Top";
            // coverPicture
            this.coverPicture.Size = new System.Drawing.Size(32, 32);
            this.coverPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // bottomLabel
            this.bottomLabel.Text = "Bottom cover";
            // bottomTextBox
            this.bottomTextBox.Tag = "Bottom";
            // leftLabel
            this.leftLabel.Text = "Left cover";
            // leftTextBox
            this.leftTextBox.Tag = "Left";
            // rightLabel
            this.rightLabel.Text = "Right cover";
            // rightTextBox
            this.rightTextBox.Tag = "Right";
            // depthLocationLabel
            this.depthLocationLabel.Text = "Layer";
            // depthLocationComboBox
            this.depthLocationComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.depthLocationComboBox.Items.AddRange(new object[] { "Top", "Bottom" });
            this.depthLocationComboBox.Tag = "DepthLocation";
            // depthLocationPicture
            this.depthLocationPicture.Size = new System.Drawing.Size(32, 32);
            this.depthLocationPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // depthValueLabel
            this.depthValueLabel.Text = "Depth";
            // depthValueTextBox
            this.depthValueTextBox.Tag = "DepthValue";
            // spacingMethodLabel
            this.spacingMethodLabel.Text = "Spacing by";
            // spacingMethodComboBox
            this.spacingMethodComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spacingMethodComboBox.Items.AddRange(new object[] { "Spacing", "Number of bars" });
            this.spacingMethodComboBox.Tag = "SpacingMethod";
            // noBarsLabel
            this.noBarsLabel.Text = "Number of bars";
            // noBarsTextBox
            this.noBarsTextBox.Tag = "NoBars";
            // spacingLabel
            this.spacingLabel.Text = "Spacing";
            // spacingTextBox
            this.spacingTextBox.Tag = "Spacing";
            // adjustmentLabel
            this.adjustmentLabel.Text = "Adjustment";
            // adjustmentComboBox
            this.adjustmentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.adjustmentComboBox.Items.AddRange(new object[] { "None", "Left", "Right", "Center" });
            this.adjustmentComboBox.Tag = "Adjustment";
            // areaLabel
            this.areaLabel.Text = "Area";
            // areaComboBox
            this.areaComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.areaComboBox.Items.AddRange(new object[] { "Whole slab", "Picked polygon" });
            this.areaComboBox.Tag = "Area";
            // hooksTab
            this.hooksTab.Controls.Add(this.hooksTable);
            this.hooksTab.Text = "Hooks";
            // hooksTable
            this.hooksTable.AutoScroll = true;
            this.hooksTable.ColumnCount = 3;
            this.hooksTable.Dock = DockStyle.Fill;
            this.hooksTable.Controls.Add(this.startHookLabel, 0, 0);
            this.hooksTable.Controls.Add(this.startHookComboBox, 1, 0);
            this.hooksTable.Controls.Add(this.startHookPicture, 2, 0);
            this.hooksTable.Controls.Add(this.startAngleLabel, 0, 1);
            this.hooksTable.Controls.Add(this.startAngleTextBox, 1, 1);
            this.hooksTable.Controls.Add(this.startRadiusLabel, 0, 2);
            this.hooksTable.Controls.Add(this.startRadiusTextBox, 1, 2);
            this.hooksTable.Controls.Add(this.startLengthLabel, 0, 3);
            this.hooksTable.Controls.Add(this.startLengthTextBox, 1, 3);
            this.hooksTable.Controls.Add(this.endHookLabel, 0, 4);
            this.hooksTable.Controls.Add(this.endHookComboBox, 1, 4);
            this.hooksTable.Controls.Add(this.endHookPicture, 2, 4);
            this.hooksTable.Controls.Add(this.endAngleLabel, 0, 5);
            this.hooksTable.Controls.Add(this.endAngleTextBox, 1, 5);
            this.hooksTable.Controls.Add(this.endRadiusLabel, 0, 6);
            this.hooksTable.Controls.Add(this.endRadiusTextBox, 1, 6);
            this.hooksTable.Controls.Add(this.endLengthLabel, 0, 7);
            this.hooksTable.Controls.Add(this.endLengthTextBox, 1, 7);
            // startHookLabel
            this.startHookLabel.Text = "Start hook";
            // startHookComboBox
            this.startHookComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.startHookComboBox.Items.AddRange(new object[] { "No hook", "90 degrees", "135 degrees", "180 degrees", "Custom" });
            this.startHookComboBox.Tag = "StartHook";
            // startHookPicture
            this.startHookPicture.Size = new System.Drawing.Size(32, 32);
            this.startHookPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // startAngleLabel
            this.startAngleLabel.Text = "Start angle";
            // startAngleTextBox
            this.startAngleTextBox.Tag = "StartAngle";
            // startRadiusLabel
            this.startRadiusLabel.Text = "Start radius";
            // startRadiusTextBox
            this.startRadiusTextBox.Tag = "StartRadius";
            // startLengthLabel
            this.startLengthLabel.Text = "Start length";
            // startLengthTextBox
            this.startLengthTextBox.Tag = "StartLength";
            // endHookLabel
            this.endHookLabel.Text = "End hook";
            // endHookComboBox
            this.endHookComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.endHookComboBox.Items.AddRange(new object[] { "No hook", "90 degrees", "135 degrees", "180 degrees", "Custom" });
            this.endHookComboBox.Tag = "EndHook";
            // endHookPicture
            this.endHookPicture.Size = new System.Drawing.Size(32, 32);
            this.endHookPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // endAngleLabel
            this.endAngleLabel.Text = "End angle";
            // endAngleTextBox
            this.endAngleTextBox.Tag = "EndAngle";
            // endRadiusLabel
            this.endRadiusLabel.Text = "End radius";
            // endRadiusTextBox
            this.endRadiusTextBox.Tag = "EndRadius";
            // endLengthLabel
            this.endLengthLabel.Text = "End length";
            // endLengthTextBox
            this.endLengthTextBox.Tag = "EndLength";
            // splicesTab
            this.splicesTab.Controls.Add(this.splicesTable);
            this.splicesTab.Text = "Splices";
            // splicesTable
            this.splicesTable.AutoScroll = true;
            this.splicesTable.ColumnCount = 3;
            this.splicesTable.Dock = DockStyle.Fill;
            this.splicesTable.Controls.Add(this.spliceLabel, 0, 0);
            this.splicesTable.Controls.Add(this.spliceComboBox, 1, 0);
            this.splicesTable.Controls.Add(this.splicePicture, 2, 0);
            this.splicesTable.Controls.Add(this.maxLengthLabel, 0, 1);
            this.splicesTable.Controls.Add(this.maxLengthTextBox, 1, 1);
            this.splicesTable.Controls.Add(this.spliceSectionLabel, 0, 2);
            this.splicesTable.Controls.Add(this.spliceSectionComboBox, 1, 2);
            this.splicesTable.Controls.Add(this.spliceSymmetryLabel, 0, 3);
            this.splicesTable.Controls.Add(this.spliceSymmetryComboBox, 1, 3);
            this.splicesTable.Controls.Add(this.spliceSymmetryPicture, 2, 3);
            this.splicesTable.Controls.Add(this.spliceOffsetLabel, 0, 4);
            this.splicesTable.Controls.Add(this.spliceOffsetTextBox, 1, 4);
            this.splicesTable.Controls.Add(this.minSplitDistanceLabel, 0, 5);
            this.splicesTable.Controls.Add(this.minSplitDistanceTextBox, 1, 5);
            this.splicesTable.Controls.Add(this.spliceTypeLabel, 0, 6);
            this.splicesTable.Controls.Add(this.spliceTypeComboBox, 1, 6);
            this.splicesTable.Controls.Add(this.spliceTypePicture, 2, 6);
            this.splicesTable.Controls.Add(this.lappingLengthLabel, 0, 7);
            this.splicesTable.Controls.Add(this.lappingLengthTextBox, 1, 7);
            this.splicesTable.Controls.Add(this.lappingLengthPicture, 2, 7);
            // spliceLabel
            this.spliceLabel.Text = "Split long bars";
            // spliceComboBox
            this.spliceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spliceComboBox.Items.AddRange(new object[] { "No", "Yes" });
            this.spliceComboBox.Tag = "Splice";
            // splicePicture
            this.splicePicture.Size = new System.Drawing.Size(32, 32);
            this.splicePicture.SizeMode = PictureBoxSizeMode.Zoom;
            // maxLengthLabel
            this.maxLengthLabel.Text = "Max length";
            // maxLengthTextBox
            this.maxLengthTextBox.Tag = "MaxLength";
            // spliceSectionLabel
            this.spliceSectionLabel.Text = "Splices";
            // spliceSectionComboBox
            this.spliceSectionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spliceSectionComboBox.Items.AddRange(new object[] { "In one section", "Staggered" });
            this.spliceSectionComboBox.Tag = "SpliceSection";
            // spliceSymmetryLabel
            this.spliceSymmetryLabel.Text = "Rest piece";
            // spliceSymmetryComboBox
            this.spliceSymmetryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spliceSymmetryComboBox.Items.AddRange(new object[] { "In the middle", "At both ends", "At the end" });
            this.spliceSymmetryComboBox.Tag = "SpliceSymmetry";
            // spliceSymmetryPicture
            this.spliceSymmetryPicture.Size = new System.Drawing.Size(32, 32);
            this.spliceSymmetryPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // spliceOffsetLabel
            this.spliceOffsetLabel.Text = "Stagger offset";
            // spliceOffsetTextBox
            this.spliceOffsetTextBox.Tag = "SpliceOffset";
            // minSplitDistanceLabel
            this.minSplitDistanceLabel.Text = "Min piece";
            // minSplitDistanceTextBox
            this.minSplitDistanceTextBox.Tag = "MinSplitDistance";
            // spliceTypeLabel
            this.spliceTypeLabel.Text = "Splice type";
            // spliceTypeComboBox
            this.spliceTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.spliceTypeComboBox.Items.AddRange(new object[] { "Lap", "Coupler", "Weld" });
            this.spliceTypeComboBox.Tag = "SpliceType";
            // spliceTypePicture
            this.spliceTypePicture.Size = new System.Drawing.Size(32, 32);
            this.spliceTypePicture.SizeMode = PictureBoxSizeMode.Zoom;
            // lappingLengthLabel
            this.lappingLengthLabel.Text = "Lap length";
            // lappingLengthTextBox
            this.lappingLengthTextBox.Tag = "LappingLength";
            // lappingLengthPicture
            this.lappingLengthPicture.Size = new System.Drawing.Size(32, 32);
            this.lappingLengthPicture.SizeMode = PictureBoxSizeMode.Zoom;
            // openingsTab
            this.openingsTab.Controls.Add(this.openingsTable);
            this.openingsTab.Text = "Openings";
            // openingsTable
            this.openingsTable.AutoScroll = true;
            this.openingsTable.ColumnCount = 3;
            this.openingsTable.Dock = DockStyle.Fill;
            this.openingsTable.Controls.Add(this.cutBarsLabel, 0, 0);
            this.openingsTable.Controls.Add(this.cutBarsComboBox, 1, 0);
            this.openingsTable.Controls.Add(this.maxOpeningLabel, 0, 1);
            this.openingsTable.Controls.Add(this.maxOpeningTextBox, 1, 1);
            this.openingsTable.Controls.Add(this.coverOpeningsLabel, 0, 2);
            this.openingsTable.Controls.Add(this.coverOpeningsTextBox, 1, 2);
            // cutBarsLabel
            this.cutBarsLabel.Text = "At openings";
            // cutBarsComboBox
            this.cutBarsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cutBarsComboBox.Items.AddRange(new object[] { "Not cut", "Cut", "Joined" });
            this.cutBarsComboBox.Tag = "CutBars";
            // maxOpeningLabel
            this.maxOpeningLabel.Text = "Max opening";
            // maxOpeningTextBox
            this.maxOpeningTextBox.Tag = "MaxOpening";
            // coverOpeningsLabel
            this.coverOpeningsLabel.Text = "Opening cover";
            // coverOpeningsTextBox
            this.coverOpeningsTextBox.Tag = "CoverOpenings";
            // buttons
            this.buttons.AutoSize = true;
            this.buttons.Dock = DockStyle.Bottom;
            this.buttons.Controls.Add(this.okButton);
            this.buttons.Controls.Add(this.applyButton);
            this.buttons.Controls.Add(this.cancelButton);
            // okButton
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // applyButton
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // cancelButton
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // UserInterface
            this.ClientSize = new System.Drawing.Size(400, 440);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.buttons);
            this.Icon = Properties.Resources.structures;
            this.Text = "Slab reinforcement";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TabControl tabs;
        private TabPage barsTab;
        private TableLayoutPanel barsTable;
        private Label prefixLabel;
        private TextBox prefixTextBox;
        private Label startNoLabel;
        private TextBox startNoTextBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label sizeLabel;
        private TextBox sizeTextBox;
        private Label gradeLabel;
        private TextBox gradeTextBox;
        private Label bendingRadiusLabel;
        private TextBox bendingRadiusTextBox;
        private Label classLabel;
        private TextBox classTextBox;
        private TabPage placingTab;
        private TableLayoutPanel placingTable;
        private Label topLabel;
        private TextBox topTextBox;
        private PictureBox coverPicture;
        private Label bottomLabel;
        private TextBox bottomTextBox;
        private Label leftLabel;
        private TextBox leftTextBox;
        private Label rightLabel;
        private TextBox rightTextBox;
        private Label depthLocationLabel;
        private ComboBox depthLocationComboBox;
        private PictureBox depthLocationPicture;
        private Label depthValueLabel;
        private TextBox depthValueTextBox;
        private Label spacingMethodLabel;
        private ComboBox spacingMethodComboBox;
        private Label noBarsLabel;
        private TextBox noBarsTextBox;
        private Label spacingLabel;
        private TextBox spacingTextBox;
        private Label adjustmentLabel;
        private ComboBox adjustmentComboBox;
        private Label areaLabel;
        private ComboBox areaComboBox;
        private TabPage hooksTab;
        private TableLayoutPanel hooksTable;
        private Label startHookLabel;
        private ComboBox startHookComboBox;
        private PictureBox startHookPicture;
        private Label startAngleLabel;
        private TextBox startAngleTextBox;
        private Label startRadiusLabel;
        private TextBox startRadiusTextBox;
        private Label startLengthLabel;
        private TextBox startLengthTextBox;
        private Label endHookLabel;
        private ComboBox endHookComboBox;
        private PictureBox endHookPicture;
        private Label endAngleLabel;
        private TextBox endAngleTextBox;
        private Label endRadiusLabel;
        private TextBox endRadiusTextBox;
        private Label endLengthLabel;
        private TextBox endLengthTextBox;
        private TabPage splicesTab;
        private TableLayoutPanel splicesTable;
        private Label spliceLabel;
        private ComboBox spliceComboBox;
        private PictureBox splicePicture;
        private Label maxLengthLabel;
        private TextBox maxLengthTextBox;
        private Label spliceSectionLabel;
        private ComboBox spliceSectionComboBox;
        private Label spliceSymmetryLabel;
        private ComboBox spliceSymmetryComboBox;
        private PictureBox spliceSymmetryPicture;
        private Label spliceOffsetLabel;
        private TextBox spliceOffsetTextBox;
        private Label minSplitDistanceLabel;
        private TextBox minSplitDistanceTextBox;
        private Label spliceTypeLabel;
        private ComboBox spliceTypeComboBox;
        private PictureBox spliceTypePicture;
        private Label lappingLengthLabel;
        private TextBox lappingLengthTextBox;
        private PictureBox lappingLengthPicture;
        private TabPage openingsTab;
        private TableLayoutPanel openingsTable;
        private Label cutBarsLabel;
        private ComboBox cutBarsComboBox;
        private Label maxOpeningLabel;
        private TextBox maxOpeningTextBox;
        private Label coverOpeningsLabel;
        private TextBox coverOpeningsTextBox;
        private FlowLayoutPanel buttons;
        private Button okButton;
        private Button applyButton;
        private Button cancelButton;
    }
}
