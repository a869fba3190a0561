/*
 * Collects numbers for one of three edits on the drawing's selection and hands them to the main
 * form's drawing control: translate by X and Y offsets, rotate about a centre by an angle, or
 * mirror across the line through two points. Each tab's OK handler trims and checks its text
 * boxes, parses them, and then calls either the copy or the in-place operation, depending on the
 * flag Init stored. It then redraws through Owner and hides the dialog. Showing or hiding raises
 * OnVisibleChanged, which clears the inputs and swaps the drawing control's current tool out and
 * back. The owner must therefore be a FrmMain that has that control, or the casts throw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace EvvaVia
{
	/// <summary>
	/// Dialog that moves, rotates or mirrors the selection, or places copies of it; Init must run
	/// before showing it because it sets whether the OK buttons copy or transform in place.
	/// </summary>
	public class FrmMoveShapes : FrmBaseDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtDistance1;
		private System.Windows.Forms.TextBox txtDistance3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancelTrans;
		public System.Windows.Forms.Button btnOKTrans;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage t_Trans;
		private System.Windows.Forms.TabPage t_Rotation;
		private System.Windows.Forms.TabPage t_Mirror;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDistance7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtDistance8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtDistance11;
		private System.Windows.Forms.TextBox txtDistance12;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtDistance9;
		private System.Windows.Forms.TextBox txtDistance10;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtAngle;
		public System.Windows.Forms.Button OKRotation;
		private System.Windows.Forms.Button btnCancelRotation;
		public System.Windows.Forms.Button OKMirror;
		private System.Windows.Forms.Button btnCancelMirror;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtTransCount;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtRotationCount;
		/// <summary>
		/// Set through BuddyForm. Each OK handler applies nothing while this is null, and the
		/// transform calls go through it, whereas redraw, tool and pick-point access go through
		/// Owner instead.
		/// </summary>
		private FrmMain m_frmMain;
		/// <summary>
		/// Holds the tool that was active before the dialog appeared, so OnVisibleChanged can put
		/// it back when the dialog hides.
		/// </summary>
		private EvvaViadll.CurrentTool m_tool = (EvvaViadll.CurrentTool)Singletons.CoordinateScale.GetInt32(1132);
		/// <summary>
		/// Chooses the branch in every OK handler: true calls the copy operation (translate and
		/// rotate also pass a count), false transforms the selection itself.
		/// </summary>
		private bool m_isCopy;

		public FrmMoveShapes()
		{
			InitializeComponent();
		}

		/// <summary>
		/// When disposing is true, the container is released if present and the base form's
		/// resources are released after it; on the finalizer path (false) only the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			label3 = new System.Windows.Forms.Label();
			txtDistance1 = new System.Windows.Forms.TextBox();
			txtDistance3 = new System.Windows.Forms.TextBox();
			label2 = new System.Windows.Forms.Label();
			btnCancelTrans = new System.Windows.Forms.Button();
			btnOKTrans = new System.Windows.Forms.Button();
			tabControl = new System.Windows.Forms.TabControl();
			t_Trans = new System.Windows.Forms.TabPage();
			label17 = new System.Windows.Forms.Label();
			txtTransCount = new System.Windows.Forms.TextBox();
			t_Rotation = new System.Windows.Forms.TabPage();
			label14 = new System.Windows.Forms.Label();
			txtRotationCount = new System.Windows.Forms.TextBox();
			OKRotation = new System.Windows.Forms.Button();
			btnCancelRotation = new System.Windows.Forms.Button();
			label13 = new System.Windows.Forms.Label();
			txtAngle = new System.Windows.Forms.TextBox();
			label7 = new System.Windows.Forms.Label();
			txtDistance7 = new System.Windows.Forms.TextBox();
			label8 = new System.Windows.Forms.Label();
			txtDistance8 = new System.Windows.Forms.TextBox();
			t_Mirror = new System.Windows.Forms.TabPage();
			OKMirror = new System.Windows.Forms.Button();
			btnCancelMirror = new System.Windows.Forms.Button();
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			txtDistance11 = new System.Windows.Forms.TextBox();
			txtDistance12 = new System.Windows.Forms.TextBox();
			label12 = new System.Windows.Forms.Label();
			txtDistance9 = new System.Windows.Forms.TextBox();
			txtDistance10 = new System.Windows.Forms.TextBox();
			tabControl.SuspendLayout();
			t_Trans.SuspendLayout();
			t_Rotation.SuspendLayout();
			t_Mirror.SuspendLayout();
			SuspendLayout();
			label3.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(80);
			label3.AutoSize = Singletons.CoordinateScale.GetInt32(84) != 0;
			label3.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(88), Singletons.CoordinateScale.GetInt32(92));
			label3.Name = Singletons.ResourceStrings.Get(39);
			label3.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(96), Singletons.CoordinateScale.GetInt32(100));
			label3.TabIndex = Singletons.CoordinateScale.GetInt32(104);
			label3.Text = Singletons.ResourceStrings.Get(52);
			txtDistance1.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(108);
			txtDistance1.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(112);
			txtDistance1.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(116), Singletons.CoordinateScale.GetInt32(120));
			txtDistance1.Name = Singletons.ResourceStrings.Get(65);
			txtDistance1.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(124), Singletons.CoordinateScale.GetInt32(128));
			txtDistance1.TabIndex = Singletons.CoordinateScale.GetInt32(132);
			txtDistance3.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(136);
			txtDistance3.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(140);
			txtDistance3.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(144), Singletons.CoordinateScale.GetInt32(148));
			txtDistance3.Name = Singletons.ResourceStrings.Get(84);
			txtDistance3.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(152), Singletons.CoordinateScale.GetInt32(156));
			txtDistance3.TabIndex = Singletons.CoordinateScale.GetInt32(160);
			label2.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(164);
			label2.AutoSize = Singletons.CoordinateScale.GetInt32(168) != 0;
			label2.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(172), Singletons.CoordinateScale.GetInt32(176));
			label2.Name = Singletons.ResourceStrings.Get(103);
			label2.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(180), Singletons.CoordinateScale.GetInt32(184));
			label2.TabIndex = Singletons.CoordinateScale.GetInt32(188);
			label2.Text = Singletons.ResourceStrings.Get(116);
			btnCancelTrans.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(192);
			btnCancelTrans.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(196), Singletons.CoordinateScale.GetInt32(200));
			btnCancelTrans.Name = Singletons.ResourceStrings.Get(129);
			btnCancelTrans.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(204), Singletons.CoordinateScale.GetInt32(208));
			btnCancelTrans.TabIndex = Singletons.CoordinateScale.GetInt32(212);
			btnCancelTrans.Text = Singletons.ResourceStrings.Get(156);
			btnCancelTrans.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(216) != 0;
			btnCancelTrans.Click += new System.EventHandler(CancelTrans_Click);
			btnOKTrans.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(220);
			btnOKTrans.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(224), Singletons.CoordinateScale.GetInt32(228));
			btnOKTrans.Name = Singletons.ResourceStrings.Get(169);
			btnOKTrans.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(232), Singletons.CoordinateScale.GetInt32(236));
			btnOKTrans.TabIndex = Singletons.CoordinateScale.GetInt32(240);
			btnOKTrans.Text = Singletons.ResourceStrings.Get(190);
			btnOKTrans.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(244) != 0;
			btnOKTrans.Click += new System.EventHandler(OKTrans_Click);
			tabControl.Controls.Add(t_Trans);
			tabControl.Controls.Add(t_Rotation);
			tabControl.Controls.Add(t_Mirror);
			tabControl.Dock = (System.Windows.Forms.DockStyle)Singletons.CoordinateScale.GetInt32(248);
			tabControl.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(252), Singletons.CoordinateScale.GetInt32(256));
			tabControl.Name = Singletons.ResourceStrings.Get(195);
			tabControl.SelectedIndex = Singletons.CoordinateScale.GetInt32(260);
			tabControl.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(264), Singletons.CoordinateScale.GetInt32(268));
			tabControl.TabIndex = Singletons.CoordinateScale.GetInt32(272);
			t_Trans.Controls.Add(label17);
			t_Trans.Controls.Add(txtTransCount);
			t_Trans.Controls.Add(btnOKTrans);
			t_Trans.Controls.Add(label3);
			t_Trans.Controls.Add(btnCancelTrans);
			t_Trans.Controls.Add(txtDistance1);
			t_Trans.Controls.Add(label2);
			t_Trans.Controls.Add(txtDistance3);
			t_Trans.BackColor = System.Drawing.SystemColors.Control;
			t_Trans.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(276), Singletons.CoordinateScale.GetInt32(280));
			t_Trans.Name = Singletons.ResourceStrings.Get(218);
			t_Trans.Padding = new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(284));
			t_Trans.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(288), Singletons.CoordinateScale.GetInt32(292));
			t_Trans.TabIndex = Singletons.CoordinateScale.GetInt32(296);
			t_Trans.Text = Singletons.ResourceStrings.Get(235);
			t_Trans.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(300) != 0;
			label17.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(304);
			label17.AutoSize = Singletons.CoordinateScale.GetInt32(308) != 0;
			label17.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(312), Singletons.CoordinateScale.GetInt32(316));
			label17.Name = Singletons.ResourceStrings.Get(254);
			label17.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(320), Singletons.CoordinateScale.GetInt32(324));
			label17.TabIndex = Singletons.CoordinateScale.GetInt32(328);
			label17.Text = Singletons.ResourceStrings.Get(275);
			txtTransCount.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(332);
			txtTransCount.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(336);
			txtTransCount.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(340), Singletons.CoordinateScale.GetInt32(344));
			txtTransCount.Name = Singletons.ResourceStrings.Get(312);
			txtTransCount.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(348), Singletons.CoordinateScale.GetInt32(352));
			txtTransCount.TabIndex = Singletons.CoordinateScale.GetInt32(356);
			t_Rotation.Controls.Add(label14);
			t_Rotation.Controls.Add(txtRotationCount);
			t_Rotation.Controls.Add(OKRotation);
			t_Rotation.Controls.Add(btnCancelRotation);
			t_Rotation.Controls.Add(label13);
			t_Rotation.Controls.Add(txtAngle);
			t_Rotation.Controls.Add(label7);
			t_Rotation.Controls.Add(txtDistance7);
			t_Rotation.Controls.Add(label8);
			t_Rotation.Controls.Add(txtDistance8);
			t_Rotation.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(360), Singletons.CoordinateScale.GetInt32(364));
			t_Rotation.Name = Singletons.ResourceStrings.Get(347);
			t_Rotation.Padding = new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(368));
			t_Rotation.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(372), Singletons.CoordinateScale.GetInt32(376));
			t_Rotation.TabIndex = Singletons.CoordinateScale.GetInt32(380);
			t_Rotation.Text = Singletons.ResourceStrings.Get(364);
			t_Rotation.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(384) != 0;
			label14.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(388);
			label14.AutoSize = Singletons.CoordinateScale.GetInt32(392) != 0;
			label14.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(396), Singletons.CoordinateScale.GetInt32(400));
			label14.Name = Singletons.ResourceStrings.Get(377);
			label14.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(404), Singletons.CoordinateScale.GetInt32(408));
			label14.TabIndex = Singletons.CoordinateScale.GetInt32(412);
			label14.Text = Singletons.ResourceStrings.Get(275);
			txtRotationCount.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(416);
			txtRotationCount.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(420);
			txtRotationCount.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(424), Singletons.CoordinateScale.GetInt32(428));
			txtRotationCount.Name = Singletons.ResourceStrings.Get(402);
			txtRotationCount.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(432), Singletons.CoordinateScale.GetInt32(436));
			txtRotationCount.TabIndex = Singletons.CoordinateScale.GetInt32(440);
			OKRotation.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(444);
			OKRotation.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(448), Singletons.CoordinateScale.GetInt32(452));
			OKRotation.Name = Singletons.ResourceStrings.Get(441);
			OKRotation.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(456), Singletons.CoordinateScale.GetInt32(460));
			OKRotation.TabIndex = Singletons.CoordinateScale.GetInt32(464);
			OKRotation.Text = Singletons.ResourceStrings.Get(190);
			OKRotation.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(468) != 0;
			OKRotation.Click += new System.EventHandler(OKRotation_Click);
			btnCancelRotation.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(472);
			btnCancelRotation.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(476), Singletons.CoordinateScale.GetInt32(480));
			btnCancelRotation.Name = Singletons.ResourceStrings.Get(462);
			btnCancelRotation.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(484), Singletons.CoordinateScale.GetInt32(488));
			btnCancelRotation.TabIndex = Singletons.CoordinateScale.GetInt32(492);
			btnCancelRotation.Text = Singletons.ResourceStrings.Get(156);
			btnCancelRotation.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(496) != 0;
			btnCancelRotation.Click += new System.EventHandler(CancelRotation_Click);
			label13.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(500);
			label13.AutoSize = Singletons.CoordinateScale.GetInt32(504) != 0;
			label13.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(508), Singletons.CoordinateScale.GetInt32(512));
			label13.Name = Singletons.ResourceStrings.Get(491);
			label13.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(516), Singletons.CoordinateScale.GetInt32(520));
			label13.TabIndex = Singletons.CoordinateScale.GetInt32(524);
			label13.Text = Singletons.ResourceStrings.Get(504);
			txtAngle.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(528);
			txtAngle.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(532);
			txtAngle.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(536), Singletons.CoordinateScale.GetInt32(540));
			txtAngle.Name = Singletons.ResourceStrings.Get(531);
			txtAngle.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(544), Singletons.CoordinateScale.GetInt32(548));
			txtAngle.TabIndex = Singletons.CoordinateScale.GetInt32(552);
			label7.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(556);
			label7.AutoSize = Singletons.CoordinateScale.GetInt32(560) != 0;
			label7.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(564), Singletons.CoordinateScale.GetInt32(568));
			label7.Name = Singletons.ResourceStrings.Get(548);
			label7.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(572), Singletons.CoordinateScale.GetInt32(576));
			label7.TabIndex = Singletons.CoordinateScale.GetInt32(580);
			label7.Text = Singletons.ResourceStrings.Get(561);
			txtDistance7.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(584);
			txtDistance7.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(588);
			txtDistance7.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(592), Singletons.CoordinateScale.GetInt32(596));
			txtDistance7.Name = Singletons.ResourceStrings.Get(592);
			txtDistance7.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(600), Singletons.CoordinateScale.GetInt32(604));
			txtDistance7.TabIndex = Singletons.CoordinateScale.GetInt32(608);
			label8.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(612);
			label8.AutoSize = Singletons.CoordinateScale.GetInt32(616) != 0;
			label8.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(620), Singletons.CoordinateScale.GetInt32(624));
			label8.Name = Singletons.ResourceStrings.Get(613);
			label8.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(628), Singletons.CoordinateScale.GetInt32(632));
			label8.TabIndex = Singletons.CoordinateScale.GetInt32(636);
			label8.Text = Singletons.ResourceStrings.Get(626);
			txtDistance8.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(640);
			txtDistance8.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(644);
			txtDistance8.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(648), Singletons.CoordinateScale.GetInt32(652));
			txtDistance8.Name = Singletons.ResourceStrings.Get(657);
			txtDistance8.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(656), Singletons.CoordinateScale.GetInt32(660));
			txtDistance8.TabIndex = Singletons.CoordinateScale.GetInt32(664);
			t_Mirror.Controls.Add(OKMirror);
			t_Mirror.Controls.Add(btnCancelMirror);
			t_Mirror.Controls.Add(label9);
			t_Mirror.Controls.Add(label10);
			t_Mirror.Controls.Add(label11);
			t_Mirror.Controls.Add(txtDistance11);
			t_Mirror.Controls.Add(txtDistance12);
			t_Mirror.Controls.Add(label12);
			t_Mirror.Controls.Add(txtDistance9);
			t_Mirror.Controls.Add(txtDistance10);
			t_Mirror.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(668), Singletons.CoordinateScale.GetInt32(672));
			t_Mirror.Name = Singletons.ResourceStrings.Get(678);
			t_Mirror.Padding = new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(676));
			t_Mirror.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(680), Singletons.CoordinateScale.GetInt32(684));
			t_Mirror.TabIndex = Singletons.CoordinateScale.GetInt32(688);
			t_Mirror.Text = Singletons.ResourceStrings.Get(695);
			t_Mirror.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(692) != 0;
			OKMirror.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(696);
			OKMirror.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(700), Singletons.CoordinateScale.GetInt32(704));
			OKMirror.Name = Singletons.ResourceStrings.Get(708);
			OKMirror.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(708), Singletons.CoordinateScale.GetInt32(712));
			OKMirror.TabIndex = Singletons.CoordinateScale.GetInt32(716);
			OKMirror.Text = Singletons.ResourceStrings.Get(190);
			OKMirror.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(720) != 0;
			OKMirror.Click += new System.EventHandler(OKMirror_Click);
			btnCancelMirror.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(724);
			btnCancelMirror.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(728), Singletons.CoordinateScale.GetInt32(732));
			btnCancelMirror.Name = Singletons.ResourceStrings.Get(725);
			btnCancelMirror.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(736), Singletons.CoordinateScale.GetInt32(740));
			btnCancelMirror.TabIndex = Singletons.CoordinateScale.GetInt32(744);
			btnCancelMirror.Text = Singletons.ResourceStrings.Get(156);
			btnCancelMirror.UseVisualStyleBackColor = Singletons.CoordinateScale.GetInt32(748) != 0;
			btnCancelMirror.Click += new System.EventHandler(CancelMirror_Click);
			label9.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(752);
			label9.AutoSize = Singletons.CoordinateScale.GetInt32(756) != 0;
			label9.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(760), Singletons.CoordinateScale.GetInt32(764));
			label9.Name = Singletons.ResourceStrings.Get(750);
			label9.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(768), Singletons.CoordinateScale.GetInt32(772));
			label9.TabIndex = Singletons.CoordinateScale.GetInt32(776);
			label9.Text = Singletons.ResourceStrings.Get(763);
			label10.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(780);
			label10.AutoSize = Singletons.CoordinateScale.GetInt32(784) != 0;
			label10.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(788), Singletons.CoordinateScale.GetInt32(792));
			label10.Name = Singletons.ResourceStrings.Get(796);
			label10.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(796), Singletons.CoordinateScale.GetInt32(800));
			label10.TabIndex = Singletons.CoordinateScale.GetInt32(804);
			label10.Text = Singletons.ResourceStrings.Get(809);
			label11.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(808);
			label11.AutoSize = Singletons.CoordinateScale.GetInt32(812) != 0;
			label11.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(816), Singletons.CoordinateScale.GetInt32(820));
			label11.Name = Singletons.ResourceStrings.Get(842);
			label11.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(824), Singletons.CoordinateScale.GetInt32(828));
			label11.TabIndex = Singletons.CoordinateScale.GetInt32(832);
			label11.Text = Singletons.ResourceStrings.Get(855);
			txtDistance11.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(836);
			txtDistance11.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(840);
			txtDistance11.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(844), Singletons.CoordinateScale.GetInt32(848));
			txtDistance11.Name = Singletons.ResourceStrings.Get(888);
			txtDistance11.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(852), Singletons.CoordinateScale.GetInt32(856));
			txtDistance11.TabIndex = Singletons.CoordinateScale.GetInt32(860);
			txtDistance12.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(864);
			txtDistance12.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(868);
			txtDistance12.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(872), Singletons.CoordinateScale.GetInt32(876));
			txtDistance12.Name = Singletons.ResourceStrings.Get(915);
			txtDistance12.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(880), Singletons.CoordinateScale.GetInt32(884));
			txtDistance12.TabIndex = Singletons.CoordinateScale.GetInt32(888);
			label12.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(892);
			label12.AutoSize = Singletons.CoordinateScale.GetInt32(896) != 0;
			label12.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(900), Singletons.CoordinateScale.GetInt32(904));
			label12.Name = Singletons.ResourceStrings.Get(942);
			label12.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(908), Singletons.CoordinateScale.GetInt32(912));
			label12.TabIndex = Singletons.CoordinateScale.GetInt32(916);
			label12.Text = Singletons.ResourceStrings.Get(955);
			txtDistance9.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(920);
			txtDistance9.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(924);
			txtDistance9.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(928), Singletons.CoordinateScale.GetInt32(932));
			txtDistance9.Name = Singletons.ResourceStrings.Get(988);
			txtDistance9.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(936), Singletons.CoordinateScale.GetInt32(940));
			txtDistance9.TabIndex = Singletons.CoordinateScale.GetInt32(944);
			txtDistance10.Anchor = (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(948);
			txtDistance10.BorderStyle = (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(952);
			txtDistance10.Location = new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(956), Singletons.CoordinateScale.GetInt32(960));
			txtDistance10.Name = Singletons.ResourceStrings.Get(1015);
			txtDistance10.Size = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(964), Singletons.CoordinateScale.GetInt32(968));
			txtDistance10.TabIndex = Singletons.CoordinateScale.GetInt32(972);
			AutoScaleDimensions = new System.Drawing.SizeF(Singletons.CoordinateScale.GetSingle(976), Singletons.CoordinateScale.GetSingle(980));
			AutoScaleMode = (System.Windows.Forms.AutoScaleMode)Singletons.CoordinateScale.GetInt32(984);
			ClientSize = new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(988), Singletons.CoordinateScale.GetInt32(992));
			Controls.Add(tabControl);
			Padding = new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(996), Singletons.CoordinateScale.GetInt32(1000), Singletons.CoordinateScale.GetInt32(1004), Singletons.CoordinateScale.GetInt32(1008));
			Name = Singletons.ResourceStrings.Get(1042);
			Text = Singletons.ResourceStrings.Get(1069);
			tabControl.ResumeLayout(Singletons.CoordinateScale.GetInt32(1012) != 0);
			t_Trans.ResumeLayout(Singletons.CoordinateScale.GetInt32(1016) != 0);
			t_Trans.PerformLayout();
			t_Rotation.ResumeLayout(Singletons.CoordinateScale.GetInt32(1020) != 0);
			t_Rotation.PerformLayout();
			t_Mirror.ResumeLayout(Singletons.CoordinateScale.GetInt32(1024) != 0);
			t_Mirror.PerformLayout();
			ResumeLayout(Singletons.CoordinateScale.GetInt32(1028) != 0);
		}
		#endregion
		/// <summary>
		/// Plain accessor for m_frmMain; the OK handlers need it to be non-null before any
		/// transform is applied.
		/// </summary>
		public FrmMain BuddyForm
		{
			set
			{
				m_frmMain = value;
			}
			get
			{
				return m_frmMain;
			}
		}		
		/// <summary>
		/// Call before showing the dialog. The count fields and their labels are shown or hidden
		/// according to isCopy, since only the copy operations read a count.
		/// </summary>
		public void Init(bool isCopy)
		{
			// Stored flag is read only when an OK button is clicked, so calling Init again while
			// the dialog is open changes what the next OK does.
			m_isCopy = isCopy;
			if (isCopy)
			{
				// The title comes from a different resource string in copy mode than in move mode.
				Text = Singletons.ResourceStrings.Get(1080);
				// Each Visible flag comes from a stored value, so the branch decides which set of
				// stored values applies, not the literal on or off state.
				txtRotationCount.Visible = Singletons.CoordinateScale.GetInt32(1032) != 0;
				txtTransCount.Visible = Singletons.CoordinateScale.GetInt32(1036) != 0;
				label14.Visible = Singletons.CoordinateScale.GetInt32(1040) != 0;
				label17.Visible = Singletons.CoordinateScale.GetInt32(1044) != 0;
			}
			else
			{
				Text = Singletons.ResourceStrings.Get(1089);
				txtRotationCount.Visible = Singletons.CoordinateScale.GetInt32(1048) != 0;
				txtTransCount.Visible = Singletons.CoordinateScale.GetInt32(1052) != 0;
				label14.Visible = Singletons.CoordinateScale.GetInt32(1056) != 0;
				label17.Visible = Singletons.CoordinateScale.GetInt32(1060) != 0;
			}
		}

		/// <summary>
		/// Flow: trim the fields, stop on any empty one, parse, apply copy or move, redraw, then
		/// hide; a parse failure lands in the catch and still hides.
		/// </summary>
		private void OKTrans_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without an owning main form nothing is applied, but the dialog is still closed
				// below.
				if (this.m_frmMain != null)
				{
					// Trimming makes a field of only spaces count as empty, so "   " is caught by
					// the empty check below rather than by the parser.
					string textEx = txtDistance1.Text.Trim();
					string textEx2 = txtDistance3.Text.Trim();
					string textEx3 = txtTransCount.Text.Trim();
					// All three fields must be filled; an empty one shows a message and returns
					// without closing, so the user can correct it.
					if (string.IsNullOrEmpty(textEx) || string.IsNullOrEmpty(textEx2) || string.IsNullOrEmpty(textEx3))
					{
						MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1064), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1068));
						return;
					}
					else
					{
						// double.Parse uses the current culture, so whether a comma or a dot is
						// the decimal separator depends on the machine settings.
						double num = double.Parse(textEx);
						double num2 = double.Parse(textEx2);
						// The count is read even when moving, so a blank or non-numeric count
						// blocks a plain move as well.
						int num3 = int.Parse(textEx3);
						if (m_isCopy)
						{
							// For example, offsets 10 and 0 with count 3 pass exactly those three
							// values on; the count is not checked for being positive here.
							m_frmMain.cadControl1.CopyTranslateSelection(num, num2, num3);
						}
						else
						{
							m_frmMain.cadControl1.TranslateSelection(num, num2);
						}
						// Repaints the drawing after the change; it reaches the control through
						// the owner rather than m_frmMain.
						((FrmMain)Owner).cadControl1.Redraw();
					}
				}
			}
			catch
			{
				// Any exception from parsing, the transform call or the Owner cast ends here.
				// Because Hide follows, the entries are then cleared by OnVisibleChanged and must
				// be retyped.
				MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1072), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1076));
			}
			// Reached after success or after the catch, never after the empty-field return.
			Hide();
		}

		private void CancelTrans_Click(object sender, System.EventArgs e)
		{
			// The new visibility comes from a stored flag. If it differs from the current state,
			// OnVisibleChanged runs, resetting the fields and, when the dialog hides, restoring
			// the saved tool.
			Visible = Singletons.CoordinateScale.GetInt32(1080) != 0;
		}

		/// <summary>
		/// Same flow as OKTrans_Click, with four fields: centre X, centre Y, angle and count.
		/// </summary>
		private void OKRotation_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.m_frmMain != null)
				{
					string textEx = txtDistance7.Text.Trim();
					string textEx2 = txtDistance8.Text.Trim();
					string textEx3 = txtAngle.Text.Trim();
					string textEx4 = txtRotationCount.Text.Trim();
					// Centre X, centre Y, angle and count are all required, including the count
					// when not copying.
					if (string.IsNullOrEmpty(textEx) || string.IsNullOrEmpty(textEx2) || string.IsNullOrEmpty(textEx3) || string.IsNullOrEmpty(textEx4))
					{
						MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1084), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1088));
						return;
					}
					else
					{
						double num = double.Parse(textEx);
						double num2 = double.Parse(textEx2);
						// The angle is parsed as float while the centre is double, so very precise
						// angles lose digits.
						float angle = float.Parse(textEx3);
						// int.Parse rejects decimals and values beyond the int range, so a count
						// of "2.0" fails and is handled by the catch.
						int num3 = int.Parse(textEx4);
						// The two distance fields give the centre of rotation.
						EvvaViadll.MapPoint mapPoint = new EvvaViadll.MapPoint(num, num2);
						if (m_isCopy)
						{
							// For example, a centre of (0, 0), an angle of 90 and a count of 4
							// pass unchanged; in move mode the count is parsed but ignored.
							m_frmMain.cadControl1.CopyRotateSelection(mapPoint, angle, num3);
						}
						else
						{
							m_frmMain.cadControl1.RotateSelection(mapPoint, angle);
						}
						((FrmMain)Owner).cadControl1.Redraw();
					}
				}
			}
			catch
			{
				MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1092), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1096));
			}
			Hide();
		}

		private void CancelRotation_Click(object sender, System.EventArgs e)
		{
			// Same as CancelTrans_Click; it uses its own stored flag.
			Visible = Singletons.CoordinateScale.GetInt32(1100) != 0;
		}

		/// <summary>
		/// Same flow again. This tab has no count field, so only the four coordinates are required
		/// in both modes.
		/// </summary>
		private void OKMirror_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.m_frmMain != null)
				{
					string textEx = txtDistance9.Text.Trim();
					string textEx2 = txtDistance10.Text.Trim();
					string textEx3 = txtDistance11.Text.Trim();
					string textEx4 = txtDistance12.Text.Trim();
					// The four fields are two points on the mirror axis: txtDistance9/10 are the
					// first point, txtDistance11/12 the second.
					if (string.IsNullOrEmpty(textEx) || string.IsNullOrEmpty(textEx2) || string.IsNullOrEmpty(textEx3) || string.IsNullOrEmpty(textEx4))
					{
						MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1104), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1108));
						return;
					}
					else
					{
						// Each coordinate is parsed inline; if any of them fails, the catch below
						// handles it before either point is used.
						EvvaViadll.MapPoint mapPoint = new EvvaViadll.MapPoint(double.Parse(textEx), double.Parse(textEx2));
						// The arguments are evaluated left to right, so X1, Y1, X2 and Y2 are
						// parsed in that order and the first failure stops the rest.
						EvvaViadll.MapPoint mapPoint2 = new EvvaViadll.MapPoint(double.Parse(textEx3), double.Parse(textEx4));
						if (m_isCopy)
						{
							// The two points are passed in entry order. Nothing here checks that
							// they differ, so equal points reach the operation as they are.
							m_frmMain.cadControl1.CopyMirrorSelection(mapPoint, mapPoint2);
						}
						else
						{
							m_frmMain.cadControl1.MirrorSelection(mapPoint, mapPoint2);
						}
						((FrmMain)Owner).cadControl1.Redraw();
					}
				}
			}
			catch
			{
				MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1112), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1116));
			}
			Hide();
		}

		private void CancelMirror_Click(object sender, System.EventArgs e)
		{
			// Same as CancelTrans_Click; it uses its own stored flag.
			Visible = Singletons.CoordinateScale.GetInt32(1120) != 0;
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The result is not used; reading it has no effect on the dialog.
			bool focused = txtDistance1.Focused;
		}
		protected override void OnMouseEnter(System.EventArgs e)
		{
			// The base runs first, so MouseEnter subscribers see the pick point before it is
			// cleared.
			base.OnMouseEnter(e);
			// If the drawing control still holds a pending point, it is cleared and the control
			// refreshed, so the mouse entering the dialog drops any half-finished pick in the
			// drawing.
			if (((FrmMain)Owner).cadControl1.PickPoint != System.Drawing.PointF.Empty)
			{
				((FrmMain)Owner).cadControl1.PickPoint = System.Drawing.PointF.Empty;
				((FrmMain)Owner).cadControl1.Refresh();
			}
		}

		/// <summary>
		/// Runs both when the dialog is shown and when it is hidden; the fields are reset each time
		/// so old values never carry over to the next use.
		/// </summary>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			// The base call raises VisibleChanged to subscribers before any field is reset.
			base.OnVisibleChanged(e);
			// The tab index comes from a stored value, so the same tab is selected on every show
			// and hide.
			tabControl.SelectedIndex = Singletons.CoordinateScale.GetInt32(1124);
			// Each text entry is cleared on both show and hide, so values typed before a cancel
			// are gone when the dialog opens again.
			txtAngle.Text = "";
			txtDistance7.Text = "";
			txtDistance8.Text = "";
			txtDistance1.Text = "";
			txtDistance3.Text = "";
			txtDistance9.Text = "";
			txtDistance11.Text = "";
			txtDistance12.Text = "";
			txtDistance10.Text = "";
			// The count fields start from a default string, not empty, so the required-count check
			// passes unless the user clears them.
			txtTransCount.Text = Singletons.ResourceStrings.Get(1172);
			txtRotationCount.Text = Singletons.ResourceStrings.Get(1172);
			// On show, save the current tool and switch the control to a fixed tool so clicks in
			// the drawing do not act on the selection while the dialog is open; on hide, restore
			// the saved tool.
			if (Visible)
			{
				// The tool is saved only on this path. If the dialog is hidden without ever having
				// been shown here, the else branch restores the initializer value instead.
				m_tool = ((FrmMain)Owner).cadControl1.CurrentTool;
				((FrmMain)Owner).cadControl1.CurrentTool = (EvvaViadll.CurrentTool)Singletons.CoordinateScale.GetInt32(1128);
				// Only the show path repaints after clearing; the final clear below happens on
				// hide without a Refresh call.
				if (((FrmMain)Owner).cadControl1.PickPoint != System.Drawing.PointF.Empty)
				{
					((FrmMain)Owner).cadControl1.PickPoint = System.Drawing.PointF.Empty;
					((FrmMain)Owner).cadControl1.Refresh();
				}
			}
			else
			{
				((FrmMain)Owner).cadControl1.CurrentTool = m_tool;
			}
			// The pending point is cleared again whether the dialog was shown or hidden.
			((FrmMain)Owner).cadControl1.PickPoint = System.Drawing.PointF.Empty;
		}

		/// <summary>
		/// Clears only the translate offsets on activation, so switching back to the dialog keeps
		/// the rotation and mirror entries.
		/// </summary>
		private void FrmMoveShapes_Activated(object sender, System.EventArgs e)
		{
			txtDistance1.Text = "";
			txtDistance3.Text = "";
		}

	}
}
