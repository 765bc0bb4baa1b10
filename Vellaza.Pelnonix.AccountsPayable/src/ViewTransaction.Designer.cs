#region NameSpaces
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinEditors;
using System.Data.SqlClient;
using Infragistics.Documents.Excel;
using Vellaza.Pelnonix.BusinessEntities;
using Vellaza.Pelnonix.Bll;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Printing;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.Controls.GridBatchInsert;
using Infragistics.Win.UltraWinMaskedEdit;
using Vellaza.Pelnonix.ChartOfAccounts;
#endregion



namespace Vellaza.Pelnonix.AccountsPayable
{
    public partial class ViewTransaction : Form
    {
        /// <summary>
        /// Builds the read-only layout: header panels and the item and entry grids are disabled or
        /// NoEdit. Debit and credit columns use a two-part format, so negative amounts show without
        /// a minus sign.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand15 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn81 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn192 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn193 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mChartOfAccountIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn194 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn68 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAmount");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn209 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDebitAmount");
            Infragistics.Win.Appearance appearance116 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn210 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCreditAmount");
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn211 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDeleteButton");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn212 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mIsPayable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn213 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAmountPhp");
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings31 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mAmount", 4, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mAmount", 4, true);
            Infragistics.Win.Appearance appearance125 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance126 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance143 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand31 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn214 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn215 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.Appearance appearance144 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance145 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance146 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance147 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance148 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance149 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance150 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance151 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance152 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance153 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance154 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance155 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand32 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ICD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn95 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn204 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn205 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mProductIdName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn96 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mQuantity");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn153 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mUnitPrice");
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn161 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAmount");
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn134 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDiscount");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn184 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDiscountAmount");
            Infragistics.Win.Appearance appearance124 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn167 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mTotalAmount");
            Infragistics.Win.Appearance appearance132 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn220 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mDeleteButton");
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings32 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mQuantity", 3, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mQuantity", 3, true);
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings33 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mUnitPrice", 4, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mUnitPrice", 4, true);
            Infragistics.Win.Appearance appearance139 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance140 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings34 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mAmount", 5, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mAmount", 5, true);
            Infragistics.Win.Appearance appearance141 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance142 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings35 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mDiscount", 6, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mDiscount", 6, true);
            Infragistics.Win.Appearance appearance135 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance136 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings36 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mDiscountAmount", 7, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mDiscountAmount", 7, true);
            Infragistics.Win.Appearance appearance137 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance138 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.SummarySettings summarySettings37 = new Infragistics.Win.UltraWinGrid.SummarySettings("", Infragistics.Win.UltraWinGrid.SummaryType.Sum, null, "mTotalAmount", 8, true, "ICD", 0, Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, "mTotalAmount", 8, true);
            Infragistics.Win.Appearance appearance156 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance157 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance108 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26480 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn82 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn79 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCodeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn78 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.Appearance appearance26481 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26482 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26483 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26484 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26485 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26486 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26487 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26488 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26489 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26490 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26491 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26492 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn84 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn163 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCodeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn137 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn128 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.Appearance appearance26493 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26494 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26495 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26496 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26497 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26498 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26499 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26500 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26501 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26502 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26503 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26504 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn85 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn164 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCodeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn138 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn129 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.Appearance appearance26505 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26506 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26507 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26508 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26509 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26510 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26511 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26512 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26513 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26514 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26515 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26516 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand22 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn168 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn88 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mCodeName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn135 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountTypeNormalBalance");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn130 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mAccountClassificationName");
            Infragistics.Win.Appearance appearance26517 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26518 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26519 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26520 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26521 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26522 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26523 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26524 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26525 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26526 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26527 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26528 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand13 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn92 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn124 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.Appearance appearance26529 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26530 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26531 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26532 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26533 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26534 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26535 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26536 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26537 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26538 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26539 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26540 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand34 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn216 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn217 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn218 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mRemarks");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn219 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mPercentage");
            Infragistics.Win.Appearance appearance26541 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26542 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26543 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26544 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26545 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26546 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26547 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26548 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26549 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26550 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26551 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26552 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.Appearance appearance26553 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26554 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26555 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26556 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26557 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26558 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26559 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26560 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26561 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26562 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26563 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26564 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.Appearance appearance26565 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26566 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26567 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26568 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26569 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26570 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26571 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26572 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26573 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26574 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26575 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26576 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn80 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn77 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("mName");
            Infragistics.Win.Appearance appearance26577 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26578 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26579 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26580 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26581 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26582 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26583 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26584 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26585 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26586 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26587 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid3 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            TransactionBookpanel = new System.Windows.Forms.Panel();
            this.TransactionBookultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label27 = new System.Windows.Forms.Label();
            ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGrid2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            panel4 = new System.Windows.Forms.Panel();
            this.label18 = new System.Windows.Forms.Label();
            this.PayeeAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.CoaIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label19 = new System.Windows.Forms.Label();
            this.EwtAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.TaxCoaIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label21 = new System.Windows.Forms.Label();
            this.DiscountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.DiscountultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label22 = new System.Windows.Forms.Label();
            this.VatableAccountlinkLabel = new System.Windows.Forms.LinkLabel();
            this.VatableAccountIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            panel10 = new System.Windows.Forms.Panel();
            this.DueDatelabel = new System.Windows.Forms.Label();
            this.Deliverylabel = new System.Windows.Forms.Label();
            this.CurrencyRatetextBox = new System.Windows.Forms.TextBox();
            this.CurrencyIdultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.RrNotextBox = new System.Windows.Forms.TextBox();
            this.PoNotextBox = new System.Windows.Forms.TextBox();
            this.DrNotextBox = new System.Windows.Forms.TextBox();
            panel11 = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            panel8 = new System.Windows.Forms.Panel();
            this.AtcCodeultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.TaxRatetextBox = new System.Windows.Forms.TextBox();
            Postingpanel = new System.Windows.Forms.Panel();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            Purchasepanel = new System.Windows.Forms.Panel();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.SupplierultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.SiNotextBox = new System.Windows.Forms.TextBox();
            panel9 = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            panel6 = new System.Windows.Forms.Panel();
            this.DateCreatedlabel = new System.Windows.Forms.Label();
            this.TrxNolabel = new System.Windows.Forms.Label();
            this.RemarkstextBox = new System.Windows.Forms.TextBox();
            this.BranchultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.CompanyultraCombo = new Infragistics.Win.UltraWinGrid.UltraCombo();
            panel7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Idlabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            Signatoriespanel = new System.Windows.Forms.Panel();
            this.PostedBylabel = new System.Windows.Forms.Label();
            this.PreparedBylabel = new System.Windows.Forms.Label();
            panel16 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            panel5 = new System.Windows.Forms.Panel();
            this.TotalDifflabel = new System.Windows.Forms.Label();
            this.TotalCreditlabel = new System.Windows.Forms.Label();
            this.TotalDebitlabel = new System.Windows.Forms.Label();
            panel14 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid3)).BeginInit();
            TransactionBookpanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TransactionBookultraCombo)).BeginInit();
            ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).BeginInit();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CoaIdultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaxCoaIdultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiscountultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VatableAccountIdultraCombo)).BeginInit();
            panel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyIdultraCombo)).BeginInit();
            panel11.SuspendLayout();
            panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).BeginInit();
            Postingpanel.SuspendLayout();
            Purchasepanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).BeginInit();
            panel9.SuspendLayout();
            panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).BeginInit();
            panel7.SuspendLayout();
            panel3.SuspendLayout();
            Signatoriespanel.SuspendLayout();
            panel16.SuspendLayout();
            panel5.SuspendLayout();
            panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl2
            // 
            ultraTabPageControl2.Controls.Add(this.ultraGrid3);
            ultraTabPageControl2.Controls.Add(TransactionBookpanel);
            ultraTabPageControl2.Location = new System.Drawing.Point(108, 1);
            ultraTabPageControl2.Name = "ultraTabPageControl2";
            ultraTabPageControl2.Size = new System.Drawing.Size(981, 393);
            // 
            // ultraGrid3
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid3.DisplayLayout.Appearance = appearance1;
            ultraGridColumn81.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn81.Header.VisiblePosition = 0;
            ultraGridColumn81.Hidden = true;
            ultraGridColumn192.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn192.Header.VisiblePosition = 1;
            ultraGridColumn192.Hidden = true;
            ultraGridColumn193.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn193.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn193.Header.Caption = "Code / Title";
            ultraGridColumn193.Header.VisiblePosition = 2;
            ultraGridColumn193.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn193.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn193.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(402, 21);
            ultraGridColumn193.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn193.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn194.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn194.Header.Caption = "D/C";
            ultraGridColumn194.Header.VisiblePosition = 3;
            ultraGridColumn194.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn194.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn194.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            ultraGridColumn194.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn194.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn68.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn68.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance81.TextHAlignAsString = "Right";
            ultraGridColumn68.CellAppearance = appearance81;
            ultraGridColumn68.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraGridColumn68.Format = "N2";
            ultraGridColumn68.Header.Caption = "Amount";
            ultraGridColumn68.Header.VisiblePosition = 4;
            ultraGridColumn68.Hidden = true;
            ultraGridColumn68.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn68.NullText = "0";
            ultraGridColumn68.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn68.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn68.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
            ultraGridColumn68.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn68.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn209.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance116.TextHAlignAsString = "Right";
            ultraGridColumn209.CellAppearance = appearance116;
            ultraGridColumn209.Format = "#,##0.00;#,##0.00";
            ultraGridColumn209.Header.Caption = "Debit";
            ultraGridColumn209.Header.VisiblePosition = 5;
            ultraGridColumn209.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn209.NullText = "0";
            ultraGridColumn209.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn209.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn209.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
            ultraGridColumn209.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn209.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn210.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance117.TextHAlignAsString = "Right";
            ultraGridColumn210.CellAppearance = appearance117;
            ultraGridColumn210.Format = "#,##0.00;#,##0.00";
            ultraGridColumn210.Header.Caption = "Credit";
            ultraGridColumn210.Header.VisiblePosition = 6;
            ultraGridColumn210.Nullable = Infragistics.Win.UltraWinGrid.Nullable.Nothing;
            ultraGridColumn210.NullText = "0";
            ultraGridColumn210.RowLayoutColumnInfo.OriginX = 8;
            ultraGridColumn210.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn210.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
            ultraGridColumn210.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn210.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn211.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn211.Header.Caption = "Del.";
            ultraGridColumn211.Header.VisiblePosition = 7;
            ultraGridColumn211.Hidden = true;
            ultraGridColumn211.RowLayoutColumnInfo.OriginX = 12;
            ultraGridColumn211.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn211.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            ultraGridColumn211.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn211.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn212.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn212.Header.Caption = "Pay.";
            ultraGridColumn212.Header.VisiblePosition = 8;
            ultraGridColumn212.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn212.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn212.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            ultraGridColumn212.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn212.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn213.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn213.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance118.TextHAlignAsString = "Right";
            ultraGridColumn213.CellAppearance = appearance118;
            ultraGridColumn213.Format = "#,##0.00;(#,##0.00)";
            ultraGridColumn213.Header.Caption = "Php";
            ultraGridColumn213.Header.VisiblePosition = 9;
            ultraGridColumn213.RowLayoutColumnInfo.OriginX = 10;
            ultraGridColumn213.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn213.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
            ultraGridColumn213.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn213.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand15.Columns.AddRange(new object[] {
            ultraGridColumn81,
            ultraGridColumn192,
            ultraGridColumn193,
            ultraGridColumn194,
            ultraGridColumn68,
            ultraGridColumn209,
            ultraGridColumn210,
            ultraGridColumn211,
            ultraGridColumn212,
            ultraGridColumn213});
            appearance125.FontData.BoldAsString = "True";
            appearance125.FontData.Name = "Tahoma";
            appearance125.FontData.SizeInPoints = 9F;
            appearance125.TextHAlignAsString = "Right";
            summarySettings31.Appearance = appearance125;
            summarySettings31.DisplayFormat = "{0:N2}";
            summarySettings31.GroupBySummaryValueAppearance = appearance126;
            ultraGridBand15.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings31});
            ultraGridBand15.UseRowLayout = true;
            this.ultraGrid3.DisplayLayout.BandsSerializer.Add(ultraGridBand15);
            this.ultraGrid3.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid3.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid3.DisplayLayout.GroupByBox.Appearance = appearance18;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid3.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
            this.ultraGrid3.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid3.DisplayLayout.GroupByBox.Hidden = true;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid3.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
            this.ultraGrid3.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid3.DisplayLayout.MaxRowScrollRegions = 1;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid3.DisplayLayout.Override.ActiveCellAppearance = appearance21;
            appearance22.BackColor = System.Drawing.SystemColors.Highlight;
            appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid3.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.ultraGrid3.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid3.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid3.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid3.DisplayLayout.Override.CardAreaAppearance = appearance23;
            appearance24.BorderColor = System.Drawing.Color.Silver;
            appearance24.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid3.DisplayLayout.Override.CellAppearance = appearance24;
            this.ultraGrid3.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid3.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid3.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.ultraGrid3.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.ultraGrid3.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid3.DisplayLayout.Override.GroupByRowAppearance = appearance25;
            appearance26.TextHAlignAsString = "Left";
            this.ultraGrid3.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.ultraGrid3.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid3.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            appearance27.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid3.DisplayLayout.Override.RowAppearance = appearance27;
            this.ultraGrid3.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid3.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid3.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
            this.ultraGrid3.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid3.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid3.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid3.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ultraGrid3.Location = new System.Drawing.Point(0, 27);
            this.ultraGrid3.Name = "ultraGrid3";
            this.ultraGrid3.Size = new System.Drawing.Size(981, 366);
            this.ultraGrid3.TabIndex = 202;
            this.ultraGrid3.Text = "ultraGrid3";
            this.ultraGrid3.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // TransactionBookpanel
            // 
            TransactionBookpanel.Controls.Add(this.TransactionBookultraCombo);
            TransactionBookpanel.Controls.Add(this.label27);
            TransactionBookpanel.Dock = System.Windows.Forms.DockStyle.Top;
            TransactionBookpanel.Location = new System.Drawing.Point(0, 0);
            TransactionBookpanel.Name = "TransactionBookpanel";
            TransactionBookpanel.Size = new System.Drawing.Size(981, 27);
            TransactionBookpanel.TabIndex = 88;
            // 
            // TransactionBookultraCombo
            // 
            this.TransactionBookultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance143.BackColor = System.Drawing.SystemColors.Window;
            appearance143.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.TransactionBookultraCombo.DisplayLayout.Appearance = appearance143;
            ultraGridColumn214.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn214.Header.VisiblePosition = 0;
            ultraGridColumn214.Hidden = true;
            ultraGridColumn215.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn215.Header.Caption = "BOOK SET";
            ultraGridColumn215.Header.VisiblePosition = 1;
            ultraGridColumn215.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(353, 21);
            ultraGridBand31.Columns.AddRange(new object[] {
            ultraGridColumn214,
            ultraGridColumn215});
            ultraGridBand31.UseRowLayout = true;
            this.TransactionBookultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand31);
            this.TransactionBookultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.TransactionBookultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance144.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance144.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance144.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance144.BorderColor = System.Drawing.SystemColors.Window;
            this.TransactionBookultraCombo.DisplayLayout.GroupByBox.Appearance = appearance144;
            appearance145.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TransactionBookultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance145;
            this.TransactionBookultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance146.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance146.BackColor2 = System.Drawing.SystemColors.Control;
            appearance146.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance146.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TransactionBookultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance146;
            this.TransactionBookultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.TransactionBookultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance147.BackColor = System.Drawing.SystemColors.Window;
            appearance147.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TransactionBookultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance147;
            appearance148.BackColor = System.Drawing.SystemColors.Highlight;
            appearance148.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.TransactionBookultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance148;
            this.TransactionBookultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.TransactionBookultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance149.BackColor = System.Drawing.SystemColors.Window;
            this.TransactionBookultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance149;
            appearance150.BorderColor = System.Drawing.Color.Silver;
            appearance150.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.TransactionBookultraCombo.DisplayLayout.Override.CellAppearance = appearance150;
            this.TransactionBookultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.TransactionBookultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance151.BackColor = System.Drawing.SystemColors.Control;
            appearance151.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance151.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance151.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance151.BorderColor = System.Drawing.SystemColors.Window;
            this.TransactionBookultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance151;
            appearance152.TextHAlignAsString = "Left";
            this.TransactionBookultraCombo.DisplayLayout.Override.HeaderAppearance = appearance152;
            this.TransactionBookultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.TransactionBookultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance153.BackColor = System.Drawing.SystemColors.Window;
            appearance153.BorderColor = System.Drawing.Color.Silver;
            this.TransactionBookultraCombo.DisplayLayout.Override.RowAppearance = appearance153;
            this.TransactionBookultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance154.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TransactionBookultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance154;
            this.TransactionBookultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.TransactionBookultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.TransactionBookultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.TransactionBookultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.TransactionBookultraCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.TransactionBookultraCombo.Location = new System.Drawing.Point(115, 0);
            this.TransactionBookultraCombo.Name = "TransactionBookultraCombo";
            this.TransactionBookultraCombo.Size = new System.Drawing.Size(353, 23);
            this.TransactionBookultraCombo.TabIndex = 151;
            // 
            // label27
            // 
            this.label27.Dock = System.Windows.Forms.DockStyle.Left;
            this.label27.Location = new System.Drawing.Point(0, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(115, 27);
            this.label27.TabIndex = 0;
            this.label27.Text = "SELECT BOOK SET:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraTabPageControl1
            // 
            ultraTabPageControl1.Controls.Add(this.ultraGrid2);
            ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl1.Name = "ultraTabPageControl1";
            ultraTabPageControl1.Size = new System.Drawing.Size(981, 393);
            // 
            // ultraGrid2
            // 
            appearance155.BackColor = System.Drawing.SystemColors.Window;
            appearance155.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid2.DisplayLayout.Appearance = appearance155;
            ultraGridColumn95.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn95.Header.VisiblePosition = 0;
            ultraGridColumn95.Hidden = true;
            ultraGridColumn204.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn204.Header.VisiblePosition = 1;
            ultraGridColumn204.Hidden = true;
            ultraGridColumn205.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn205.Header.Caption = "Item";
            ultraGridColumn205.Header.VisiblePosition = 2;
            ultraGridColumn205.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn205.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn205.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(297, 21);
            ultraGridColumn205.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn205.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn96.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn96.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance9.TextHAlignAsString = "Center";
            ultraGridColumn96.CellAppearance = appearance9;
            ultraGridColumn96.Header.Caption = "Qty.";
            ultraGridColumn96.Header.VisiblePosition = 3;
            ultraGridColumn96.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn96.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn96.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(54, 0);
            ultraGridColumn96.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn96.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn153.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn153.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance62.TextHAlignAsString = "Center";
            ultraGridColumn153.CellAppearance = appearance62;
            ultraGridColumn153.Header.Caption = "Unit Price";
            ultraGridColumn153.Header.VisiblePosition = 4;
            ultraGridColumn153.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn153.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn153.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(81, 0);
            ultraGridColumn153.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn153.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn161.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn161.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn161.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance97.TextHAlignAsString = "Right";
            ultraGridColumn161.CellAppearance = appearance97;
            ultraGridColumn161.Format = "N2";
            ultraGridColumn161.Header.Caption = "Total";
            ultraGridColumn161.Header.VisiblePosition = 5;
            ultraGridColumn161.RowLayoutColumnInfo.OriginX = 6;
            ultraGridColumn161.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn161.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(132, 0);
            ultraGridColumn161.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn161.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn134.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn134.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance61.TextHAlignAsString = "Center";
            ultraGridColumn134.CellAppearance = appearance61;
            ultraGridColumn134.Header.Caption = "Discount (%)";
            ultraGridColumn134.Header.VisiblePosition = 6;
            ultraGridColumn134.RowLayoutColumnInfo.OriginX = 8;
            ultraGridColumn134.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn134.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(99, 0);
            ultraGridColumn134.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn134.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn184.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn184.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            appearance124.TextHAlignAsString = "Right";
            ultraGridColumn184.CellAppearance = appearance124;
            ultraGridColumn184.Format = "N2";
            ultraGridColumn184.Header.Caption = "Total Discount";
            ultraGridColumn184.Header.VisiblePosition = 7;
            ultraGridColumn184.RowLayoutColumnInfo.OriginX = 10;
            ultraGridColumn184.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn184.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(123, 0);
            ultraGridColumn184.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn184.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn167.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.True;
            ultraGridColumn167.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn167.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance132.TextHAlignAsString = "Right";
            ultraGridColumn167.CellAppearance = appearance132;
            ultraGridColumn167.Format = "N2";
            ultraGridColumn167.Header.Caption = "Grand Total";
            ultraGridColumn167.Header.VisiblePosition = 8;
            ultraGridColumn167.RowLayoutColumnInfo.OriginX = 12;
            ultraGridColumn167.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn167.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(203, 0);
            ultraGridColumn167.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn167.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn220.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn220.Header.Caption = "Del.";
            ultraGridColumn220.Header.VisiblePosition = 9;
            ultraGridColumn220.RowLayoutColumnInfo.OriginX = 14;
            ultraGridColumn220.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn220.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(42, 0);
            ultraGridColumn220.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn220.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand32.Columns.AddRange(new object[] {
            ultraGridColumn95,
            ultraGridColumn204,
            ultraGridColumn205,
            ultraGridColumn96,
            ultraGridColumn153,
            ultraGridColumn161,
            ultraGridColumn134,
            ultraGridColumn184,
            ultraGridColumn167,
            ultraGridColumn220});
            appearance133.FontData.BoldAsString = "True";
            appearance133.FontData.Name = "Tahoma";
            appearance133.FontData.SizeInPoints = 9F;
            appearance133.TextHAlignAsString = "Right";
            summarySettings32.Appearance = appearance133;
            summarySettings32.DisplayFormat = "{0:N2}";
            summarySettings32.GroupBySummaryValueAppearance = appearance134;
            appearance139.FontData.BoldAsString = "True";
            appearance139.FontData.Name = "Tahoma";
            appearance139.FontData.SizeInPoints = 9F;
            appearance139.TextHAlignAsString = "Right";
            summarySettings33.Appearance = appearance139;
            summarySettings33.DisplayFormat = "{0:N2}";
            summarySettings33.GroupBySummaryValueAppearance = appearance140;
            appearance141.FontData.BoldAsString = "True";
            appearance141.FontData.Name = "Tahoma";
            appearance141.FontData.SizeInPoints = 9F;
            appearance141.TextHAlignAsString = "Right";
            summarySettings34.Appearance = appearance141;
            summarySettings34.DisplayFormat = "{0:N2}";
            summarySettings34.GroupBySummaryValueAppearance = appearance142;
            appearance135.FontData.BoldAsString = "True";
            appearance135.FontData.Name = "Tahoma";
            appearance135.FontData.SizeInPoints = 9F;
            appearance135.TextHAlignAsString = "Right";
            summarySettings35.Appearance = appearance135;
            summarySettings35.DisplayFormat = "{0:N2}";
            summarySettings35.GroupBySummaryValueAppearance = appearance136;
            appearance137.FontData.BoldAsString = "True";
            appearance137.FontData.Name = "Tahoma";
            appearance137.FontData.SizeInPoints = 9F;
            appearance137.TextHAlignAsString = "Right";
            summarySettings36.Appearance = appearance137;
            summarySettings36.DisplayFormat = "{0:N2}";
            summarySettings36.GroupBySummaryValueAppearance = appearance138;
            appearance156.FontData.BoldAsString = "True";
            appearance156.FontData.Name = "Tahoma";
            appearance156.FontData.SizeInPoints = 9F;
            appearance156.TextHAlignAsString = "Right";
            summarySettings37.Appearance = appearance156;
            summarySettings37.DisplayFormat = "{0:N2}";
            summarySettings37.GroupBySummaryValueAppearance = appearance157;
            ultraGridBand32.Summaries.AddRange(new Infragistics.Win.UltraWinGrid.SummarySettings[] {
            summarySettings32,
            summarySettings33,
            summarySettings34,
            summarySettings35,
            summarySettings36,
            summarySettings37});
            ultraGridBand32.UseRowLayout = true;
            this.ultraGrid2.DisplayLayout.BandsSerializer.Add(ultraGridBand32);
            this.ultraGrid2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance34.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance34.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance34.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.GroupByBox.Appearance = appearance34;
            appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance35;
            this.ultraGrid2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid2.DisplayLayout.GroupByBox.Hidden = true;
            appearance45.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance45.BackColor2 = System.Drawing.SystemColors.Control;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid2.DisplayLayout.GroupByBox.PromptAppearance = appearance45;
            this.ultraGrid2.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid2.DisplayLayout.MaxRowScrollRegions = 1;
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid2.DisplayLayout.Override.ActiveCellAppearance = appearance46;
            appearance47.BackColor = System.Drawing.SystemColors.Highlight;
            appearance47.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid2.DisplayLayout.Override.ActiveRowAppearance = appearance47;
            this.ultraGrid2.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.Override.CardAreaAppearance = appearance48;
            appearance49.BorderColor = System.Drawing.Color.Silver;
            appearance49.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid2.DisplayLayout.Override.CellAppearance = appearance49;
            this.ultraGrid2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGrid2.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid2.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            this.ultraGrid2.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
            this.ultraGrid2.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance101.BackColor = System.Drawing.SystemColors.Control;
            appearance101.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance101.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance101.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance101.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid2.DisplayLayout.Override.GroupByRowAppearance = appearance101;
            appearance98.TextHAlignAsString = "Left";
            this.ultraGrid2.DisplayLayout.Override.HeaderAppearance = appearance98;
            this.ultraGrid2.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance108.BackColor = System.Drawing.SystemColors.Window;
            appearance108.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid2.DisplayLayout.Override.RowAppearance = appearance108;
            this.ultraGrid2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid2.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.BottomFixed;
            appearance114.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid2.DisplayLayout.Override.TemplateAddRowAppearance = appearance114;
            this.ultraGrid2.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid2.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid2.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid2.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ultraGrid2.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid2.Name = "ultraGrid2";
            this.ultraGrid2.Size = new System.Drawing.Size(981, 393);
            this.ultraGrid2.TabIndex = 84;
            this.ultraGrid2.Text = "ultraGrid2";
            this.ultraGrid2.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // panel4
            // 
            panel4.Controls.Add(this.label18);
            panel4.Controls.Add(this.PayeeAccountlinkLabel);
            panel4.Controls.Add(this.CoaIdultraCombo);
            panel4.Controls.Add(this.label19);
            panel4.Controls.Add(this.EwtAccountlinkLabel);
            panel4.Controls.Add(this.TaxCoaIdultraCombo);
            panel4.Controls.Add(this.label21);
            panel4.Controls.Add(this.DiscountlinkLabel);
            panel4.Controls.Add(this.DiscountultraCombo);
            panel4.Controls.Add(this.label22);
            panel4.Controls.Add(this.VatableAccountlinkLabel);
            panel4.Controls.Add(this.VatableAccountIdultraCombo);
            panel4.Controls.Add(panel10);
            panel4.Controls.Add(panel8);
            panel4.Controls.Add(panel6);
            panel4.Controls.Add(this.label12);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1090, 255);
            panel4.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label18.Location = new System.Drawing.Point(1106, 29);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(83, 13);
            this.label18.TabIndex = 306;
            this.label18.Tag = "label";
            this.label18.Text = "Payee Account:";
            this.label18.Visible = false;
            // 
            // PayeeAccountlinkLabel
            // 
            this.PayeeAccountlinkLabel.AutoSize = true;
            this.PayeeAccountlinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.PayeeAccountlinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.PayeeAccountlinkLabel.Location = new System.Drawing.Point(1445, 30);
            this.PayeeAccountlinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.PayeeAccountlinkLabel.Name = "PayeeAccountlinkLabel";
            this.PayeeAccountlinkLabel.Size = new System.Drawing.Size(19, 13);
            this.PayeeAccountlinkLabel.TabIndex = 300;
            this.PayeeAccountlinkLabel.TabStop = true;
            this.PayeeAccountlinkLabel.Tag = "1";
            this.PayeeAccountlinkLabel.Text = "...";
            this.PayeeAccountlinkLabel.Visible = false;
            // 
            // CoaIdultraCombo
            // 
            this.CoaIdultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26480.BackColor = System.Drawing.SystemColors.Window;
            appearance26480.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.CoaIdultraCombo.DisplayLayout.Appearance = appearance26480;
            ultraGridColumn82.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn82.Header.VisiblePosition = 0;
            ultraGridColumn82.Hidden = true;
            ultraGridColumn79.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn79.Header.Caption = "Code / Name";
            ultraGridColumn79.Header.VisiblePosition = 1;
            ultraGridColumn79.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridColumn16.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn16.Header.Caption = "Normal Balance";
            ultraGridColumn16.Header.VisiblePosition = 2;
            ultraGridColumn78.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn78.Header.Caption = "Account Classification";
            ultraGridColumn78.Header.VisiblePosition = 3;
            ultraGridBand7.Columns.AddRange(new object[] {
            ultraGridColumn82,
            ultraGridColumn79,
            ultraGridColumn16,
            ultraGridColumn78});
            ultraGridBand7.UseRowLayout = true;
            this.CoaIdultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
            this.CoaIdultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.CoaIdultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26481.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26481.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26481.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26481.BorderColor = System.Drawing.SystemColors.Window;
            this.CoaIdultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26481;
            appearance26482.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CoaIdultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26482;
            this.CoaIdultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26483.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26483.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26483.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26483.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CoaIdultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26483;
            this.CoaIdultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.CoaIdultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26484.BackColor = System.Drawing.SystemColors.Window;
            appearance26484.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CoaIdultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26484;
            appearance26485.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26485.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.CoaIdultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26485;
            this.CoaIdultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.CoaIdultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26486.BackColor = System.Drawing.SystemColors.Window;
            this.CoaIdultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26486;
            appearance26487.BorderColor = System.Drawing.Color.Silver;
            appearance26487.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.CoaIdultraCombo.DisplayLayout.Override.CellAppearance = appearance26487;
            this.CoaIdultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.CoaIdultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26488.BackColor = System.Drawing.SystemColors.Control;
            appearance26488.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26488.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26488.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26488.BorderColor = System.Drawing.SystemColors.Window;
            this.CoaIdultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26488;
            appearance26489.TextHAlignAsString = "Left";
            this.CoaIdultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26489;
            this.CoaIdultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.CoaIdultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26490.BackColor = System.Drawing.SystemColors.Window;
            appearance26490.BorderColor = System.Drawing.Color.Silver;
            this.CoaIdultraCombo.DisplayLayout.Override.RowAppearance = appearance26490;
            this.CoaIdultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26491.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CoaIdultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26491;
            this.CoaIdultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.CoaIdultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.CoaIdultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.CoaIdultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.CoaIdultraCombo.Location = new System.Drawing.Point(1199, 26);
            this.CoaIdultraCombo.Name = "CoaIdultraCombo";
            this.CoaIdultraCombo.Size = new System.Drawing.Size(241, 22);
            this.CoaIdultraCombo.TabIndex = 297;
            this.CoaIdultraCombo.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label19.Location = new System.Drawing.Point(1114, 54);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(75, 13);
            this.label19.TabIndex = 307;
            this.label19.Tag = "label";
            this.label19.Text = "EWT Account:";
            this.label19.Visible = false;
            // 
            // EwtAccountlinkLabel
            // 
            this.EwtAccountlinkLabel.AutoSize = true;
            this.EwtAccountlinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.EwtAccountlinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.EwtAccountlinkLabel.Location = new System.Drawing.Point(1445, 58);
            this.EwtAccountlinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EwtAccountlinkLabel.Name = "EwtAccountlinkLabel";
            this.EwtAccountlinkLabel.Size = new System.Drawing.Size(19, 13);
            this.EwtAccountlinkLabel.TabIndex = 301;
            this.EwtAccountlinkLabel.TabStop = true;
            this.EwtAccountlinkLabel.Tag = "2";
            this.EwtAccountlinkLabel.Text = "...";
            this.EwtAccountlinkLabel.Visible = false;
            // 
            // TaxCoaIdultraCombo
            // 
            this.TaxCoaIdultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26492.BackColor = System.Drawing.SystemColors.Window;
            appearance26492.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.TaxCoaIdultraCombo.DisplayLayout.Appearance = appearance26492;
            ultraGridColumn84.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn84.Header.VisiblePosition = 0;
            ultraGridColumn84.Hidden = true;
            ultraGridColumn163.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn163.Header.Caption = "Code / Name";
            ultraGridColumn163.Header.VisiblePosition = 1;
            ultraGridColumn163.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridColumn137.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn137.Header.Caption = "Normal Balance";
            ultraGridColumn137.Header.VisiblePosition = 2;
            ultraGridColumn128.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn128.Header.Caption = "Account Classification";
            ultraGridColumn128.Header.VisiblePosition = 3;
            ultraGridBand8.Columns.AddRange(new object[] {
            ultraGridColumn84,
            ultraGridColumn163,
            ultraGridColumn137,
            ultraGridColumn128});
            ultraGridBand8.UseRowLayout = true;
            this.TaxCoaIdultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand8);
            this.TaxCoaIdultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.TaxCoaIdultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26493.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26493.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26493.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26493.BorderColor = System.Drawing.SystemColors.Window;
            this.TaxCoaIdultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26493;
            appearance26494.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TaxCoaIdultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26494;
            this.TaxCoaIdultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26495.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26495.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26495.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26495.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TaxCoaIdultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26495;
            this.TaxCoaIdultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.TaxCoaIdultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26496.BackColor = System.Drawing.SystemColors.Window;
            appearance26496.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26496;
            appearance26497.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26497.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26497;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26498.BackColor = System.Drawing.SystemColors.Window;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26498;
            appearance26499.BorderColor = System.Drawing.Color.Silver;
            appearance26499.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.CellAppearance = appearance26499;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26500.BackColor = System.Drawing.SystemColors.Control;
            appearance26500.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26500.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26500.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26500.BorderColor = System.Drawing.SystemColors.Window;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26500;
            appearance26501.TextHAlignAsString = "Left";
            this.TaxCoaIdultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26501;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26502.BackColor = System.Drawing.SystemColors.Window;
            appearance26502.BorderColor = System.Drawing.Color.Silver;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.RowAppearance = appearance26502;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26503.BackColor = System.Drawing.SystemColors.ControlLight;
            this.TaxCoaIdultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26503;
            this.TaxCoaIdultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.TaxCoaIdultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.TaxCoaIdultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.TaxCoaIdultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.TaxCoaIdultraCombo.Location = new System.Drawing.Point(1199, 54);
            this.TaxCoaIdultraCombo.Name = "TaxCoaIdultraCombo";
            this.TaxCoaIdultraCombo.Size = new System.Drawing.Size(241, 22);
            this.TaxCoaIdultraCombo.TabIndex = 298;
            this.TaxCoaIdultraCombo.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label21.Location = new System.Drawing.Point(1095, 110);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(94, 13);
            this.label21.TabIndex = 309;
            this.label21.Tag = "label";
            this.label21.Text = "Discount Account:";
            this.label21.Visible = false;
            // 
            // DiscountlinkLabel
            // 
            this.DiscountlinkLabel.AutoSize = true;
            this.DiscountlinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.DiscountlinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.DiscountlinkLabel.Location = new System.Drawing.Point(1445, 111);
            this.DiscountlinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.DiscountlinkLabel.Name = "DiscountlinkLabel";
            this.DiscountlinkLabel.Size = new System.Drawing.Size(19, 13);
            this.DiscountlinkLabel.TabIndex = 303;
            this.DiscountlinkLabel.TabStop = true;
            this.DiscountlinkLabel.Tag = "3";
            this.DiscountlinkLabel.Text = "...";
            this.DiscountlinkLabel.Visible = false;
            // 
            // DiscountultraCombo
            // 
            this.DiscountultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26504.BackColor = System.Drawing.SystemColors.Window;
            appearance26504.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.DiscountultraCombo.DisplayLayout.Appearance = appearance26504;
            ultraGridColumn85.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn85.Header.VisiblePosition = 0;
            ultraGridColumn85.Hidden = true;
            ultraGridColumn164.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn164.Header.Caption = "Code / Name";
            ultraGridColumn164.Header.VisiblePosition = 1;
            ultraGridColumn164.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridColumn138.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn138.Header.Caption = "Normal Balance";
            ultraGridColumn138.Header.VisiblePosition = 2;
            ultraGridColumn129.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn129.Header.Caption = "Account Classification";
            ultraGridColumn129.Header.VisiblePosition = 3;
            ultraGridBand9.Columns.AddRange(new object[] {
            ultraGridColumn85,
            ultraGridColumn164,
            ultraGridColumn138,
            ultraGridColumn129});
            ultraGridBand9.UseRowLayout = true;
            this.DiscountultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand9);
            this.DiscountultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.DiscountultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26505.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26505.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26505.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26505.BorderColor = System.Drawing.SystemColors.Window;
            this.DiscountultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26505;
            appearance26506.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DiscountultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26506;
            this.DiscountultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26507.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26507.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26507.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26507.ForeColor = System.Drawing.SystemColors.GrayText;
            this.DiscountultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26507;
            this.DiscountultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.DiscountultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26508.BackColor = System.Drawing.SystemColors.Window;
            appearance26508.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DiscountultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26508;
            appearance26509.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26509.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.DiscountultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26509;
            this.DiscountultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.DiscountultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26510.BackColor = System.Drawing.SystemColors.Window;
            this.DiscountultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26510;
            appearance26511.BorderColor = System.Drawing.Color.Silver;
            appearance26511.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.DiscountultraCombo.DisplayLayout.Override.CellAppearance = appearance26511;
            this.DiscountultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.DiscountultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26512.BackColor = System.Drawing.SystemColors.Control;
            appearance26512.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26512.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26512.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26512.BorderColor = System.Drawing.SystemColors.Window;
            this.DiscountultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26512;
            appearance26513.TextHAlignAsString = "Left";
            this.DiscountultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26513;
            this.DiscountultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.DiscountultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26514.BackColor = System.Drawing.SystemColors.Window;
            appearance26514.BorderColor = System.Drawing.Color.Silver;
            this.DiscountultraCombo.DisplayLayout.Override.RowAppearance = appearance26514;
            this.DiscountultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26515.BackColor = System.Drawing.SystemColors.ControlLight;
            this.DiscountultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26515;
            this.DiscountultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.DiscountultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DiscountultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.DiscountultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.DiscountultraCombo.Location = new System.Drawing.Point(1199, 106);
            this.DiscountultraCombo.Name = "DiscountultraCombo";
            this.DiscountultraCombo.Size = new System.Drawing.Size(241, 22);
            this.DiscountultraCombo.TabIndex = 302;
            this.DiscountultraCombo.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label22.Location = new System.Drawing.Point(1142, 137);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(47, 13);
            this.label22.TabIndex = 310;
            this.label22.Tag = "label";
            this.label22.Text = "Vatable:";
            this.label22.Visible = false;
            // 
            // VatableAccountlinkLabel
            // 
            this.VatableAccountlinkLabel.AutoSize = true;
            this.VatableAccountlinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.VatableAccountlinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.VatableAccountlinkLabel.Location = new System.Drawing.Point(1445, 137);
            this.VatableAccountlinkLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.VatableAccountlinkLabel.Name = "VatableAccountlinkLabel";
            this.VatableAccountlinkLabel.Size = new System.Drawing.Size(19, 13);
            this.VatableAccountlinkLabel.TabIndex = 305;
            this.VatableAccountlinkLabel.TabStop = true;
            this.VatableAccountlinkLabel.Tag = "4";
            this.VatableAccountlinkLabel.Text = "...";
            this.VatableAccountlinkLabel.Visible = false;
            // 
            // VatableAccountIdultraCombo
            // 
            this.VatableAccountIdultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26516.BackColor = System.Drawing.SystemColors.Window;
            appearance26516.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.VatableAccountIdultraCombo.DisplayLayout.Appearance = appearance26516;
            ultraGridColumn168.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn168.Header.VisiblePosition = 0;
            ultraGridColumn168.Hidden = true;
            ultraGridColumn88.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn88.Header.Caption = "Code / Name";
            ultraGridColumn88.Header.VisiblePosition = 1;
            ultraGridColumn88.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridColumn135.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn135.Header.Caption = "Normal Balance";
            ultraGridColumn135.Header.VisiblePosition = 2;
            ultraGridColumn130.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn130.Header.Caption = "Account Classification";
            ultraGridColumn130.Header.VisiblePosition = 3;
            ultraGridBand22.Columns.AddRange(new object[] {
            ultraGridColumn168,
            ultraGridColumn88,
            ultraGridColumn135,
            ultraGridColumn130});
            ultraGridBand22.UseRowLayout = true;
            this.VatableAccountIdultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand22);
            this.VatableAccountIdultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.VatableAccountIdultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26517.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26517.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26517.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26517.BorderColor = System.Drawing.SystemColors.Window;
            this.VatableAccountIdultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26517;
            appearance26518.ForeColor = System.Drawing.SystemColors.GrayText;
            this.VatableAccountIdultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26518;
            this.VatableAccountIdultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26519.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26519.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26519.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26519.ForeColor = System.Drawing.SystemColors.GrayText;
            this.VatableAccountIdultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26519;
            this.VatableAccountIdultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.VatableAccountIdultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26520.BackColor = System.Drawing.SystemColors.Window;
            appearance26520.ForeColor = System.Drawing.SystemColors.ControlText;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26520;
            appearance26521.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26521.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26521;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26522.BackColor = System.Drawing.SystemColors.Window;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26522;
            appearance26523.BorderColor = System.Drawing.Color.Silver;
            appearance26523.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.CellAppearance = appearance26523;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26524.BackColor = System.Drawing.SystemColors.Control;
            appearance26524.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26524.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26524.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26524.BorderColor = System.Drawing.SystemColors.Window;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26524;
            appearance26525.TextHAlignAsString = "Left";
            this.VatableAccountIdultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26525;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26526.BackColor = System.Drawing.SystemColors.Window;
            appearance26526.BorderColor = System.Drawing.Color.Silver;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.RowAppearance = appearance26526;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26527.BackColor = System.Drawing.SystemColors.ControlLight;
            this.VatableAccountIdultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26527;
            this.VatableAccountIdultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.VatableAccountIdultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.VatableAccountIdultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.VatableAccountIdultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.VatableAccountIdultraCombo.Location = new System.Drawing.Point(1199, 133);
            this.VatableAccountIdultraCombo.Name = "VatableAccountIdultraCombo";
            this.VatableAccountIdultraCombo.Size = new System.Drawing.Size(241, 22);
            this.VatableAccountIdultraCombo.TabIndex = 304;
            this.VatableAccountIdultraCombo.Visible = false;
            // 
            // panel10
            // 
            panel10.Controls.Add(this.DueDatelabel);
            panel10.Controls.Add(this.Deliverylabel);
            panel10.Controls.Add(this.CurrencyRatetextBox);
            panel10.Controls.Add(this.CurrencyIdultraCombo);
            panel10.Controls.Add(this.RrNotextBox);
            panel10.Controls.Add(this.PoNotextBox);
            panel10.Controls.Add(this.DrNotextBox);
            panel10.Controls.Add(panel11);
            panel10.Dock = System.Windows.Forms.DockStyle.Left;
            panel10.Enabled = false;
            panel10.Location = new System.Drawing.Point(741, 21);
            panel10.Name = "panel10";
            panel10.Size = new System.Drawing.Size(348, 234);
            panel10.TabIndex = 147;
            // 
            // DueDatelabel
            // 
            this.DueDatelabel.AutoSize = true;
            this.DueDatelabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.DueDatelabel.Location = new System.Drawing.Point(97, 139);
            this.DueDatelabel.Name = "DueDatelabel";
            this.DueDatelabel.Size = new System.Drawing.Size(0, 14);
            this.DueDatelabel.TabIndex = 161;
            this.DueDatelabel.Tag = "";
            // 
            // Deliverylabel
            // 
            this.Deliverylabel.AutoSize = true;
            this.Deliverylabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.Deliverylabel.Location = new System.Drawing.Point(97, 114);
            this.Deliverylabel.Name = "Deliverylabel";
            this.Deliverylabel.Size = new System.Drawing.Size(0, 14);
            this.Deliverylabel.TabIndex = 160;
            this.Deliverylabel.Tag = "";
            // 
            // CurrencyRatetextBox
            // 
            this.CurrencyRatetextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CurrencyRatetextBox.Enabled = false;
            this.CurrencyRatetextBox.Location = new System.Drawing.Point(219, 4);
            this.CurrencyRatetextBox.Name = "CurrencyRatetextBox";
            this.CurrencyRatetextBox.Size = new System.Drawing.Size(118, 20);
            this.CurrencyRatetextBox.TabIndex = 159;
            // 
            // CurrencyIdultraCombo
            // 
            this.CurrencyIdultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26528.BackColor = System.Drawing.SystemColors.Window;
            appearance26528.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.CurrencyIdultraCombo.DisplayLayout.Appearance = appearance26528;
            ultraGridColumn92.Header.VisiblePosition = 0;
            ultraGridColumn92.Hidden = true;
            ultraGridColumn124.Header.Caption = "Name";
            ultraGridColumn124.Header.VisiblePosition = 1;
            ultraGridColumn124.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridBand13.Columns.AddRange(new object[] {
            ultraGridColumn92,
            ultraGridColumn124});
            ultraGridBand13.UseRowLayout = true;
            this.CurrencyIdultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand13);
            this.CurrencyIdultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.CurrencyIdultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26529.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26529.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26529.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26529.BorderColor = System.Drawing.SystemColors.Window;
            this.CurrencyIdultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26529;
            appearance26530.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CurrencyIdultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26530;
            this.CurrencyIdultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26531.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26531.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26531.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26531.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CurrencyIdultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26531;
            this.CurrencyIdultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.CurrencyIdultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26532.BackColor = System.Drawing.SystemColors.Window;
            appearance26532.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CurrencyIdultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26532;
            appearance26533.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26533.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.CurrencyIdultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26533;
            this.CurrencyIdultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.CurrencyIdultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26534.BackColor = System.Drawing.SystemColors.Window;
            this.CurrencyIdultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26534;
            appearance26535.BorderColor = System.Drawing.Color.Silver;
            appearance26535.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.CurrencyIdultraCombo.DisplayLayout.Override.CellAppearance = appearance26535;
            this.CurrencyIdultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.CurrencyIdultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26536.BackColor = System.Drawing.SystemColors.Control;
            appearance26536.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26536.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26536.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26536.BorderColor = System.Drawing.SystemColors.Window;
            this.CurrencyIdultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26536;
            appearance26537.TextHAlignAsString = "Left";
            this.CurrencyIdultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26537;
            this.CurrencyIdultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.CurrencyIdultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26538.BackColor = System.Drawing.SystemColors.Window;
            appearance26538.BorderColor = System.Drawing.Color.Silver;
            this.CurrencyIdultraCombo.DisplayLayout.Override.RowAppearance = appearance26538;
            this.CurrencyIdultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26539.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CurrencyIdultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26539;
            this.CurrencyIdultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.CurrencyIdultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.CurrencyIdultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.CurrencyIdultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.CurrencyIdultraCombo.Enabled = false;
            this.CurrencyIdultraCombo.Location = new System.Drawing.Point(96, 3);
            this.CurrencyIdultraCombo.Name = "CurrencyIdultraCombo";
            this.CurrencyIdultraCombo.Size = new System.Drawing.Size(117, 22);
            this.CurrencyIdultraCombo.TabIndex = 158;
            this.CurrencyIdultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // RrNotextBox
            // 
            this.RrNotextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.RrNotextBox.Enabled = false;
            this.RrNotextBox.Location = new System.Drawing.Point(97, 81);
            this.RrNotextBox.Name = "RrNotextBox";
            this.RrNotextBox.Size = new System.Drawing.Size(240, 20);
            this.RrNotextBox.TabIndex = 154;
            // 
            // PoNotextBox
            // 
            this.PoNotextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PoNotextBox.Enabled = false;
            this.PoNotextBox.Location = new System.Drawing.Point(97, 55);
            this.PoNotextBox.Name = "PoNotextBox";
            this.PoNotextBox.Size = new System.Drawing.Size(240, 20);
            this.PoNotextBox.TabIndex = 153;
            // 
            // DrNotextBox
            // 
            this.DrNotextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DrNotextBox.Enabled = false;
            this.DrNotextBox.Location = new System.Drawing.Point(97, 29);
            this.DrNotextBox.Name = "DrNotextBox";
            this.DrNotextBox.Size = new System.Drawing.Size(240, 20);
            this.DrNotextBox.TabIndex = 152;
            // 
            // panel11
            // 
            panel11.BackColor = System.Drawing.SystemColors.ControlLight;
            panel11.Controls.Add(this.label31);
            panel11.Controls.Add(this.label17);
            panel11.Controls.Add(this.label16);
            panel11.Controls.Add(this.label10);
            panel11.Controls.Add(this.label11);
            panel11.Controls.Add(this.label14);
            panel11.Dock = System.Windows.Forms.DockStyle.Left;
            panel11.Location = new System.Drawing.Point(0, 0);
            panel11.Name = "panel11";
            panel11.Size = new System.Drawing.Size(91, 234);
            panel11.TabIndex = 145;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label31.Location = new System.Drawing.Point(32, 7);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 13);
            this.label31.TabIndex = 298;
            this.label31.Text = "Currency:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label17.Location = new System.Drawing.Point(31, 140);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 13);
            this.label17.TabIndex = 297;
            this.label17.Tag = "label";
            this.label17.Text = "Due Date:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label16.Location = new System.Drawing.Point(15, 114);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 13);
            this.label16.TabIndex = 296;
            this.label16.Tag = "label";
            this.label16.Text = "Invoice Date:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label10.Location = new System.Drawing.Point(42, 84);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 13);
            this.label10.TabIndex = 292;
            this.label10.Tag = "label";
            this.label10.Text = "C.M No:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label11.Location = new System.Drawing.Point(21, 58);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(66, 13);
            this.label11.TabIndex = 287;
            this.label11.Tag = "label";
            this.label11.Text = "P.O/B.R No:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label14.Location = new System.Drawing.Point(42, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 13);
            this.label14.TabIndex = 139;
            this.label14.Text = "D.R No:";
            // 
            // panel8
            // 
            panel8.Controls.Add(this.AtcCodeultraCombo);
            panel8.Controls.Add(this.TaxRatetextBox);
            panel8.Controls.Add(Postingpanel);
            panel8.Controls.Add(Purchasepanel);
            panel8.Controls.Add(this.SupplierultraCombo);
            panel8.Controls.Add(this.SiNotextBox);
            panel8.Controls.Add(panel9);
            panel8.Dock = System.Windows.Forms.DockStyle.Left;
            panel8.Location = new System.Drawing.Point(361, 21);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(380, 234);
            panel8.TabIndex = 146;
            // 
            // AtcCodeultraCombo
            // 
            this.AtcCodeultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26540.BackColor = System.Drawing.SystemColors.Window;
            appearance26540.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.AtcCodeultraCombo.DisplayLayout.Appearance = appearance26540;
            ultraGridColumn216.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn216.Header.VisiblePosition = 0;
            ultraGridColumn216.Hidden = true;
            ultraGridColumn217.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
            ultraGridColumn217.Header.Caption = "ATC";
            ultraGridColumn217.Header.VisiblePosition = 1;
            ultraGridColumn217.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn217.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn217.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(144, 0);
            ultraGridColumn217.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn217.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn218.Header.Caption = "Remarks";
            ultraGridColumn218.Header.VisiblePosition = 2;
            ultraGridColumn218.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn218.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn218.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(530, 0);
            ultraGridColumn218.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn218.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn219.Header.Caption = "Percentage";
            ultraGridColumn219.Header.VisiblePosition = 3;
            ultraGridColumn219.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn219.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn219.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 21);
            ultraGridColumn219.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn219.RowLayoutColumnInfo.SpanY = 2;
            ultraGridBand34.Columns.AddRange(new object[] {
            ultraGridColumn216,
            ultraGridColumn217,
            ultraGridColumn218,
            ultraGridColumn219});
            ultraGridBand34.UseRowLayout = true;
            this.AtcCodeultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand34);
            this.AtcCodeultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.AtcCodeultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26541.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26541.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26541.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26541.BorderColor = System.Drawing.SystemColors.Window;
            this.AtcCodeultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26541;
            appearance26542.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AtcCodeultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26542;
            this.AtcCodeultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26543.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26543.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26543.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26543.ForeColor = System.Drawing.SystemColors.GrayText;
            this.AtcCodeultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26543;
            this.AtcCodeultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.AtcCodeultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26544.BackColor = System.Drawing.SystemColors.Window;
            appearance26544.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AtcCodeultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26544;
            appearance26545.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26545.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.AtcCodeultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26545;
            this.AtcCodeultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.AtcCodeultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26546.BackColor = System.Drawing.SystemColors.Window;
            this.AtcCodeultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26546;
            appearance26547.BorderColor = System.Drawing.Color.Silver;
            appearance26547.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.AtcCodeultraCombo.DisplayLayout.Override.CellAppearance = appearance26547;
            this.AtcCodeultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.AtcCodeultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26548.BackColor = System.Drawing.SystemColors.Control;
            appearance26548.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26548.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26548.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26548.BorderColor = System.Drawing.SystemColors.Window;
            this.AtcCodeultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26548;
            appearance26549.TextHAlignAsString = "Left";
            this.AtcCodeultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26549;
            this.AtcCodeultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.AtcCodeultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26550.BackColor = System.Drawing.SystemColors.Window;
            appearance26550.BorderColor = System.Drawing.Color.Silver;
            this.AtcCodeultraCombo.DisplayLayout.Override.RowAppearance = appearance26550;
            this.AtcCodeultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26551.BackColor = System.Drawing.SystemColors.ControlLight;
            this.AtcCodeultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26551;
            this.AtcCodeultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.AtcCodeultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.AtcCodeultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.AtcCodeultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.AtcCodeultraCombo.Enabled = false;
            this.AtcCodeultraCombo.Location = new System.Drawing.Point(111, 54);
            this.AtcCodeultraCombo.Name = "AtcCodeultraCombo";
            this.AtcCodeultraCombo.Size = new System.Drawing.Size(166, 22);
            this.AtcCodeultraCombo.TabIndex = 309;
            this.AtcCodeultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // TaxRatetextBox
            // 
            this.TaxRatetextBox.Enabled = false;
            this.TaxRatetextBox.Location = new System.Drawing.Point(283, 54);
            this.TaxRatetextBox.Name = "TaxRatetextBox";
            this.TaxRatetextBox.Size = new System.Drawing.Size(68, 20);
            this.TaxRatetextBox.TabIndex = 300;
            // 
            // Postingpanel
            // 
            Postingpanel.Controls.Add(this.radioButton5);
            Postingpanel.Controls.Add(this.radioButton6);
            Postingpanel.Controls.Add(this.radioButton8);
            Postingpanel.Controls.Add(this.radioButton7);
            Postingpanel.Enabled = false;
            Postingpanel.Location = new System.Drawing.Point(111, 144);
            Postingpanel.Name = "Postingpanel";
            Postingpanel.Size = new System.Drawing.Size(263, 61);
            Postingpanel.TabIndex = 150;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton5.Location = new System.Drawing.Point(135, 3);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(62, 19);
            this.radioButton5.TabIndex = 3;
            this.radioButton5.Tag = "Others";
            this.radioButton5.Text = "Others";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton6.Location = new System.Drawing.Point(0, 38);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(86, 19);
            this.radioButton6.TabIndex = 2;
            this.radioButton6.Tag = "Zero Rated";
            this.radioButton6.Text = "Zero Rated";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton8.Location = new System.Drawing.Point(0, 19);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(65, 19);
            this.radioButton8.TabIndex = 0;
            this.radioButton8.Tag = "Vatable";
            this.radioButton8.Text = "Vatable";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton7.Location = new System.Drawing.Point(0, 0);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(66, 19);
            this.radioButton7.TabIndex = 1;
            this.radioButton7.Tag = "Exempt";
            this.radioButton7.Text = "Exempt";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // Purchasepanel
            // 
            Purchasepanel.Controls.Add(this.radioButton4);
            Purchasepanel.Controls.Add(this.radioButton3);
            Purchasepanel.Controls.Add(this.radioButton2);
            Purchasepanel.Controls.Add(this.radioButton1);
            Purchasepanel.Enabled = false;
            Purchasepanel.Font = new System.Drawing.Font("Arial", 9F);
            Purchasepanel.Location = new System.Drawing.Point(111, 80);
            Purchasepanel.Name = "Purchasepanel";
            Purchasepanel.Size = new System.Drawing.Size(263, 58);
            Purchasepanel.TabIndex = 149;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton4.Location = new System.Drawing.Point(139, 0);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(62, 19);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Tag = "Others";
            this.radioButton4.Text = "Others";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton3.Location = new System.Drawing.Point(0, 38);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(204, 19);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.Tag = "Goods Other than Capital Goods";
            this.radioButton3.Text = "Goods Other than Capital Goods";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton2.Location = new System.Drawing.Point(0, 19);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(104, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Tag = "Capital Goods";
            this.radioButton2.Text = "Capital Goods";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Font = new System.Drawing.Font("Arial", 9F);
            this.radioButton1.Location = new System.Drawing.Point(0, 0);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(65, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Tag = "Service";
            this.radioButton1.Text = "Service";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // SupplierultraCombo
            // 
            this.SupplierultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26552.BackColor = System.Drawing.SystemColors.Window;
            appearance26552.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.SupplierultraCombo.DisplayLayout.Appearance = appearance26552;
            ultraGridColumn35.Header.VisiblePosition = 0;
            ultraGridColumn35.Hidden = true;
            ultraGridColumn56.Header.Caption = "Name";
            ultraGridColumn56.Header.VisiblePosition = 1;
            ultraGridColumn56.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn35,
            ultraGridColumn56});
            ultraGridBand4.UseRowLayout = true;
            this.SupplierultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.SupplierultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.SupplierultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26553.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26553.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26553.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26553.BorderColor = System.Drawing.SystemColors.Window;
            this.SupplierultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26553;
            appearance26554.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SupplierultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26554;
            this.SupplierultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26555.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26555.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26555.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26555.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SupplierultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26555;
            this.SupplierultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.SupplierultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26556.BackColor = System.Drawing.SystemColors.Window;
            appearance26556.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SupplierultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26556;
            appearance26557.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26557.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.SupplierultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26557;
            this.SupplierultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.SupplierultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26558.BackColor = System.Drawing.SystemColors.Window;
            this.SupplierultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26558;
            appearance26559.BorderColor = System.Drawing.Color.Silver;
            appearance26559.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.SupplierultraCombo.DisplayLayout.Override.CellAppearance = appearance26559;
            this.SupplierultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.SupplierultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26560.BackColor = System.Drawing.SystemColors.Control;
            appearance26560.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26560.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26560.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26560.BorderColor = System.Drawing.SystemColors.Window;
            this.SupplierultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26560;
            appearance26561.TextHAlignAsString = "Left";
            this.SupplierultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26561;
            this.SupplierultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.SupplierultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26562.BackColor = System.Drawing.SystemColors.Window;
            appearance26562.BorderColor = System.Drawing.Color.Silver;
            this.SupplierultraCombo.DisplayLayout.Override.RowAppearance = appearance26562;
            this.SupplierultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26563.BackColor = System.Drawing.SystemColors.ControlLight;
            this.SupplierultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26563;
            this.SupplierultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.SupplierultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.SupplierultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.SupplierultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.SupplierultraCombo.Enabled = false;
            this.SupplierultraCombo.Location = new System.Drawing.Point(111, 3);
            this.SupplierultraCombo.Name = "SupplierultraCombo";
            this.SupplierultraCombo.Size = new System.Drawing.Size(240, 22);
            this.SupplierultraCombo.TabIndex = 147;
            this.SupplierultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // SiNotextBox
            // 
            this.SiNotextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SiNotextBox.Enabled = false;
            this.SiNotextBox.Location = new System.Drawing.Point(111, 31);
            this.SiNotextBox.Name = "SiNotextBox";
            this.SiNotextBox.Size = new System.Drawing.Size(240, 20);
            this.SiNotextBox.TabIndex = 151;
            // 
            // panel9
            // 
            panel9.BackColor = System.Drawing.SystemColors.ControlLight;
            panel9.Controls.Add(this.label30);
            panel9.Controls.Add(this.label29);
            panel9.Controls.Add(this.label15);
            panel9.Controls.Add(this.label6);
            panel9.Controls.Add(this.label20);
            panel9.Dock = System.Windows.Forms.DockStyle.Left;
            panel9.Location = new System.Drawing.Point(0, 0);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(104, 234);
            panel9.TabIndex = 145;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label30.Location = new System.Drawing.Point(55, 138);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(46, 13);
            this.label30.TabIndex = 308;
            this.label30.Tag = "label";
            this.label30.Text = "Posting:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label29.Location = new System.Drawing.Point(46, 78);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(55, 13);
            this.label29.TabIndex = 307;
            this.label29.Tag = "label";
            this.label29.Text = "Purchase:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(43, 7);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 13);
            this.label15.TabIndex = 139;
            this.label15.Text = "Supplier:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label6.Location = new System.Drawing.Point(60, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 293;
            this.label6.Tag = "label";
            this.label6.Text = "S.I No:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label20.Location = new System.Drawing.Point(20, 58);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 13);
            this.label20.TabIndex = 308;
            this.label20.Tag = "label";
            this.label20.Text = "ATC Code (%):";
            // 
            // panel6
            // 
            panel6.Controls.Add(this.DateCreatedlabel);
            panel6.Controls.Add(this.TrxNolabel);
            panel6.Controls.Add(this.RemarkstextBox);
            panel6.Controls.Add(this.BranchultraCombo);
            panel6.Controls.Add(this.CompanyultraCombo);
            panel6.Controls.Add(panel7);
            panel6.Controls.Add(this.Idlabel);
            panel6.Dock = System.Windows.Forms.DockStyle.Left;
            panel6.Location = new System.Drawing.Point(0, 21);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(361, 234);
            panel6.TabIndex = 145;
            // 
            // DateCreatedlabel
            // 
            this.DateCreatedlabel.AutoSize = true;
            this.DateCreatedlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.DateCreatedlabel.Location = new System.Drawing.Point(110, 28);
            this.DateCreatedlabel.Name = "DateCreatedlabel";
            this.DateCreatedlabel.Size = new System.Drawing.Size(0, 14);
            this.DateCreatedlabel.TabIndex = 151;
            this.DateCreatedlabel.Tag = "";
            // 
            // TrxNolabel
            // 
            this.TrxNolabel.AutoSize = true;
            this.TrxNolabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.TrxNolabel.Location = new System.Drawing.Point(110, 8);
            this.TrxNolabel.Name = "TrxNolabel";
            this.TrxNolabel.Size = new System.Drawing.Size(0, 14);
            this.TrxNolabel.TabIndex = 150;
            this.TrxNolabel.Tag = "TrxNo";
            // 
            // RemarkstextBox
            // 
            this.RemarkstextBox.Enabled = false;
            this.RemarkstextBox.Location = new System.Drawing.Point(110, 112);
            this.RemarkstextBox.Multiline = true;
            this.RemarkstextBox.Name = "RemarkstextBox";
            this.RemarkstextBox.Size = new System.Drawing.Size(241, 115);
            this.RemarkstextBox.TabIndex = 149;
            // 
            // BranchultraCombo
            // 
            this.BranchultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26564.BackColor = System.Drawing.SystemColors.Window;
            appearance26564.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.BranchultraCombo.DisplayLayout.Appearance = appearance26564;
            ultraGridColumn27.Header.VisiblePosition = 0;
            ultraGridColumn27.Hidden = true;
            ultraGridColumn21.Header.Caption = "Name";
            ultraGridColumn21.Header.VisiblePosition = 1;
            ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn27,
            ultraGridColumn21});
            ultraGridBand5.UseRowLayout = true;
            this.BranchultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
            this.BranchultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.BranchultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26565.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26565.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26565.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26565.BorderColor = System.Drawing.SystemColors.Window;
            this.BranchultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26565;
            appearance26566.ForeColor = System.Drawing.SystemColors.GrayText;
            this.BranchultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26566;
            this.BranchultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26567.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26567.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26567.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26567.ForeColor = System.Drawing.SystemColors.GrayText;
            this.BranchultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26567;
            this.BranchultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.BranchultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26568.BackColor = System.Drawing.SystemColors.Window;
            appearance26568.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BranchultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26568;
            appearance26569.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26569.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.BranchultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26569;
            this.BranchultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.BranchultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26570.BackColor = System.Drawing.SystemColors.Window;
            this.BranchultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26570;
            appearance26571.BorderColor = System.Drawing.Color.Silver;
            appearance26571.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.BranchultraCombo.DisplayLayout.Override.CellAppearance = appearance26571;
            this.BranchultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.BranchultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26572.BackColor = System.Drawing.SystemColors.Control;
            appearance26572.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26572.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26572.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26572.BorderColor = System.Drawing.SystemColors.Window;
            this.BranchultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26572;
            appearance26573.TextHAlignAsString = "Left";
            this.BranchultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26573;
            this.BranchultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.BranchultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26574.BackColor = System.Drawing.SystemColors.Window;
            appearance26574.BorderColor = System.Drawing.Color.Silver;
            this.BranchultraCombo.DisplayLayout.Override.RowAppearance = appearance26574;
            this.BranchultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26575.BackColor = System.Drawing.SystemColors.ControlLight;
            this.BranchultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26575;
            this.BranchultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.BranchultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.BranchultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.BranchultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.BranchultraCombo.Enabled = false;
            this.BranchultraCombo.Location = new System.Drawing.Point(110, 83);
            this.BranchultraCombo.Name = "BranchultraCombo";
            this.BranchultraCombo.Size = new System.Drawing.Size(241, 22);
            this.BranchultraCombo.TabIndex = 148;
            this.BranchultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // CompanyultraCombo
            // 
            this.CompanyultraCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            appearance26576.BackColor = System.Drawing.SystemColors.Window;
            appearance26576.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.CompanyultraCombo.DisplayLayout.Appearance = appearance26576;
            ultraGridColumn80.Header.VisiblePosition = 0;
            ultraGridColumn80.Hidden = true;
            ultraGridColumn77.Header.Caption = "Name";
            ultraGridColumn77.Header.VisiblePosition = 1;
            ultraGridColumn77.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(400, 21);
            ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn80,
            ultraGridColumn77});
            ultraGridBand6.UseRowLayout = true;
            this.CompanyultraCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
            this.CompanyultraCombo.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.CompanyultraCombo.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26577.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26577.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26577.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance26577.BorderColor = System.Drawing.SystemColors.Window;
            this.CompanyultraCombo.DisplayLayout.GroupByBox.Appearance = appearance26577;
            appearance26578.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CompanyultraCombo.DisplayLayout.GroupByBox.BandLabelAppearance = appearance26578;
            this.CompanyultraCombo.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance26579.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance26579.BackColor2 = System.Drawing.SystemColors.Control;
            appearance26579.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26579.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CompanyultraCombo.DisplayLayout.GroupByBox.PromptAppearance = appearance26579;
            this.CompanyultraCombo.DisplayLayout.MaxColScrollRegions = 1;
            this.CompanyultraCombo.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26580.BackColor = System.Drawing.SystemColors.Window;
            appearance26580.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CompanyultraCombo.DisplayLayout.Override.ActiveCellAppearance = appearance26580;
            appearance26581.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26581.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.CompanyultraCombo.DisplayLayout.Override.ActiveRowAppearance = appearance26581;
            this.CompanyultraCombo.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.CompanyultraCombo.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance26582.BackColor = System.Drawing.SystemColors.Window;
            this.CompanyultraCombo.DisplayLayout.Override.CardAreaAppearance = appearance26582;
            appearance26583.BorderColor = System.Drawing.Color.Silver;
            appearance26583.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.CompanyultraCombo.DisplayLayout.Override.CellAppearance = appearance26583;
            this.CompanyultraCombo.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.CompanyultraCombo.DisplayLayout.Override.CellPadding = 0;
            appearance26584.BackColor = System.Drawing.SystemColors.Control;
            appearance26584.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26584.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance26584.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26584.BorderColor = System.Drawing.SystemColors.Window;
            this.CompanyultraCombo.DisplayLayout.Override.GroupByRowAppearance = appearance26584;
            appearance26585.TextHAlignAsString = "Left";
            this.CompanyultraCombo.DisplayLayout.Override.HeaderAppearance = appearance26585;
            this.CompanyultraCombo.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.CompanyultraCombo.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance26586.BackColor = System.Drawing.SystemColors.Window;
            appearance26586.BorderColor = System.Drawing.Color.Silver;
            this.CompanyultraCombo.DisplayLayout.Override.RowAppearance = appearance26586;
            this.CompanyultraCombo.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance26587.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CompanyultraCombo.DisplayLayout.Override.TemplateAddRowAppearance = appearance26587;
            this.CompanyultraCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.CompanyultraCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.CompanyultraCombo.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.CompanyultraCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Default;
            this.CompanyultraCombo.Enabled = false;
            this.CompanyultraCombo.Location = new System.Drawing.Point(110, 54);
            this.CompanyultraCombo.Name = "CompanyultraCombo";
            this.CompanyultraCombo.Size = new System.Drawing.Size(241, 22);
            this.CompanyultraCombo.TabIndex = 147;
            this.CompanyultraCombo.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.CompanyultraCombo_InitializeLayout);
            // 
            // panel7
            // 
            panel7.BackColor = System.Drawing.SystemColors.ControlLight;
            panel7.Controls.Add(this.label5);
            panel7.Controls.Add(this.label4);
            panel7.Controls.Add(this.label3);
            panel7.Controls.Add(this.label2);
            panel7.Controls.Add(this.label1);
            panel7.Dock = System.Windows.Forms.DockStyle.Left;
            panel7.Location = new System.Drawing.Point(0, 0);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(104, 234);
            panel7.TabIndex = 145;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label5.Location = new System.Drawing.Point(55, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 143;
            this.label5.Text = "Details:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label4.Location = new System.Drawing.Point(54, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 142;
            this.label4.Text = "Branch:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label3.Location = new System.Drawing.Point(42, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 141;
            this.label3.Text = "Company:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label2.Location = new System.Drawing.Point(64, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 140;
            this.label2.Text = "Date:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(53, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 139;
            this.label1.Text = "A.P No:";
            // 
            // Idlabel
            // 
            this.Idlabel.AutoSize = true;
            this.Idlabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.Idlabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.Idlabel.Location = new System.Drawing.Point(348, 0);
            this.Idlabel.Name = "Idlabel";
            this.Idlabel.Size = new System.Drawing.Size(13, 14);
            this.Idlabel.TabIndex = 144;
            this.Idlabel.Text = "0";
            this.Idlabel.Visible = false;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(1090, 21);
            this.label12.TabIndex = 144;
            this.label12.Text = "Accounts Payable";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            panel3.Controls.Add(Signatoriespanel);
            panel3.Controls.Add(panel5);
            panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 650);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(1090, 111);
            panel3.TabIndex = 128;
            // 
            // Signatoriespanel
            // 
            Signatoriespanel.Controls.Add(this.PostedBylabel);
            Signatoriespanel.Controls.Add(this.PreparedBylabel);
            Signatoriespanel.Controls.Add(panel16);
            Signatoriespanel.Controls.Add(this.label37);
            Signatoriespanel.Dock = System.Windows.Forms.DockStyle.Fill;
            Signatoriespanel.Location = new System.Drawing.Point(465, 0);
            Signatoriespanel.Name = "Signatoriespanel";
            Signatoriespanel.Size = new System.Drawing.Size(625, 111);
            Signatoriespanel.TabIndex = 129;
            // 
            // PostedBylabel
            // 
            this.PostedBylabel.AutoSize = true;
            this.PostedBylabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.PostedBylabel.Location = new System.Drawing.Point(110, 56);
            this.PostedBylabel.Name = "PostedBylabel";
            this.PostedBylabel.Size = new System.Drawing.Size(0, 17);
            this.PostedBylabel.TabIndex = 147;
            // 
            // PreparedBylabel
            // 
            this.PreparedBylabel.AutoSize = true;
            this.PreparedBylabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.PreparedBylabel.Location = new System.Drawing.Point(110, 28);
            this.PreparedBylabel.Name = "PreparedBylabel";
            this.PreparedBylabel.Size = new System.Drawing.Size(0, 17);
            this.PreparedBylabel.TabIndex = 146;
            // 
            // panel16
            // 
            panel16.BackColor = System.Drawing.SystemColors.ControlLight;
            panel16.Controls.Add(this.label23);
            panel16.Controls.Add(this.label34);
            panel16.Dock = System.Windows.Forms.DockStyle.Left;
            panel16.Location = new System.Drawing.Point(0, 21);
            panel16.Name = "panel16";
            panel16.Size = new System.Drawing.Size(104, 90);
            panel16.TabIndex = 140;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label23.Location = new System.Drawing.Point(31, 7);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(70, 13);
            this.label23.TabIndex = 143;
            this.label23.Text = "Prepared By:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label34.Location = new System.Drawing.Point(42, 35);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(59, 13);
            this.label34.TabIndex = 142;
            this.label34.Text = "Posted By:";
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.label37.Dock = System.Windows.Forms.DockStyle.Top;
            this.label37.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label37.ForeColor = System.Drawing.Color.White;
            this.label37.Location = new System.Drawing.Point(0, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(625, 21);
            this.label37.TabIndex = 145;
            this.label37.Text = "Signatories";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            panel5.Controls.Add(this.TotalDifflabel);
            panel5.Controls.Add(this.TotalCreditlabel);
            panel5.Controls.Add(this.TotalDebitlabel);
            panel5.Controls.Add(panel14);
            panel5.Controls.Add(this.label13);
            panel5.Dock = System.Windows.Forms.DockStyle.Left;
            panel5.Location = new System.Drawing.Point(0, 0);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(465, 111);
            panel5.TabIndex = 128;
            // 
            // TotalDifflabel
            // 
            this.TotalDifflabel.AutoSize = true;
            this.TotalDifflabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TotalDifflabel.Location = new System.Drawing.Point(110, 86);
            this.TotalDifflabel.Name = "TotalDifflabel";
            this.TotalDifflabel.Size = new System.Drawing.Size(39, 17);
            this.TotalDifflabel.TabIndex = 143;
            this.TotalDifflabel.Text = "0.00";
            // 
            // TotalCreditlabel
            // 
            this.TotalCreditlabel.AutoSize = true;
            this.TotalCreditlabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TotalCreditlabel.Location = new System.Drawing.Point(110, 56);
            this.TotalCreditlabel.Name = "TotalCreditlabel";
            this.TotalCreditlabel.Size = new System.Drawing.Size(39, 17);
            this.TotalCreditlabel.TabIndex = 142;
            this.TotalCreditlabel.Text = "0.00";
            // 
            // TotalDebitlabel
            // 
            this.TotalDebitlabel.AutoSize = true;
            this.TotalDebitlabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.TotalDebitlabel.Location = new System.Drawing.Point(110, 26);
            this.TotalDebitlabel.Name = "TotalDebitlabel";
            this.TotalDebitlabel.Size = new System.Drawing.Size(39, 17);
            this.TotalDebitlabel.TabIndex = 141;
            this.TotalDebitlabel.Text = "0.00";
            // 
            // panel14
            // 
            panel14.BackColor = System.Drawing.SystemColors.ControlLight;
            panel14.Controls.Add(this.label7);
            panel14.Controls.Add(this.label8);
            panel14.Controls.Add(this.label9);
            panel14.Dock = System.Windows.Forms.DockStyle.Left;
            panel14.Location = new System.Drawing.Point(0, 21);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(104, 90);
            panel14.TabIndex = 140;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label7.Location = new System.Drawing.Point(37, 64);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 142;
            this.label7.Text = "Difference:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label8.Location = new System.Drawing.Point(58, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 141;
            this.label8.Text = "Credit:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label9.Location = new System.Drawing.Point(62, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(36, 13);
            this.label9.TabIndex = 140;
            this.label9.Text = "Debit:";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(97)))), ((int)(((byte)(161)))));
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(465, 21);
            this.label13.TabIndex = 145;
            this.label13.Text = "Total amount details";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.Tab;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(ultraTabPageControl2);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 255);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(1090, 395);
            this.ultraTabControl1.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            this.ultraTabControl1.TabIndex = 130;
            this.ultraTabControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            ultraTab2.TabPage = ultraTabPageControl2;
            ultraTab2.Text = "Accounting Entry";
            ultraTab1.TabPage = ultraTabPageControl1;
            ultraTab1.Text = "Item Details";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab1});
            this.ultraTabControl1.TextOrientation = Infragistics.Win.UltraWinTabs.TextOrientation.Horizontal;
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(981, 393);
            // 
            // ViewTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1090, 761);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(panel4);
            this.Controls.Add(panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ViewTransaction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Transaction";
            this.Load += new System.EventHandler(this.ViewTransaction_Load);
            ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid3)).EndInit();
            TransactionBookpanel.ResumeLayout(false);
            TransactionBookpanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TransactionBookultraCombo)).EndInit();
            ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid2)).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CoaIdultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TaxCoaIdultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiscountultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VatableAccountIdultraCombo)).EndInit();
            panel10.ResumeLayout(false);
            panel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurrencyIdultraCombo)).EndInit();
            panel11.ResumeLayout(false);
            panel11.PerformLayout();
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AtcCodeultraCombo)).EndInit();
            Postingpanel.ResumeLayout(false);
            Postingpanel.PerformLayout();
            Purchasepanel.ResumeLayout(false);
            Purchasepanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SupplierultraCombo)).EndInit();
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            panel6.ResumeLayout(false);
            panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BranchultraCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyultraCombo)).EndInit();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            panel3.ResumeLayout(false);
            Signatoriespanel.ResumeLayout(false);
            Signatoriespanel.PerformLayout();
            panel16.ResumeLayout(false);
            panel16.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            panel14.ResumeLayout(false);
            panel14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
