/*
 * Lays out a printable comparison of two result sets, Source and Target, from the
 * ADDMSummaryReport data object: title labels, a server information table, a findings summary
 * table and one findings detail table per side. InitializeComponent builds the fixed layout, and
 * the header's BeforePrint handler fills the tables, so ADDMSummaryReport must be set before the
 * report is rendered. The summary and detail tables are tied together through FindTitleContent:
 * InitFindingRecommend records which detail cell matches each summary cell, and in HTML export the
 * two HtmlItemCreated handlers turn those pairs into links and anchors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Mouse
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ADDMCompareReport : XtraReport
	{
		private IContainer components = null;

		private DetailBand Detail;
		private TopMarginBand topMarginBand1;
		private BottomMarginBand bottomMarginBand1;
		private ReportHeaderBand ReportHeader;
		private XRLabel xrLabel1;
		private XRLabel xrProjectName;
		private XRLabel xrBMFVersion;

		public ADDMCompareReport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Report Designer generated code //Designer库自动生成代码方法
		// Description:
		// Required method for Designer support -
		// do not modify the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.xrPanelTarget = new DevExpress.XtraReports.UI.XRPanel();
			this.xrTableTargetFinding = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCellTargetFinding = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrPanelSource = new DevExpress.XtraReports.UI.XRPanel();
			this.xrTableSourceFinding = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCellSourceFinding = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrPanelServer = new DevExpress.XtraReports.UI.XRPanel();
			this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
			this.xrTableServer = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrPanelSummary = new DevExpress.XtraReports.UI.XRPanel();
			this.xrTableSummary = new DevExpress.XtraReports.UI.XRTable();
			this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
			this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
			this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
			this.xrBMFVersion = new DevExpress.XtraReports.UI.XRLabel();
			this.xrProjectName = new DevExpress.XtraReports.UI.XRLabel();
			this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
			((System.ComponentModel.ISupportInitialize)(this.xrTableTargetFinding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableSourceFinding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.HeightF = 100F;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 5, 5, 100F);
			this.Detail.RepeatCountOnEmptyDataSource = 2;
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// topMarginBand1
			// 
			this.topMarginBand1.HeightF = 46F;
			this.topMarginBand1.Name = "topMarginBand1";
			// 
			// bottomMarginBand1
			// 
			this.bottomMarginBand1.HeightF = 100F;
			this.bottomMarginBand1.Name = "bottomMarginBand1";
			// 
			// ReportHeader
			// 
			this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanelTarget,
            this.xrPanelSource,
            this.xrPanelServer,
            this.xrPanelSummary,
            this.xrBMFVersion,
            this.xrProjectName,
            this.xrLabel1});
			this.ReportHeader.HeightF = 700F;
			this.ReportHeader.Name = "ReportHeader";
			this.ReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportHeader_BeforePrint);
			// 
			// xrPanelTarget
			// 
			this.xrPanelTarget.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableTargetFinding});
			this.xrPanelTarget.LocationFloat = new DevExpress.Utils.PointFloat(1.458454F, 583.3333F);
			this.xrPanelTarget.Name = "xrPanelTarget";
			this.xrPanelTarget.SizeF = new System.Drawing.SizeF(768.5416F, 106.6667F);
			// 
			// xrTableTargetFinding
			// 
			this.xrTableTargetFinding.LocationFloat = new DevExpress.Utils.PointFloat(13.54173F, 9.999974F);
			this.xrTableTargetFinding.Name = "xrTableTargetFinding";
			this.xrTableTargetFinding.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
			this.xrTableTargetFinding.SizeF = new System.Drawing.SizeF(727.9999F, 25F);
			// 
			// xrTableRow4
			// 
			this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellTargetFinding});
			this.xrTableRow4.Name = "xrTableRow4";
			this.xrTableRow4.Weight = 1;
			// 
			// xrTableCellTargetFinding
			// 
			this.xrTableCellTargetFinding.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCellTargetFinding.Name = "xrTableCellTargetFinding";
			this.xrTableCellTargetFinding.StylePriority.UseFont = false;
			this.xrTableCellTargetFinding.StylePriority.UseTextAlignment = false;
			this.xrTableCellTargetFinding.Text = "Target: Findings and Recommendations";
			this.xrTableCellTargetFinding.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCellTargetFinding.Weight = 7.279998824753631;
			// 
			// xrPanelSource
			// 
			this.xrPanelSource.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableSourceFinding});
			this.xrPanelSource.LocationFloat = new DevExpress.Utils.PointFloat(1.458454F, 443.75F);
			this.xrPanelSource.Name = "xrPanelSource";
			this.xrPanelSource.SizeF = new System.Drawing.SizeF(768.5416F, 85.41669F);
			// 
			// xrTableSourceFinding
			// 
			this.xrTableSourceFinding.LocationFloat = new DevExpress.Utils.PointFloat(13.54171F, 10.00001F);
			this.xrTableSourceFinding.Name = "xrTableSourceFinding";
			this.xrTableSourceFinding.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
			this.xrTableSourceFinding.SizeF = new System.Drawing.SizeF(727.9999F, 25F);
			// 
			// xrTableRow3
			// 
			this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCellSourceFinding});
			this.xrTableRow3.Name = "xrTableRow3";
			this.xrTableRow3.Weight = 1;
			// 
			// xrTableCellSourceFinding
			// 
			this.xrTableCellSourceFinding.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCellSourceFinding.Name = "xrTableCellSourceFinding";
			this.xrTableCellSourceFinding.StylePriority.UseFont = false;
			this.xrTableCellSourceFinding.StylePriority.UseTextAlignment = false;
			this.xrTableCellSourceFinding.Text = "Source: Findings and Recommendations";
			this.xrTableCellSourceFinding.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCellSourceFinding.Weight = 7.279998824753631;
			// 
			// xrPanelServer
			// 
			this.xrPanelServer.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2,
            this.xrTableServer});
			this.xrPanelServer.LocationFloat = new DevExpress.Utils.PointFloat(1.458391F, 121.875F);
			this.xrPanelServer.Name = "xrPanelServer";
			this.xrPanelServer.SizeF = new System.Drawing.SizeF(768.5416F, 107.2917F);
			// 
			// xrLabel2
			// 
			this.xrLabel2.Font = new System.Drawing.Font("Times New Roman", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(13.54159F, 10.00001F);
			this.xrLabel2.Name = "xrLabel2";
			this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrLabel2.SizeF = new System.Drawing.SizeF(728F, 17.00003F);
			this.xrLabel2.StylePriority.UseFont = false;
			this.xrLabel2.StylePriority.UseTextAlignment = false;
			this.xrLabel2.Text = "Server Information";
			this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrTableServer
			// 
			this.xrTableServer.BorderColor = System.Drawing.SystemColors.ControlText;
			this.xrTableServer.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.xrTableServer.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xrTableServer.LocationFloat = new DevExpress.Utils.PointFloat(13.54163F, 44.79167F);
			this.xrTableServer.Name = "xrTableServer";
			this.xrTableServer.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
			this.xrTableServer.SizeF = new System.Drawing.SizeF(727.9999F, 43.54169F);
			this.xrTableServer.StylePriority.UseBorderColor = false;
			this.xrTableServer.StylePriority.UseBorders = false;
			this.xrTableServer.StylePriority.UseForeColor = false;
			// 
			// xrTableRow2
			// 
			this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4,
            this.xrTableCell5,
            this.xrTableCell6});
			this.xrTableRow2.Name = "xrTableRow2";
			this.xrTableRow2.Weight = 1;
			// 
			// xrTableCell4
			// 
			this.xrTableCell4.Name = "xrTableCell4";
			this.xrTableCell4.Weight = 0.79120880168872886;
			// 
			// xrTableCell5
			// 
			this.xrTableCell5.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCell5.Name = "xrTableCell5";
			this.xrTableCell5.StylePriority.UseFont = false;
			this.xrTableCell5.StylePriority.UseTextAlignment = false;
			this.xrTableCell5.Text = "Source";
			this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCell5.Weight = 1.1043956148755423;
			// 
			// xrTableCell6
			// 
			this.xrTableCell6.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCell6.Name = "xrTableCell6";
			this.xrTableCell6.StylePriority.UseFont = false;
			this.xrTableCell6.StylePriority.UseTextAlignment = false;
			this.xrTableCell6.Text = "Target";
			this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCell6.Weight = 1.1043955834357293;
			// 
			// xrPanelSummary
			// 
			this.xrPanelSummary.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableSummary,
            this.xrLabel7});
			this.xrPanelSummary.LocationFloat = new DevExpress.Utils.PointFloat(1.458454F, 273.9583F);
			this.xrPanelSummary.Name = "xrPanelSummary";
			this.xrPanelSummary.SizeF = new System.Drawing.SizeF(768.5416F, 116.6667F);
			// 
			// xrTableSummary
			// 
			this.xrTableSummary.BorderColor = System.Drawing.SystemColors.ControlText;
			this.xrTableSummary.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.xrTableSummary.ForeColor = System.Drawing.SystemColors.ControlText;
			this.xrTableSummary.LocationFloat = new DevExpress.Utils.PointFloat(13.5416F, 49.58331F);
			this.xrTableSummary.Name = "xrTableSummary";
			this.xrTableSummary.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
			this.xrTableSummary.SizeF = new System.Drawing.SizeF(727.9999F, 43.54169F);
			this.xrTableSummary.StylePriority.UseBorderColor = false;
			this.xrTableSummary.StylePriority.UseBorders = false;
			this.xrTableSummary.StylePriority.UseForeColor = false;
			// 
			// xrTableRow1
			// 
			this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.xrTableCell7,
            this.xrTableCell2,
            this.xrTableCell3});
			this.xrTableRow1.Name = "xrTableRow1";
			this.xrTableRow1.Weight = 1;
			// 
			// xrTableCell1
			// 
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.Weight = 0.32967033491029846;
			// 
			// xrTableCell7
			// 
			this.xrTableCell7.Name = "xrTableCell7";
			this.xrTableCell7.Weight = 0.4945054918855102;
			// 
			// xrTableCell2
			// 
			this.xrTableCell2.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.StylePriority.UseFont = false;
			this.xrTableCell2.StylePriority.UseTextAlignment = false;
			this.xrTableCell2.Text = "Source";
			this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCell2.Weight = 1.1291208974607703;
			// 
			// xrTableCell3
			// 
			this.xrTableCell3.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrTableCell3.Name = "xrTableCell3";
			this.xrTableCell3.StylePriority.UseFont = false;
			this.xrTableCell3.StylePriority.UseTextAlignment = false;
			this.xrTableCell3.Text = "Target";
			this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			this.xrTableCell3.Weight = 1.129120858161004;
			// 
			// xrLabel7
			// 
			this.xrLabel7.Font = new System.Drawing.Font("Times New Roman", 13F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 9.999974F);
			this.xrLabel7.Name = "xrLabel7";
			this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrLabel7.SizeF = new System.Drawing.SizeF(728F, 17.00003F);
			this.xrLabel7.StylePriority.UseFont = false;
			this.xrLabel7.StylePriority.UseTextAlignment = false;
			this.xrLabel7.Text = "Summary of Findings";
			this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrBMFVersion
			// 
			this.xrBMFVersion.LocationFloat = new DevExpress.Utils.PointFloat(10F, 60F);
			this.xrBMFVersion.Name = "xrBMFVersion";
			this.xrBMFVersion.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrBMFVersion.SizeF = new System.Drawing.SizeF(728F, 17.00001F);
			this.xrBMFVersion.StylePriority.UseTextAlignment = false;
			this.xrBMFVersion.Text = "Benchmark Factory Version: 7.0";
			this.xrBMFVersion.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrProjectName
			// 
			this.xrProjectName.LocationFloat = new DevExpress.Utils.PointFloat(10F, 40F);
			this.xrProjectName.Name = "xrProjectName";
			this.xrProjectName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrProjectName.SizeF = new System.Drawing.SizeF(728F, 17.00001F);
			this.xrProjectName.StylePriority.UseTextAlignment = false;
			this.xrProjectName.Text = "Project Name:";
			this.xrProjectName.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// xrLabel1
			// 
			this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(10F, 0F);
			this.xrLabel1.Name = "xrLabel1";
			this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrLabel1.SizeF = new System.Drawing.SizeF(728F, 33.00001F);
			this.xrLabel1.StylePriority.UseFont = false;
			this.xrLabel1.StylePriority.UseTextAlignment = false;
			this.xrLabel1.Text = "Oracle ADDM Comparison Report";
			this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
			// 
			// ADDMCompareReport
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.topMarginBand1,
            this.bottomMarginBand1,
            this.ReportHeader});
			this.Margins = new System.Drawing.Printing.Margins(34, 36, 46, 100);
			this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
			this.Version = "9.3";
			((System.ComponentModel.ISupportInitialize)(this.xrTableTargetFinding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableSourceFinding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xrTableSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion

		#region Field //属性
		/// <summary>
		/// Maps a summary cell name such as "SourceFindTitle_0" to its detail cell name such as
		/// "SourceFindContent_0"; read only by xrFindTitle_HtmlItemCreated.
		/// </summary>
		Dictionary<string, string> mFindTitleContent;
		/// <summary>
		/// Set after the first fill so that a later render does not append the same rows again.
		/// </summary>
		bool mTablesFilled;
		private XRPanel xrPanelTarget;
		private XRTable xrTableTargetFinding;
		private XRTableRow xrTableRow4;
		private XRTableCell xrTableCellTargetFinding;
		private XRPanel xrPanelSource;
		private XRTable xrTableSourceFinding;
		private XRTableRow xrTableRow3;
		private XRTableCell xrTableCellSourceFinding;
		private XRPanel xrPanelServer;
		private XRLabel xrLabel2;
		private XRTable xrTableServer;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell4;
		private XRTableCell xrTableCell5;
		private XRTableCell xrTableCell6;
		private XRPanel xrPanelSummary;
		private XRTable xrTableSummary;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell1;
		private XRTableCell xrTableCell2;
		private XRTableCell xrTableCell3;
		private XRTableCell xrTableCell7;

		/// <summary>
		/// The getter creates an empty dictionary on first access, so even after the setter is
		/// given null the next read returns a usable map.
		/// </summary>
		Dictionary<string, string> FindTitleContent
		{
			get
			{
				if (this.mFindTitleContent == null)
				{
					this.mFindTitleContent = new Dictionary<string, string>();
				}
				return this.mFindTitleContent;
			}
			set { this.mFindTitleContent = value; }
		}

		/// <summary>
		/// Must be set before printing, because ReportHeader_BeforePrint reads it with no null
		/// check.
		/// </summary>
		public ADDMReportSummary ADDMSummaryReport { get; set; }
		private XRLabel xrLabel7;
		#endregion Field //属性

		#region 页眉
		/// <summary>
		/// The two labels are refreshed on every render, but the tables are filled only once.
		/// </summary>
		private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			this.xrProjectName.Text = string.Format("Project Name: {0}", this.ADDMSummaryReport.ProjectName);
			this.xrBMFVersion.Text = string.Format("Benchmark Factory Version: {0}", this.ADDMSummaryReport.BmfVersion);       
			// The rows are added once; a second rendering (preview, then export) keeps them
			if (!this.mTablesFilled)
			{
				this.InitServerInfo();
				// The summary cells only get names here; the mapping that InitFindingRecommend
				// adds next is not read until HTML items are created, so this order still links
				// them.
				this.InitSummaryInfo();
				this.InitFindingRecommend();
				this.mTablesFilled = true;
			}
		}
		

		/// <summary>
		/// Adds one row per Source.ServerInfo entry, with the target value looked up by the same
		/// key. A key missing from Target.ServerInfo makes the indexer throw, and keys that exist
		/// only in the target are not shown. Column widths are 192 + 268 + 268 = 728.
		/// </summary>
		void InitServerInfo()
		{
			XRTableRow tableRow = null;
			XRTableCell nameCell = null;
			XRTableCell sourceCell = null;
			XRTableCell targetCell = null;
			bool shaded = true;
			float firstWidth = 192f;
			float secondWidth = 268f;
			float thirdWidth = 268f;
			float height = 50f;

			foreach (KeyValuePair<string, string> pair in this.ADDMSummaryReport.Source.ServerInfo)
			{
				tableRow = new XRTableRow();
				nameCell = new XRTableCell();
				nameCell.Text = pair.Key;
				nameCell.SizeF = new SizeF(firstWidth, height);
				tableRow.Cells.Add(nameCell);
				sourceCell = new XRTableCell();
				sourceCell.Text = pair.Value;
				sourceCell.SizeF = new SizeF(secondWidth, height);
				sourceCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(sourceCell);
				targetCell = new XRTableCell();
				targetCell.Text = this.ADDMSummaryReport.Target.ServerInfo[pair.Key];
				targetCell.SizeF = new SizeF(thirdWidth, height);
				targetCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(targetCell);
				// The flag flips after each row, so the first, third and fifth rows are light
				// blue.
				if (shaded)
				{
					//frequence color
					tableRow.BackColor = Color.LightBlue;
				}
				shaded = !shaded;
				this.xrTableServer.Rows.Add(tableRow);
			}
		}

		/// <summary>
		/// Writes two rows per finding index, a Description row and a Recommendations row, for as
		/// many indices as the longer side has. With 3 source findings and 1 target finding,
		/// maxCount is 3 and 6 rows are added, and the target cells are blank for i = 1 and 2.
		/// </summary>
		void InitSummaryInfo()
		{
			int sourceCount = this.ADDMSummaryReport.Source.FindingSummary.Count;
			int targetCount = this.ADDMSummaryReport.Target.FindingSummary.Count;
			int sourceRecCount = this.ADDMSummaryReport.Source.FindingRecommend.Count;
			int targetRecCount = this.ADDMSummaryReport.Target.FindingRecommend.Count;
			int maxCount = sourceCount > targetCount ? sourceCount : targetCount;

			XRTableRow tableRow = null;
			XRTableCell firstCell = null;
			XRTableCell secondCell = null;
			XRTableCell thirdCell = null;
			XRTableCell fourthCell = null;
			bool shaded = true;

			float firstWidth = 80f;
			float secondWidth = 120f;
			float thirdWidth = 274f;
			float fourthWidth = 274f;
			float height = 50f;

			for (int i = 0; i < maxCount; i++)
			{
				tableRow = new XRTableRow();
				firstCell = new XRTableCell();
				firstCell.Text = "Finding " + (i + 1).ToString() + ":";
				firstCell.SizeF = new SizeF(firstWidth, height);
				tableRow.Cells.Add(firstCell);
				secondCell = new XRTableCell();
				secondCell.Text = "Description";
				secondCell.SizeF = new SizeF(secondWidth, height);
				tableRow.Cells.Add(secondCell);
				thirdCell = new XRTableCell();

				// Only cells that hold a finding get a name and the link handler; the name must
				// match the keys that InitFindingRecommend stores.
				if (i < sourceCount)
				{
					thirdCell.Text = this.ADDMSummaryReport.Source.FindingSummary[i];
					thirdCell.Name = "SourceFindTitle_" + i.ToString();
					thirdCell.HtmlItemCreated += new HtmlEventHandler(this.xrFindTitle_HtmlItemCreated);
				}
				else
				{
					thirdCell.Text = "";
				}

				thirdCell.SizeF = new SizeF(thirdWidth, height);
				thirdCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(thirdCell);
				fourthCell = new XRTableCell();
				if (i < targetCount)
				{
					fourthCell.Text = this.ADDMSummaryReport.Target.FindingSummary[i];
					fourthCell.Name = "TargetFindTitle_" + i.ToString();
					fourthCell.HtmlItemCreated += new HtmlEventHandler(this.xrFindTitle_HtmlItemCreated);
				}
				else
				{
					fourthCell.Text = "";
				}
				fourthCell.SizeF = new SizeF(fourthWidth, height);
				fourthCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(fourthCell);
				// The flag flips twice per loop pass, so every Description row is light blue and
				// every Recommendations row is not.
				if (shaded)
				{
					tableRow.BackColor = Color.LightBlue;
				}
				shaded = !shaded;
				this.xrTableSummary.Rows.Add(tableRow);

				tableRow = new XRTableRow();
				firstCell = new XRTableCell();
				firstCell.Text = " ";
				firstCell.SizeF = new SizeF(firstWidth, height);
				tableRow.Cells.Add(firstCell);
				secondCell = new XRTableCell();
				secondCell.Text = "Recommendations";
				secondCell.SizeF = new SizeF(secondWidth, height);
				tableRow.Cells.Add(secondCell);
				thirdCell = new XRTableCell();
				// A recommendation is shown only when i is within both the findings count and the
				// recommendations count; otherwise the cell holds a single space.
				thirdCell.Text = i < sourceCount && i < sourceRecCount ? this.ADDMSummaryReport.Source.FindingRecommend[i] : " ";
				thirdCell.SizeF = new SizeF(thirdWidth, height);
				thirdCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(thirdCell);
				fourthCell = new XRTableCell();
				fourthCell.Text = i < targetCount && i < targetRecCount ? this.ADDMSummaryReport.Target.FindingRecommend[i] : " ";
				fourthCell.SizeF = new SizeF(fourthWidth, height);
				fourthCell.TextAlignment = TextAlignment.MiddleCenter;
				tableRow.Cells.Add(fourthCell);
				if (shaded)
				{
					tableRow.BackColor = Color.LightBlue;
				}
				shaded = !shaded;
				this.xrTableSummary.Rows.Add(tableRow);
			}
		}

		/// <summary>
		/// For each side, adds a blank spacer row, then a bold "Finding n:" title row and a
		/// multiline text row for each FindingInfo entry. n follows enumeration order, so summary
		/// cell i is linked to detail entry i by position alone.
		/// </summary>
		void InitFindingRecommend()
		{
			int index = 0;
			XRTableRow sourceBlankRow = new XRTableRow();
			XRTableCell sourceBlankCell = new XRTableCell();
			sourceBlankCell.Text = " ";
			sourceBlankRow.Cells.Add(sourceBlankCell);
			this.xrTableSourceFinding.Rows.Add(sourceBlankRow);

			foreach (KeyValuePair<string, System.Text.StringBuilder> pair in this.ADDMSummaryReport.Source.FindingInfo)
			{
				XRTableRow titleRow = new XRTableRow();
				XRTableCell titleCell = new XRTableCell();
				titleCell.Text = "Finding " + (index + 1).ToString() + ":" + pair.Key;
				titleCell.Name = "SourceFindContent_" + index.ToString();
				titleCell.HtmlItemCreated += new HtmlEventHandler(this.xrFindContent_HtmlItemCreated);
				string titleName = "SourceFindTitle_" + index.ToString();
				// Add throws on a key that already exists, which a second call would cause; the
				// mTablesFilled guard in the caller keeps this to a single call.
				this.FindTitleContent.Add(titleName, titleCell.Name);
				index++;
				titleCell.Multiline = true;
				// Builds the font from the cell's current font and adds Bold while keeping its
				// other style flags.
				titleCell.Font = new Font(titleCell.Font, titleCell.Font.Style | FontStyle.Bold);
				titleRow.Cells.Add(titleCell);
				this.xrTableSourceFinding.Rows.Add(titleRow);

				XRTableRow textRow = new XRTableRow();
				XRTableCell textCell = new XRTableCell();
				textCell.Text = pair.Value.ToString();
				textCell.Multiline = true;
				textRow.Cells.Add(textCell);
				this.xrTableSourceFinding.Rows.Add(textRow);
			}

			// Reset so that target numbering starts again at "Finding 1" and the names start at
			// TargetFindContent_0.
			index = 0;
			XRTableRow targetBlankRow = new XRTableRow();
			XRTableCell targetBlankCell = new XRTableCell();
			targetBlankCell.Text = " ";
			targetBlankRow.Cells.Add(targetBlankCell);
			this.xrTableTargetFinding.Rows.Add(targetBlankRow);

			foreach (KeyValuePair<string, System.Text.StringBuilder> pair in this.ADDMSummaryReport.Target.FindingInfo)
			{
				XRTableRow titleRow = new XRTableRow();
				XRTableCell titleCell = new XRTableCell();
				titleCell.Text = "Finding " + (index + 1).ToString() + ":" + pair.Key;
				titleCell.Name = "TargetFindContent_" + index.ToString();
				titleCell.HtmlItemCreated += new HtmlEventHandler(this.xrFindContent_HtmlItemCreated);
				string titleName = "TargetFindTitle_" + index.ToString();
				this.FindTitleContent.Add(titleName, titleCell.Name);
				index++;
				titleCell.Multiline = true;
				titleCell.Font = new Font(titleCell.Font, titleCell.Font.Style | FontStyle.Bold);
				titleRow.Cells.Add(titleCell);
				this.xrTableTargetFinding.Rows.Add(titleRow);

				XRTableRow textRow = new XRTableRow();
				XRTableCell textCell = new XRTableCell();
				textCell.Text = pair.Value.ToString();
				textCell.Multiline = true;
				textRow.Cells.Add(textCell);
				this.xrTableTargetFinding.Rows.Add(textRow);
			}
		}

		/// <summary>
		/// In HTML export, wraps the detail title in a named anchor whose name is the cell name,
		/// for example SourceFindContent_0.
		/// </summary>
		private void xrFindContent_HtmlItemCreated(object sender, HtmlEventArgs e)
		{
			XRTableCell xrCell = (XRTableCell)sender;
			e.ContentCell.InnerHtml = "<a name = " + xrCell.Name + ">" + xrCell.Text + "</a>";
		}

		/// <summary>
		/// Turns a summary cell into a link to its detail anchor, for example SourceFindTitle_2
		/// pointing to #SourceFindContent_2. Cells without a name or without a mapping keep their
		/// default HTML.
		/// </summary>
		private void xrFindTitle_HtmlItemCreated(object sender, HtmlEventArgs e)
		{
			XRTableCell xrCell = (XRTableCell)sender;
			if (!string.IsNullOrEmpty(xrCell.Name) && this.FindTitleContent.ContainsKey(xrCell.Name))
			{
				e.ContentCell.InnerHtml = "<a href = #" + this.FindTitleContent[xrCell.Name] + ">" + xrCell.Text + "</a>";
			}
		}
		#endregion
	}
}
