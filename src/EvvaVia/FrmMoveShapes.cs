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

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					Singletons.ComponentDisposer.Invoke(components);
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
			label3 = Singletons.SingletonHolder862.Execute();
			txtDistance1 = Singletons.TextBoxFactory.Execute();
			txtDistance3 = Singletons.TextBoxFactory.Execute();
			label2 = Singletons.SingletonHolder862.Execute();
			btnCancelTrans = Singletons.ButtonFactory.Execute();
			btnOKTrans = Singletons.ButtonFactory.Execute();
			tabControl = Singletons.SingletonHolder005.Execute();
			t_Trans = Singletons.KryptonHolder.Execute();
			label17 = Singletons.SingletonHolder862.Execute();
			txtTransCount = Singletons.TextBoxFactory.Execute();
			t_Rotation = Singletons.KryptonHolder.Execute();
			label14 = Singletons.SingletonHolder862.Execute();
			txtRotationCount = Singletons.TextBoxFactory.Execute();
			OKRotation = Singletons.ButtonFactory.Execute();
			btnCancelRotation = Singletons.ButtonFactory.Execute();
			label13 = Singletons.SingletonHolder862.Execute();
			txtAngle = Singletons.TextBoxFactory.Execute();
			label7 = Singletons.SingletonHolder862.Execute();
			txtDistance7 = Singletons.TextBoxFactory.Execute();
			label8 = Singletons.SingletonHolder862.Execute();
			txtDistance8 = Singletons.TextBoxFactory.Execute();
			t_Mirror = Singletons.KryptonHolder.Execute();
			OKMirror = Singletons.ButtonFactory.Execute();
			btnCancelMirror = Singletons.ButtonFactory.Execute();
			label9 = Singletons.SingletonHolder862.Execute();
			label10 = Singletons.SingletonHolder862.Execute();
			label11 = Singletons.SingletonHolder862.Execute();
			txtDistance11 = Singletons.TextBoxFactory.Execute();
			txtDistance12 = Singletons.TextBoxFactory.Execute();
			label12 = Singletons.SingletonHolder862.Execute();
			txtDistance9 = Singletons.TextBoxFactory.Execute();
			txtDistance10 = Singletons.TextBoxFactory.Execute();
			tabControl.SuspendLayout();
			t_Trans.SuspendLayout();
			t_Rotation.SuspendLayout();
			t_Mirror.SuspendLayout();
			SuspendLayout();
			Singletons.SingletonHolder932.Invoke(label3, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(80));
			Singletons.SingletonHolder20.Invoke(label3, Singletons.CoordinateScale.GetInt32(84) != 0);
			Singletons.LocationSetter.Invoke(label3, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(88), Singletons.CoordinateScale.GetInt32(92)));
			Singletons.NameSetter.Invoke(label3, Singletons.ResourceStrings.Get(39));
			Singletons.SingletonHolder1323.Invoke(label3, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(96), Singletons.CoordinateScale.GetInt32(100)));
			Singletons.SingletonHolder091.Invoke(label3, Singletons.CoordinateScale.GetInt32(104));
			Singletons.SingletonHolder1192.Invoke(label3, Singletons.ResourceStrings.Get(52));
			Singletons.SingletonHolder932.Invoke(txtDistance1, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(108));
			Singletons.SingletonHolder12.Invoke(txtDistance1, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(112));
			Singletons.LocationSetter.Invoke(txtDistance1, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(116), Singletons.CoordinateScale.GetInt32(120)));
			Singletons.NameSetter.Invoke(txtDistance1, Singletons.ResourceStrings.Get(65));
			Singletons.SingletonHolder1323.Invoke(txtDistance1, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(124), Singletons.CoordinateScale.GetInt32(128)));
			Singletons.SingletonHolder091.Invoke(txtDistance1, Singletons.CoordinateScale.GetInt32(132));
			Singletons.SingletonHolder932.Invoke(txtDistance3, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(136));
			Singletons.SingletonHolder12.Invoke(txtDistance3, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(140));
			Singletons.LocationSetter.Invoke(txtDistance3, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(144), Singletons.CoordinateScale.GetInt32(148)));
			Singletons.NameSetter.Invoke(txtDistance3, Singletons.ResourceStrings.Get(84));
			Singletons.SingletonHolder1323.Invoke(txtDistance3, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(152), Singletons.CoordinateScale.GetInt32(156)));
			Singletons.SingletonHolder091.Invoke(txtDistance3, Singletons.CoordinateScale.GetInt32(160));
			Singletons.SingletonHolder932.Invoke(label2, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(164));
			Singletons.SingletonHolder20.Invoke(label2, Singletons.CoordinateScale.GetInt32(168) != 0);
			Singletons.LocationSetter.Invoke(label2, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(172), Singletons.CoordinateScale.GetInt32(176)));
			Singletons.NameSetter.Invoke(label2, Singletons.ResourceStrings.Get(103));
			Singletons.SingletonHolder1323.Invoke(label2, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(180), Singletons.CoordinateScale.GetInt32(184)));
			Singletons.SingletonHolder091.Invoke(label2, Singletons.CoordinateScale.GetInt32(188));
			Singletons.SingletonHolder1192.Invoke(label2, Singletons.ResourceStrings.Get(116));
			Singletons.SingletonHolder932.Invoke(btnCancelTrans, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(192));
			Singletons.LocationSetter.Invoke(btnCancelTrans, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(196), Singletons.CoordinateScale.GetInt32(200)));
			Singletons.NameSetter.Invoke(btnCancelTrans, Singletons.ResourceStrings.Get(129));
			Singletons.SingletonHolder1323.Invoke(btnCancelTrans, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(204), Singletons.CoordinateScale.GetInt32(208)));
			Singletons.SingletonHolder091.Invoke(btnCancelTrans, Singletons.CoordinateScale.GetInt32(212));
			Singletons.SingletonHolder1192.Invoke(btnCancelTrans, Singletons.ResourceStrings.Get(156));
			Singletons.UltramarineHolder.Invoke(btnCancelTrans, Singletons.CoordinateScale.GetInt32(216) != 0);
			Singletons.ClickBinder.Invoke(btnCancelTrans, new System.EventHandler(CancelTrans_Click));
			Singletons.SingletonHolder932.Invoke(btnOKTrans, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(220));
			Singletons.LocationSetter.Invoke(btnOKTrans, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(224), Singletons.CoordinateScale.GetInt32(228)));
			Singletons.NameSetter.Invoke(btnOKTrans, Singletons.ResourceStrings.Get(169));
			Singletons.SingletonHolder1323.Invoke(btnOKTrans, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(232), Singletons.CoordinateScale.GetInt32(236)));
			Singletons.SingletonHolder091.Invoke(btnOKTrans, Singletons.CoordinateScale.GetInt32(240));
			Singletons.SingletonHolder1192.Invoke(btnOKTrans, Singletons.ResourceStrings.Get(190));
			Singletons.UltramarineHolder.Invoke(btnOKTrans, Singletons.CoordinateScale.GetInt32(244) != 0);
			Singletons.ClickBinder.Invoke(btnOKTrans, new System.EventHandler(OKTrans_Click));
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(tabControl), t_Trans);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(tabControl), t_Rotation);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(tabControl), t_Mirror);
			Singletons.DockSetter.Invoke(tabControl, (System.Windows.Forms.DockStyle)Singletons.CoordinateScale.GetInt32(248));
			Singletons.LocationSetter.Invoke(tabControl, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(252), Singletons.CoordinateScale.GetInt32(256)));
			Singletons.NameSetter.Invoke(tabControl, Singletons.ResourceStrings.Get(195));
			Singletons.IndexSetter.Invoke(tabControl, Singletons.CoordinateScale.GetInt32(260));
			Singletons.SingletonHolder1323.Invoke(tabControl, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(264), Singletons.CoordinateScale.GetInt32(268)));
			Singletons.SingletonHolder091.Invoke(tabControl, Singletons.CoordinateScale.GetInt32(272));
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), label17);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), txtTransCount);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), btnOKTrans);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), label3);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), btnCancelTrans);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), txtDistance1);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), label2);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Trans), txtDistance3);
			Singletons.CloverHolder.Invoke(t_Trans, Singletons.SingletonHolder78.Execute());
			Singletons.PositionSetter.Invoke(t_Trans, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(276), Singletons.CoordinateScale.GetInt32(280)));
			Singletons.NameSetter.Invoke(t_Trans, Singletons.ResourceStrings.Get(218));
			Singletons.SingletonHolder108.Invoke(t_Trans, new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(284)));
			Singletons.SingletonHolder1323.Invoke(t_Trans, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(288), Singletons.CoordinateScale.GetInt32(292)));
			Singletons.SingletonHolder065.Invoke(t_Trans, Singletons.CoordinateScale.GetInt32(296));
			Singletons.SingletonHolder1192.Invoke(t_Trans, Singletons.ResourceStrings.Get(235));
			Singletons.Sentinel146.Invoke(t_Trans, Singletons.CoordinateScale.GetInt32(300) != 0);
			Singletons.SingletonHolder932.Invoke(label17, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(304));
			Singletons.SingletonHolder20.Invoke(label17, Singletons.CoordinateScale.GetInt32(308) != 0);
			Singletons.LocationSetter.Invoke(label17, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(312), Singletons.CoordinateScale.GetInt32(316)));
			Singletons.NameSetter.Invoke(label17, Singletons.ResourceStrings.Get(254));
			Singletons.SingletonHolder1323.Invoke(label17, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(320), Singletons.CoordinateScale.GetInt32(324)));
			Singletons.SingletonHolder091.Invoke(label17, Singletons.CoordinateScale.GetInt32(328));
			Singletons.SingletonHolder1192.Invoke(label17, Singletons.ResourceStrings.Get(275));
			Singletons.SingletonHolder932.Invoke(txtTransCount, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(332));
			Singletons.SingletonHolder12.Invoke(txtTransCount, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(336));
			Singletons.LocationSetter.Invoke(txtTransCount, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(340), Singletons.CoordinateScale.GetInt32(344)));
			Singletons.NameSetter.Invoke(txtTransCount, Singletons.ResourceStrings.Get(312));
			Singletons.SingletonHolder1323.Invoke(txtTransCount, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(348), Singletons.CoordinateScale.GetInt32(352)));
			Singletons.SingletonHolder091.Invoke(txtTransCount, Singletons.CoordinateScale.GetInt32(356));
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), label14);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), txtRotationCount);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), OKRotation);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), btnCancelRotation);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), label13);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), txtAngle);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), label7);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), txtDistance7);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), label8);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Rotation), txtDistance8);
			Singletons.PositionSetter.Invoke(t_Rotation, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(360), Singletons.CoordinateScale.GetInt32(364)));
			Singletons.NameSetter.Invoke(t_Rotation, Singletons.ResourceStrings.Get(347));
			Singletons.SingletonHolder108.Invoke(t_Rotation, new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(368)));
			Singletons.SingletonHolder1323.Invoke(t_Rotation, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(372), Singletons.CoordinateScale.GetInt32(376)));
			Singletons.SingletonHolder065.Invoke(t_Rotation, Singletons.CoordinateScale.GetInt32(380));
			Singletons.SingletonHolder1192.Invoke(t_Rotation, Singletons.ResourceStrings.Get(364));
			Singletons.Sentinel146.Invoke(t_Rotation, Singletons.CoordinateScale.GetInt32(384) != 0);
			Singletons.SingletonHolder932.Invoke(label14, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(388));
			Singletons.SingletonHolder20.Invoke(label14, Singletons.CoordinateScale.GetInt32(392) != 0);
			Singletons.LocationSetter.Invoke(label14, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(396), Singletons.CoordinateScale.GetInt32(400)));
			Singletons.NameSetter.Invoke(label14, Singletons.ResourceStrings.Get(377));
			Singletons.SingletonHolder1323.Invoke(label14, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(404), Singletons.CoordinateScale.GetInt32(408)));
			Singletons.SingletonHolder091.Invoke(label14, Singletons.CoordinateScale.GetInt32(412));
			Singletons.SingletonHolder1192.Invoke(label14, Singletons.ResourceStrings.Get(275));
			Singletons.SingletonHolder932.Invoke(txtRotationCount, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(416));
			Singletons.SingletonHolder12.Invoke(txtRotationCount, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(420));
			Singletons.LocationSetter.Invoke(txtRotationCount, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(424), Singletons.CoordinateScale.GetInt32(428)));
			Singletons.NameSetter.Invoke(txtRotationCount, Singletons.ResourceStrings.Get(402));
			Singletons.SingletonHolder1323.Invoke(txtRotationCount, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(432), Singletons.CoordinateScale.GetInt32(436)));
			Singletons.SingletonHolder091.Invoke(txtRotationCount, Singletons.CoordinateScale.GetInt32(440));
			Singletons.SingletonHolder932.Invoke(OKRotation, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(444));
			Singletons.LocationSetter.Invoke(OKRotation, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(448), Singletons.CoordinateScale.GetInt32(452)));
			Singletons.NameSetter.Invoke(OKRotation, Singletons.ResourceStrings.Get(441));
			Singletons.SingletonHolder1323.Invoke(OKRotation, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(456), Singletons.CoordinateScale.GetInt32(460)));
			Singletons.SingletonHolder091.Invoke(OKRotation, Singletons.CoordinateScale.GetInt32(464));
			Singletons.SingletonHolder1192.Invoke(OKRotation, Singletons.ResourceStrings.Get(190));
			Singletons.UltramarineHolder.Invoke(OKRotation, Singletons.CoordinateScale.GetInt32(468) != 0);
			Singletons.ClickBinder.Invoke(OKRotation, new System.EventHandler(OKRotation_Click));
			Singletons.SingletonHolder932.Invoke(btnCancelRotation, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(472));
			Singletons.LocationSetter.Invoke(btnCancelRotation, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(476), Singletons.CoordinateScale.GetInt32(480)));
			Singletons.NameSetter.Invoke(btnCancelRotation, Singletons.ResourceStrings.Get(462));
			Singletons.SingletonHolder1323.Invoke(btnCancelRotation, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(484), Singletons.CoordinateScale.GetInt32(488)));
			Singletons.SingletonHolder091.Invoke(btnCancelRotation, Singletons.CoordinateScale.GetInt32(492));
			Singletons.SingletonHolder1192.Invoke(btnCancelRotation, Singletons.ResourceStrings.Get(156));
			Singletons.UltramarineHolder.Invoke(btnCancelRotation, Singletons.CoordinateScale.GetInt32(496) != 0);
			Singletons.ClickBinder.Invoke(btnCancelRotation, new System.EventHandler(CancelRotation_Click));
			Singletons.SingletonHolder932.Invoke(label13, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(500));
			Singletons.SingletonHolder20.Invoke(label13, Singletons.CoordinateScale.GetInt32(504) != 0);
			Singletons.LocationSetter.Invoke(label13, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(508), Singletons.CoordinateScale.GetInt32(512)));
			Singletons.NameSetter.Invoke(label13, Singletons.ResourceStrings.Get(491));
			Singletons.SingletonHolder1323.Invoke(label13, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(516), Singletons.CoordinateScale.GetInt32(520)));
			Singletons.SingletonHolder091.Invoke(label13, Singletons.CoordinateScale.GetInt32(524));
			Singletons.SingletonHolder1192.Invoke(label13, Singletons.ResourceStrings.Get(504));
			Singletons.SingletonHolder932.Invoke(txtAngle, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(528));
			Singletons.SingletonHolder12.Invoke(txtAngle, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(532));
			Singletons.LocationSetter.Invoke(txtAngle, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(536), Singletons.CoordinateScale.GetInt32(540)));
			Singletons.NameSetter.Invoke(txtAngle, Singletons.ResourceStrings.Get(531));
			Singletons.SingletonHolder1323.Invoke(txtAngle, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(544), Singletons.CoordinateScale.GetInt32(548)));
			Singletons.SingletonHolder091.Invoke(txtAngle, Singletons.CoordinateScale.GetInt32(552));
			Singletons.SingletonHolder932.Invoke(label7, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(556));
			Singletons.SingletonHolder20.Invoke(label7, Singletons.CoordinateScale.GetInt32(560) != 0);
			Singletons.LocationSetter.Invoke(label7, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(564), Singletons.CoordinateScale.GetInt32(568)));
			Singletons.NameSetter.Invoke(label7, Singletons.ResourceStrings.Get(548));
			Singletons.SingletonHolder1323.Invoke(label7, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(572), Singletons.CoordinateScale.GetInt32(576)));
			Singletons.SingletonHolder091.Invoke(label7, Singletons.CoordinateScale.GetInt32(580));
			Singletons.SingletonHolder1192.Invoke(label7, Singletons.ResourceStrings.Get(561));
			Singletons.SingletonHolder932.Invoke(txtDistance7, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(584));
			Singletons.SingletonHolder12.Invoke(txtDistance7, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(588));
			Singletons.LocationSetter.Invoke(txtDistance7, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(592), Singletons.CoordinateScale.GetInt32(596)));
			Singletons.NameSetter.Invoke(txtDistance7, Singletons.ResourceStrings.Get(592));
			Singletons.SingletonHolder1323.Invoke(txtDistance7, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(600), Singletons.CoordinateScale.GetInt32(604)));
			Singletons.SingletonHolder091.Invoke(txtDistance7, Singletons.CoordinateScale.GetInt32(608));
			Singletons.SingletonHolder932.Invoke(label8, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(612));
			Singletons.SingletonHolder20.Invoke(label8, Singletons.CoordinateScale.GetInt32(616) != 0);
			Singletons.LocationSetter.Invoke(label8, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(620), Singletons.CoordinateScale.GetInt32(624)));
			Singletons.NameSetter.Invoke(label8, Singletons.ResourceStrings.Get(613));
			Singletons.SingletonHolder1323.Invoke(label8, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(628), Singletons.CoordinateScale.GetInt32(632)));
			Singletons.SingletonHolder091.Invoke(label8, Singletons.CoordinateScale.GetInt32(636));
			Singletons.SingletonHolder1192.Invoke(label8, Singletons.ResourceStrings.Get(626));
			Singletons.SingletonHolder932.Invoke(txtDistance8, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(640));
			Singletons.SingletonHolder12.Invoke(txtDistance8, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(644));
			Singletons.LocationSetter.Invoke(txtDistance8, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(648), Singletons.CoordinateScale.GetInt32(652)));
			Singletons.NameSetter.Invoke(txtDistance8, Singletons.ResourceStrings.Get(657));
			Singletons.SingletonHolder1323.Invoke(txtDistance8, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(656), Singletons.CoordinateScale.GetInt32(660)));
			Singletons.SingletonHolder091.Invoke(txtDistance8, Singletons.CoordinateScale.GetInt32(664));
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), OKMirror);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), btnCancelMirror);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), label9);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), label10);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), label11);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), txtDistance11);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), txtDistance12);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), label12);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), txtDistance9);
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Invoke(t_Mirror), txtDistance10);
			Singletons.PositionSetter.Invoke(t_Mirror, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(668), Singletons.CoordinateScale.GetInt32(672)));
			Singletons.NameSetter.Invoke(t_Mirror, Singletons.ResourceStrings.Get(678));
			Singletons.SingletonHolder108.Invoke(t_Mirror, new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(676)));
			Singletons.SingletonHolder1323.Invoke(t_Mirror, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(680), Singletons.CoordinateScale.GetInt32(684)));
			Singletons.SingletonHolder065.Invoke(t_Mirror, Singletons.CoordinateScale.GetInt32(688));
			Singletons.SingletonHolder1192.Invoke(t_Mirror, Singletons.ResourceStrings.Get(695));
			Singletons.Sentinel146.Invoke(t_Mirror, Singletons.CoordinateScale.GetInt32(692) != 0);
			Singletons.SingletonHolder932.Invoke(OKMirror, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(696));
			Singletons.LocationSetter.Invoke(OKMirror, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(700), Singletons.CoordinateScale.GetInt32(704)));
			Singletons.NameSetter.Invoke(OKMirror, Singletons.ResourceStrings.Get(708));
			Singletons.SingletonHolder1323.Invoke(OKMirror, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(708), Singletons.CoordinateScale.GetInt32(712)));
			Singletons.SingletonHolder091.Invoke(OKMirror, Singletons.CoordinateScale.GetInt32(716));
			Singletons.SingletonHolder1192.Invoke(OKMirror, Singletons.ResourceStrings.Get(190));
			Singletons.UltramarineHolder.Invoke(OKMirror, Singletons.CoordinateScale.GetInt32(720) != 0);
			Singletons.ClickBinder.Invoke(OKMirror, new System.EventHandler(OKMirror_Click));
			Singletons.SingletonHolder932.Invoke(btnCancelMirror, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(724));
			Singletons.LocationSetter.Invoke(btnCancelMirror, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(728), Singletons.CoordinateScale.GetInt32(732)));
			Singletons.NameSetter.Invoke(btnCancelMirror, Singletons.ResourceStrings.Get(725));
			Singletons.SingletonHolder1323.Invoke(btnCancelMirror, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(736), Singletons.CoordinateScale.GetInt32(740)));
			Singletons.SingletonHolder091.Invoke(btnCancelMirror, Singletons.CoordinateScale.GetInt32(744));
			Singletons.SingletonHolder1192.Invoke(btnCancelMirror, Singletons.ResourceStrings.Get(156));
			Singletons.UltramarineHolder.Invoke(btnCancelMirror, Singletons.CoordinateScale.GetInt32(748) != 0);
			Singletons.ClickBinder.Invoke(btnCancelMirror, new System.EventHandler(CancelMirror_Click));
			Singletons.SingletonHolder932.Invoke(label9, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(752));
			Singletons.SingletonHolder20.Invoke(label9, Singletons.CoordinateScale.GetInt32(756) != 0);
			Singletons.LocationSetter.Invoke(label9, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(760), Singletons.CoordinateScale.GetInt32(764)));
			Singletons.NameSetter.Invoke(label9, Singletons.ResourceStrings.Get(750));
			Singletons.SingletonHolder1323.Invoke(label9, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(768), Singletons.CoordinateScale.GetInt32(772)));
			Singletons.SingletonHolder091.Invoke(label9, Singletons.CoordinateScale.GetInt32(776));
			Singletons.SingletonHolder1192.Invoke(label9, Singletons.ResourceStrings.Get(763));
			Singletons.SingletonHolder932.Invoke(label10, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(780));
			Singletons.SingletonHolder20.Invoke(label10, Singletons.CoordinateScale.GetInt32(784) != 0);
			Singletons.LocationSetter.Invoke(label10, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(788), Singletons.CoordinateScale.GetInt32(792)));
			Singletons.NameSetter.Invoke(label10, Singletons.ResourceStrings.Get(796));
			Singletons.SingletonHolder1323.Invoke(label10, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(796), Singletons.CoordinateScale.GetInt32(800)));
			Singletons.SingletonHolder091.Invoke(label10, Singletons.CoordinateScale.GetInt32(804));
			Singletons.SingletonHolder1192.Invoke(label10, Singletons.ResourceStrings.Get(809));
			Singletons.SingletonHolder932.Invoke(label11, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(808));
			Singletons.SingletonHolder20.Invoke(label11, Singletons.CoordinateScale.GetInt32(812) != 0);
			Singletons.LocationSetter.Invoke(label11, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(816), Singletons.CoordinateScale.GetInt32(820)));
			Singletons.NameSetter.Invoke(label11, Singletons.ResourceStrings.Get(842));
			Singletons.SingletonHolder1323.Invoke(label11, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(824), Singletons.CoordinateScale.GetInt32(828)));
			Singletons.SingletonHolder091.Invoke(label11, Singletons.CoordinateScale.GetInt32(832));
			Singletons.SingletonHolder1192.Invoke(label11, Singletons.ResourceStrings.Get(855));
			Singletons.SingletonHolder932.Invoke(txtDistance11, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(836));
			Singletons.SingletonHolder12.Invoke(txtDistance11, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(840));
			Singletons.LocationSetter.Invoke(txtDistance11, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(844), Singletons.CoordinateScale.GetInt32(848)));
			Singletons.NameSetter.Invoke(txtDistance11, Singletons.ResourceStrings.Get(888));
			Singletons.SingletonHolder1323.Invoke(txtDistance11, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(852), Singletons.CoordinateScale.GetInt32(856)));
			Singletons.SingletonHolder091.Invoke(txtDistance11, Singletons.CoordinateScale.GetInt32(860));
			Singletons.SingletonHolder932.Invoke(txtDistance12, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(864));
			Singletons.SingletonHolder12.Invoke(txtDistance12, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(868));
			Singletons.LocationSetter.Invoke(txtDistance12, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(872), Singletons.CoordinateScale.GetInt32(876)));
			Singletons.NameSetter.Invoke(txtDistance12, Singletons.ResourceStrings.Get(915));
			Singletons.SingletonHolder1323.Invoke(txtDistance12, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(880), Singletons.CoordinateScale.GetInt32(884)));
			Singletons.SingletonHolder091.Invoke(txtDistance12, Singletons.CoordinateScale.GetInt32(888));
			Singletons.SingletonHolder932.Invoke(label12, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(892));
			Singletons.SingletonHolder20.Invoke(label12, Singletons.CoordinateScale.GetInt32(896) != 0);
			Singletons.LocationSetter.Invoke(label12, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(900), Singletons.CoordinateScale.GetInt32(904)));
			Singletons.NameSetter.Invoke(label12, Singletons.ResourceStrings.Get(942));
			Singletons.SingletonHolder1323.Invoke(label12, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(908), Singletons.CoordinateScale.GetInt32(912)));
			Singletons.SingletonHolder091.Invoke(label12, Singletons.CoordinateScale.GetInt32(916));
			Singletons.SingletonHolder1192.Invoke(label12, Singletons.ResourceStrings.Get(955));
			Singletons.SingletonHolder932.Invoke(txtDistance9, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(920));
			Singletons.SingletonHolder12.Invoke(txtDistance9, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(924));
			Singletons.LocationSetter.Invoke(txtDistance9, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(928), Singletons.CoordinateScale.GetInt32(932)));
			Singletons.NameSetter.Invoke(txtDistance9, Singletons.ResourceStrings.Get(988));
			Singletons.SingletonHolder1323.Invoke(txtDistance9, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(936), Singletons.CoordinateScale.GetInt32(940)));
			Singletons.SingletonHolder091.Invoke(txtDistance9, Singletons.CoordinateScale.GetInt32(944));
			Singletons.SingletonHolder932.Invoke(txtDistance10, (System.Windows.Forms.AnchorStyles)Singletons.CoordinateScale.GetInt32(948));
			Singletons.SingletonHolder12.Invoke(txtDistance10, (System.Windows.Forms.BorderStyle)Singletons.CoordinateScale.GetInt32(952));
			Singletons.LocationSetter.Invoke(txtDistance10, new System.Drawing.Point(Singletons.CoordinateScale.GetInt32(956), Singletons.CoordinateScale.GetInt32(960)));
			Singletons.NameSetter.Invoke(txtDistance10, Singletons.ResourceStrings.Get(1015));
			Singletons.SingletonHolder1323.Invoke(txtDistance10, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(964), Singletons.CoordinateScale.GetInt32(968)));
			Singletons.SingletonHolder091.Invoke(txtDistance10, Singletons.CoordinateScale.GetInt32(972));
			Singletons.Sentinel134.Execute(this, new System.Drawing.SizeF(Singletons.CoordinateScale.GetSingle(976), Singletons.CoordinateScale.GetSingle(980)));
			Singletons.SingletonHolder142.Execute(this, (System.Windows.Forms.AutoScaleMode)Singletons.CoordinateScale.GetInt32(984));
			Singletons.Sentinel34.Execute(this, new System.Drawing.Size(Singletons.CoordinateScale.GetInt32(988), Singletons.CoordinateScale.GetInt32(992)));
			Singletons.SingletonHolder352.Invoke(Singletons.Sentinel113.Execute(this), tabControl);
			Singletons.HeathTwoHolder.Execute(this, new System.Windows.Forms.Padding(Singletons.CoordinateScale.GetInt32(996), Singletons.CoordinateScale.GetInt32(1000), Singletons.CoordinateScale.GetInt32(1004), Singletons.CoordinateScale.GetInt32(1008)));
			Singletons.NameSetter.Execute(this, Singletons.ResourceStrings.Get(1042));
			Singletons.SingletonHolder1192.Invoke(this, Singletons.ResourceStrings.Get(1069));
			Singletons.Sentinel22.Invoke(tabControl, Singletons.CoordinateScale.GetInt32(1012) != 0);
			Singletons.Sentinel22.Invoke(t_Trans, Singletons.CoordinateScale.GetInt32(1016) != 0);
			Singletons.LayoutResumer.Invoke(t_Trans);
			Singletons.Sentinel22.Invoke(t_Rotation, Singletons.CoordinateScale.GetInt32(1020) != 0);
			Singletons.LayoutResumer.Invoke(t_Rotation);
			Singletons.Sentinel22.Invoke(t_Mirror, Singletons.CoordinateScale.GetInt32(1024) != 0);
			Singletons.LayoutResumer.Invoke(t_Mirror);
			Singletons.Sentinel22.Execute(this, Singletons.CoordinateScale.GetInt32(1028) != 0);
		}
		#endregion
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
			m_isCopy = isCopy;
			if (isCopy)
			{
				Singletons.SingletonHolder1192.Invoke(this, Singletons.ResourceStrings.Get(1080));
				Singletons.Sentinel43.Invoke(txtRotationCount, Singletons.CoordinateScale.GetInt32(1032) != 0);
				Singletons.Sentinel43.Invoke(txtTransCount, Singletons.CoordinateScale.GetInt32(1036) != 0);
				Singletons.Sentinel43.Invoke(label14, Singletons.CoordinateScale.GetInt32(1040) != 0);
				Singletons.Sentinel43.Invoke(label17, Singletons.CoordinateScale.GetInt32(1044) != 0);
			}
			else
			{
				Singletons.SingletonHolder1192.Invoke(this, Singletons.ResourceStrings.Get(1089));
				Singletons.Sentinel43.Invoke(txtRotationCount, Singletons.CoordinateScale.GetInt32(1048) != 0);
				Singletons.Sentinel43.Invoke(txtTransCount, Singletons.CoordinateScale.GetInt32(1052) != 0);
				Singletons.Sentinel43.Invoke(label14, Singletons.CoordinateScale.GetInt32(1056) != 0);
				Singletons.Sentinel43.Invoke(label17, Singletons.CoordinateScale.GetInt32(1060) != 0);
			}
		}

		private void OKTrans_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without an owning main form nothing is applied, but the dialog is still closed
				// below.
				if (this.m_frmMain != null)
				{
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
						double num = double.Parse(textEx);
						double num2 = double.Parse(textEx2);
						// The count is read even when moving, so a blank or non-numeric count
						// blocks a plain move as well.
						int num3 = int.Parse(textEx3);
						if (m_isCopy)
						{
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
				MessageBox.Show(Singletons.ResourceStrings.Get(1098), Singletons.ResourceStrings.Get(1161), (System.Windows.Forms.MessageBoxButtons)Singletons.CoordinateScale.GetInt32(1072), (System.Windows.Forms.MessageBoxIcon)Singletons.CoordinateScale.GetInt32(1076));
			}
			// Reached after success or after the catch, never after the empty-field return.
			Hide();
		}

		private void CancelTrans_Click(object sender, System.EventArgs e)
		{
			Singletons.Sentinel43.Execute(this, Singletons.CoordinateScale.GetInt32(1080) != 0);
		}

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
						int num3 = int.Parse(textEx4);
						// The two distance fields give the centre of rotation.
						EvvaViadll.MapPoint mapPoint = new EvvaViadll.MapPoint(num, num2);
						if (m_isCopy)
						{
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
			Singletons.Sentinel43.Execute(this, Singletons.CoordinateScale.GetInt32(1100) != 0);
		}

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
						EvvaViadll.MapPoint mapPoint2 = new EvvaViadll.MapPoint(double.Parse(textEx3), double.Parse(textEx4));
						if (m_isCopy)
						{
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
			Singletons.Sentinel43.Execute(this, Singletons.CoordinateScale.GetInt32(1120) != 0);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The result is not used; reading it has no effect on the dialog.
			bool focused = txtDistance1.Focused;
		}
		protected override void OnMouseEnter(System.EventArgs e)
		{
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
			base.OnVisibleChanged(e);
			Singletons.IndexSetter.Invoke(tabControl, Singletons.CoordinateScale.GetInt32(1124));
			Singletons.SingletonHolder1192.Invoke(txtAngle, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance7, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance8, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance1, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance3, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance9, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance11, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance12, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance10, "");
			// The count fields start from a default string, not empty, so the required-count check
			// passes unless the user clears them.
			Singletons.SingletonHolder1192.Invoke(txtTransCount, Singletons.ResourceStrings.Get(1172));
			Singletons.SingletonHolder1192.Invoke(txtRotationCount, Singletons.ResourceStrings.Get(1172));
			// On show, save the current tool and switch the control to a fixed tool so clicks in
			// the drawing do not act on the selection while the dialog is open; on hide, restore
			// the saved tool.
			if (Visible)
			{
				m_tool = ((FrmMain)Owner).cadControl1.CurrentTool;
				((FrmMain)Owner).cadControl1.CurrentTool = (EvvaViadll.CurrentTool)Singletons.CoordinateScale.GetInt32(1128);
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
			Singletons.SingletonHolder1192.Invoke(txtDistance1, "");
			Singletons.SingletonHolder1192.Invoke(txtDistance3, "");
		}

	}
}
