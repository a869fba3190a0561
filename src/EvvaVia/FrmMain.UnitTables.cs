/*
 * Builds the column layouts, row lists and error prompt used by FrmMain, reading the form's Unit
 * to choose resource strings for headings. BuildUnitSystemTable, BuildStyleTable and
 * BuildShortStyleTable each switch over Unit to choose unit suffixes. They append those suffixes
 * to fixed heading prefixes from ResourceStrings and return an empty table with six, five or three
 * string columns. BuildSettingsTable instead returns a one-column list of three rows, or seven
 * when extra rows are requested. ShowErrorAndConfirm calls ResetState, shows the exception in a
 * message box and turns the button pressed into a bool.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EvvaViadll;
using Singletons;

namespace EvvaVia
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// 例外内容を表示して確認する
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>確認結果</returns>
        private bool ShowErrorAndConfirm(Exception ex)
        {
            // ResetState runs before the message box opens, so whatever it changes is already in
            // effect while the user reads the error, whichever button is then pressed.
            ResetState();
            // The box text is the exception's own Message and the caption is a resource string,
            // while the buttons and icon are CoordinateScale lookups cast to the MessageBoxButtons
            // and MessageBoxIcon enums. Changing those lookups changes which buttons the user can
            // choose from. ex must not be null, since reading Message on a null reference throws
            // NullReferenceException.
            DialogResult result = MessageBox.Show(ex.Message, ResourceStrings.Get(5657), (MessageBoxButtons)CoordinateScale.Get(4796), (MessageBoxIcon)CoordinateScale.Get(4800));
            // True when the user pressed the button that goes on (a CoordinateScale lookup).
            return result == (DialogResult)CoordinateScale.Get(4804);
        }

        /// <summary>
        /// 単位系に応じた列を持つテーブルを作成
        /// </summary>
        /// <returns>データテーブル</returns>
        private DataTable BuildUnitSystemTable()
        {
            // The empty initial values never reach a heading, because every case, the default
            // included, assigns all four strings before the table is built.
            string strBoringLengthUnit = "";
            string strBasicSectionLengthUnit = "";
            string strNumberingUnit = "";
            string strPileCutLengthUnit = "";
            // The eight unit systems share four sets of length units and differ mainly in the pile
            // cut unit. For example, NewtonMillimetre and NewtonMetre use the same first three strings but
            // different pile cut strings.
            switch (Unit)
            {
                case UnitSystem.NewtonMillimetre:
                    strBoringLengthUnit = ResourceStrings.Get(6384);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3424);
                    strNumberingUnit = ResourceStrings.Get(6403);
                    strPileCutLengthUnit = ResourceStrings.Get(6420);
                    break;
                case UnitSystem.KiloNewtonMetre:
                    strBoringLengthUnit = ResourceStrings.Get(6441);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3497);
                    strNumberingUnit = ResourceStrings.Get(6460);
                    strPileCutLengthUnit = ResourceStrings.Get(6477);
                    break;
                case UnitSystem.KipInch:
                    strBoringLengthUnit = ResourceStrings.Get(6498);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3557);
                    strNumberingUnit = ResourceStrings.Get(6513);
                    strPileCutLengthUnit = ResourceStrings.Get(6528);
                    break;
                case UnitSystem.KilogramForceCentimetre:
                    strBoringLengthUnit = ResourceStrings.Get(6545);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3615);
                    strNumberingUnit = ResourceStrings.Get(6564);
                    strPileCutLengthUnit = ResourceStrings.Get(6581);
                    break;
                case UnitSystem.NewtonMetre:
                    strBoringLengthUnit = ResourceStrings.Get(6384);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3424);
                    strNumberingUnit = ResourceStrings.Get(6403);
                    strPileCutLengthUnit = ResourceStrings.Get(6600);
                    break;
                case UnitSystem.KiloNewtonMillimetre:
                    strBoringLengthUnit = ResourceStrings.Get(6441);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3497);
                    strNumberingUnit = ResourceStrings.Get(6460);
                    strPileCutLengthUnit = ResourceStrings.Get(6619);
                    break;
                case UnitSystem.KipFoot:
                    strBoringLengthUnit = ResourceStrings.Get(6498);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3557);
                    strNumberingUnit = ResourceStrings.Get(6513);
                    strPileCutLengthUnit = ResourceStrings.Get(6638);
                    break;
                case UnitSystem.KilogramForceMetre:
                    strBoringLengthUnit = ResourceStrings.Get(6545);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3615);
                    strNumberingUnit = ResourceStrings.Get(6564);
                    strPileCutLengthUnit = ResourceStrings.Get(6653);
                    break;
                // An unrecognised unit system falls back to the same strings as KiloNewtonMetre, so the
                // table always gets complete headings.
                default:
                    strBoringLengthUnit = ResourceStrings.Get(6441);
                    strBasicSectionLengthUnit = ResourceStrings.Get(3497);
                    strNumberingUnit = ResourceStrings.Get(6460);
                    strPileCutLengthUnit = ResourceStrings.Get(6477);
                    break;
            }

            // Each Columns.Add(string) creates a string-typed column whose name is the heading, so
            // the table gets six columns and no rows. Column names within a DataTable must be
            // unique, so two headings that came out equal would make Add throw
            // DuplicateNameException.
            DataTable designtable = new DataTable();
            DataColumn designName = designtable.Columns.Add(ResourceStrings.Get(6670));
            // The boring length unit feeds two headings: the second and third columns differ only
            // by their prefixes 6691 and 6702. BuildStyleTable reuses the same two prefixes for
            // its length columns.
            DataColumn designUnit1 = designtable.Columns.Add(ResourceStrings.Get(6691) + strBoringLengthUnit);
            DataColumn designValue1 = designtable.Columns.Add(ResourceStrings.Get(6702) + strBoringLengthUnit);
            DataColumn designUnit2 = designtable.Columns.Add(ResourceStrings.Get(6713) + strBasicSectionLengthUnit);
            DataColumn designValue2 = designtable.Columns.Add(ResourceStrings.Get(6722) + strNumberingUnit);
            // Worked example: with Unit set to KipFoot the last heading is
            // ResourceStrings.Get(6743) + ResourceStrings.Get(6638), while KipInch gives
            // ResourceStrings.Get(6743) + ResourceStrings.Get(6528). The other five headings are
            // identical for the two systems.
            DataColumn designValue3 = designtable.Columns.Add(ResourceStrings.Get(6743) + strPileCutLengthUnit);
            // The table is returned with columns only, so any rows have to be added by the caller.
            return designtable;
        }

        /// <summary>
        /// 単位系に応じた列を持つテーブルを作成
        /// </summary>
        /// <returns>データテーブル</returns>
        private DataTable BuildStyleTable()
        {
            // As in BuildUnitSystemTable, every branch overwrites both strings, so the empty
            // initial values never appear in a heading.
            string strLengthUnit = "";
            string strForceUnit = "";
            // Length units follow the same pattern as BuildUnitSystemTable. The force unit is
            // chosen separately, and KipInch and KipFoot share the same force string.
            switch (Unit)
            {
                case UnitSystem.NewtonMillimetre:
                    strLengthUnit = ResourceStrings.Get(6384);
                    strForceUnit = ResourceStrings.Get(3465);
                    break;
                case UnitSystem.KiloNewtonMetre:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3527);
                    break;
                case UnitSystem.KipInch:
                    strLengthUnit = ResourceStrings.Get(6498);
                    strForceUnit = ResourceStrings.Get(3690);
                    break;
                case UnitSystem.KilogramForceCentimetre:
                    strLengthUnit = ResourceStrings.Get(6545);
                    strForceUnit = ResourceStrings.Get(3645);
                    break;
                case UnitSystem.NewtonMetre:
                    strLengthUnit = ResourceStrings.Get(6384);
                    strForceUnit = ResourceStrings.Get(3660);
                    break;
                case UnitSystem.KiloNewtonMillimetre:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3675);
                    break;
                case UnitSystem.KipFoot:
                    strLengthUnit = ResourceStrings.Get(6498);
                    strForceUnit = ResourceStrings.Get(3690);
                    break;
                case UnitSystem.KilogramForceMetre:
                    strLengthUnit = ResourceStrings.Get(6545);
                    strForceUnit = ResourceStrings.Get(3703);
                    break;
                // An unknown unit system falls back to the KiloNewtonMetre strings, matching the default
                // in the other table builders.
                default:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3527);
                    break;
            }

            // Five columns result: the shared name heading (6670), two length headings with
            // prefixes 6691 and 6702, and two force headings with prefixes 6758 and 6769.
            DataTable styleTable = new DataTable();
            DataColumn styleName = styleTable.Columns.Add(ResourceStrings.Get(6670));
            DataColumn styleColumn1 = styleTable.Columns.Add(ResourceStrings.Get(6691) + strLengthUnit);
            DataColumn styleColumn2 = styleTable.Columns.Add(ResourceStrings.Get(6702) + strLengthUnit);
            // Both force columns take the same strForceUnit. KipInch and KipFoot also share the
            // length string 6498, so those two systems produce identical headings in this table,
            // while NewtonMillimetre and NewtonMetre differ only in their force headings (3465
            // against 3660).
            DataColumn styleColumn3 = styleTable.Columns.Add(ResourceStrings.Get(6758) + strForceUnit);
            DataColumn styleColumn4 = styleTable.Columns.Add(ResourceStrings.Get(6769) + strForceUnit);
            return styleTable;
        }

        /// <summary>
        /// 単位系に応じた列を持つテーブルを作成
        /// </summary>
        /// <returns>データテーブル</returns>
        private DataTable BuildShortStyleTable()
        {
            string strLengthUnit = "";
            string strForceUnit = "";
            // This switch repeats BuildStyleTable's case for case, the default included. A change
            // to the unit strings in one has to be made in the other as well, or the two tables
            // will label the same system differently.
            switch (Unit)
            {
                case UnitSystem.NewtonMillimetre:
                    strLengthUnit = ResourceStrings.Get(6384);
                    strForceUnit = ResourceStrings.Get(3465);
                    break;
                case UnitSystem.KiloNewtonMetre:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3527);
                    break;
                case UnitSystem.KipInch:
                    strLengthUnit = ResourceStrings.Get(6498);
                    strForceUnit = ResourceStrings.Get(3690);
                    break;
                case UnitSystem.KilogramForceCentimetre:
                    strLengthUnit = ResourceStrings.Get(6545);
                    strForceUnit = ResourceStrings.Get(3645);
                    break;
                case UnitSystem.NewtonMetre:
                    strLengthUnit = ResourceStrings.Get(6384);
                    strForceUnit = ResourceStrings.Get(3660);
                    break;
                case UnitSystem.KiloNewtonMillimetre:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3675);
                    break;
                case UnitSystem.KipFoot:
                    strLengthUnit = ResourceStrings.Get(6498);
                    strForceUnit = ResourceStrings.Get(3690);
                    break;
                case UnitSystem.KilogramForceMetre:
                    strLengthUnit = ResourceStrings.Get(6545);
                    strForceUnit = ResourceStrings.Get(3703);
                    break;
                default:
                    strLengthUnit = ResourceStrings.Get(6441);
                    strForceUnit = ResourceStrings.Get(3527);
                    break;
            }

            // Only three columns are built: the name heading plus one length column (prefix 6780)
            // and one force column (prefix 6795). For example, KilogramForceMetre gives the force
            // heading ResourceStrings.Get(6795) + ResourceStrings.Get(3703).
            DataTable styleTable = new DataTable();
            DataColumn styleName = styleTable.Columns.Add(ResourceStrings.Get(6670));
            DataColumn styleColumn1 = styleTable.Columns.Add(ResourceStrings.Get(6780) + strLengthUnit);
            DataColumn styleColumn2 = styleTable.Columns.Add(ResourceStrings.Get(6795) + strForceUnit);
            return styleTable;
        }

        /// <summary>
        /// 一覧用テーブルを作成
        /// </summary>
        /// <param name="withExtraRows">追加行を含めるか</param>
        /// <returns>データテーブル</returns>
        private DataTable BuildSettingsTable(bool withExtraRows)
        {
            // The single column, headed by ResourceStrings.Get(6810), holds the text of every row,
            // so the result is a one-column list.
            DataTable settingTable = new DataTable();
            DataColumn dcList = settingTable.Columns.Add(ResourceStrings.Get(6810));
            // NewRow creates a detached row with the table's schema, and the row only joins the
            // table when it is passed to Rows.Add. Each row's text goes into the column chosen by
            // a CoordinateScale lookup. Because dcList is the only column, every lookup has to
            // select it, or the row indexer throws.
            DataRow drFirst = settingTable.NewRow();
            drFirst[CoordinateScale.Get(4808)] = ResourceStrings.Get(6815);
            DataRow drSecond = settingTable.NewRow();
            drSecond[CoordinateScale.Get(4812)] = ResourceStrings.Get(6874);
            DataRow drThird = settingTable.NewRow();
            drThird[CoordinateScale.Get(4816)] = ResourceStrings.Get(6939);
            // The order of the Rows.Add calls fixes the list order: first, second, third.
            settingTable.Rows.Add(drFirst);
            settingTable.Rows.Add(drSecond);
            settingTable.Rows.Add(drThird);

            // With withExtraRows false the table holds three rows. With true, four more are
            // appended after the first three, which stay unchanged, giving seven.
            if (withExtraRows)
            {
                DataRow drFourth = settingTable.NewRow();
                drFourth[CoordinateScale.Get(4820)] = ResourceStrings.Get(7044);
                DataRow drFifth = settingTable.NewRow();
                drFifth[CoordinateScale.Get(4824)] = ResourceStrings.Get(7101);
                DataRow drSixth = settingTable.NewRow();
                drSixth[CoordinateScale.Get(4828)] = ResourceStrings.Get(7164);
                DataRow drSeventh = settingTable.NewRow();
                drSeventh[CoordinateScale.Get(4832)] = ResourceStrings.Get(7221);
                settingTable.Rows.Add(drFourth);
                settingTable.Rows.Add(drFifth);
                settingTable.Rows.Add(drSixth);
                settingTable.Rows.Add(drSeventh);
            }

            // A new table is built on every call, so edits to a returned table do not carry over
            // into later calls.
            return settingTable;
        }
    }

}
