/*
 * Builds DataTables of per-load section check results for the main form from its Output object.
 * The three private builders share one pattern. Each adds columns captioned from ResourceStrings,
 * then makes one row per entry of Output.loads, pairing that load with Output.loadResults at the
 * same index. Each cell value goes through NimbusProvider.Run and is handed, with the row and a
 * CoordinateScale index, to SingletonHolder082.Invoke before the row is appended. The first
 * builder gates cells on each result's status and puts in strings instead, while the other two
 * fill every cell as it is. With no Output each builder returns one blank row, and on any
 * exception it returns null.
 */
using System.Data;
using System.Windows.Forms;
using PSPMCalc;
using Singletons;

namespace EvvaVia
{
  public partial class FrmMain : Form
  {
    /// <summary>
    /// Status-aware uniaxial table with six captioned columns. Where a value is only written for
    /// certain statuses, the cell gets a string from ResourceStrings instead, so every load still
    /// produces a row even when its result is not shown.
    /// </summary>
    private System.Data.DataTable BuildUniaxialResultTable() {
      try
      {
        DataTable table = new DataTable();
        DataColumn
          column1 = 
            table.Columns.Add(ResourceStrings.Get(5967));
        DataColumn
          column2 = 
            table.Columns.Add(ResourceStrings.Get(5972));
        DataColumn
          column3 = 
            table.Columns.Add(ResourceStrings.Get(5575));
        DataColumn
          column4 = 
            table.Columns.Add(ResourceStrings.Get(5977));
        DataColumn
          column5 = 
            table.Columns.Add(ResourceStrings.Get(5584));
        DataColumn
          column6 = 
            table.Columns.Add(ResourceStrings.Get(5984));
        // The cast to object forces a reference comparison, so no == overload on Output's type
        // takes part. When Output is null the else branch adds one row with no cells set, so
        // callers get the columns plus a single blank row rather than an empty table.
        if ((object)Output != null) {
          // The bound comes from Output.loads alone, yet each pass also reads Output.loadResults
          // at the same index, so the two lists must stay aligned, one result per load and in the
          // same order.
          for (int count =
              Output.loads.Count, index = CoordinateScale.ToInt32(4320); index <
                  count; index += CoordinateScale.ToInt32(4412)) {
            DataRow
              row = 
                table.NewRow();

            // Numeric cells all follow this shape: the value is passed through NimbusProvider.Run
            // with the form as first argument, and SingletonHolder082.Invoke then gets the row, an
            // index from CoordinateScale.ToInt32 and that converted value.
            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4324), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Pu
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4328), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Mu
              )
            );

            // Both cells in this block need two conditions: the status must equal one of two
            // CoordinateScale codes, and ResultProbe on the result must differ from
            // CoordinateScale.GetFlag(4340). If either fails, both cells get the same string. For
            // example, a status matching neither code gets the string even when the ResultProbe
            // test would pass.
            if (((int)Output.loadResults[index].status == 
                    CoordinateScale.ToInt32(4332) 
                      || (int)Output.loadResults[index].status == 
                            CoordinateScale.ToInt32(4336))
                && ResultProbe.Invoke(
                    Output.loadResults[index].result) != CoordinateScale.GetFlag(4340)) {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4348), 
                NimbusProvider.Run(
                  this, 
                  ResultReader.Invoke(
                    Output.loadResults[index].result)
                )
              );

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4352), 
                NimbusProvider.Run(
                  this, 
                  SteelStrainReader.Invoke(
                    Output.loadResults[index].result)
                )
              );
            }
            else {

              // The string from ResourceStrings.Get(5997) is stored directly, without
              // NimbusProvider.Run, unlike the numeric cells.
              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4356), 
                ResourceStrings.Get(5997)
              );

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4360), 
                ResourceStrings.Get(5997));
            }

            // This status test is separate from the one above, so for each row the moment cell and
            // the two cells above are decided on their own and can differ.
            if ((int)Output.loadResults[index].status == 
                    CoordinateScale.ToInt32(4364) 
                      || (int)Output.loadResults[index].status == 
                            CoordinateScale.ToInt32(4368) 
                              || Output.loadResults[index].status ==
                                   CheckStatus.OK) {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4372), 
                NimbusProvider.Run(
                  this, 
                  Output.loadResults[index].result.moment.mx));
            }
            else {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4376), 
                ResourceStrings.Get(5997));
            }

            // The ratio column shows cdRatio only for the listed statuses or CheckStatus.OK. Two
            // other statuses get their own message strings, and every remaining status falls to a
            // general message. Adding a new status value therefore lands in the last branch unless
            // it is handled here.
            if ((int)Output.loadResults[index].status == 
                    CoordinateScale.ToInt32(4380) 
                      || (int)Output.loadResults[index].status == 
                            CoordinateScale.ToInt32(4384) 
                              || Output.loadResults[index].status ==
                                   CheckStatus.OK) {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4388), 
                NimbusProvider.Run(
                  this, 
                  Output.loadResults[index].cdRatio));
            }
            else if ((int)Output.loadResults[index].status == 
                         CoordinateScale.ToInt32(4392)) {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4396), 
                ResourceStrings.Get(6006));
            }
            else if ((int)Output.loadResults[index].status == 
                         CoordinateScale.ToInt32(4400)) {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4404), 
                ResourceStrings.Get(6023));
            }
            else {

              SingletonHolder082.Invoke(
                row, 
                CoordinateScale.ToInt32(4408), 
                ResourceStrings.Get(6042));
            }

            // NewRow only creates a row with this table's columns, and the row becomes part of the
            // table only here, after all its cells are set.
            table.Rows.Add(
              row
            );
          }
        }
        else {

          table.Rows.Add(
            table.NewRow()
          );
        }

        return table;
      }
      catch
      {
        // Any exception while building the columns or rows drops the partial table. Callers must
        // therefore handle null apart from the one-blank-row table returned when Output is null.
        return null;
      }
    }

    /// <summary>
    /// Second uniaxial layout. Its captions 5575 and 5584 are shared with the first builder and the
    /// other four differ. It writes the result values, result.moment.mx and cdRatio for every load
    /// with no status test, so results the first builder would replace with strings show here as
    /// whatever the readers return.
    /// </summary>
    private System.Data.DataTable BuildAlternateUniaxialResultTable() {
      try
      {
        DataTable table = new DataTable();
        DataColumn
          column1 = 
            table.Columns.Add(ResourceStrings.Get(6065));
        DataColumn
          column2 = 
            table.Columns.Add(ResourceStrings.Get(6070));
        DataColumn
          column3 = 
            table.Columns.Add(ResourceStrings.Get(5575));
        DataColumn
          column4 = 
            table.Columns.Add(ResourceStrings.Get(6075));
        DataColumn
          column5 = 
            table.Columns.Add(ResourceStrings.Get(5584));
        DataColumn
          column6 = 
            table.Columns.Add(ResourceStrings.Get(6080));
        if ((object)Output != null) {
          // Start, step and every cell index come from CoordinateScale values of this builder's
          // own, so changing this layout leaves the other two builders unaffected.
          for (int count =
              Output.loads.Count, index = CoordinateScale.ToInt32(4416); index <
                  count; index += CoordinateScale.ToInt32(4444)) {
            DataRow
              row = 
                table.NewRow();

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4420), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Pu
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4424), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Mu
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4428), 
              NimbusProvider.Run(
                this, 
                ResultReader.Invoke(
                  Output.loadResults[index].result)
              )
            );

            // There is no check before reading moment. If result or its moment is null, this read
            // throws and the catch turns the whole table into null.
            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4432), 
              NimbusProvider.Run(
                this, 
                Output.loadResults[index].result.moment.mx));

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4436), 
              NimbusProvider.Run(
                this, 
                SteelStrainReader.Invoke(
                  Output.loadResults[index].result)));

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4440), 
              NimbusProvider.Run(
                this, 
                Output.loadResults[index].cdRatio));

            table.Rows.Add(
              row
            );
          }
        }
        else {

          table.Rows.Add(
            table.NewRow()
          );
        }

        return table;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Biaxial variant with seven columns: axial force, moments about both axes, three result
    /// values and the ratio. It takes the size of the moment vector (moment.resultant) where the
    /// uniaxial builders use moment.mx. Like the alternate builder, it fills every cell with no
    /// status check, and any exception returns null.
    /// </summary>
    private System.Data.DataTable BuildBiaxialResultTable() {
      try
      {
        DataTable table = new DataTable();
        // The first column and the last four reuse the captions of the first uniaxial builder. The
        // two captions 6091 and 6100 are used only by this layout.
        DataColumn
          column1 = 
            table.Columns.Add(ResourceStrings.Get(5967));
        DataColumn
          column2 = 
            table.Columns.Add(ResourceStrings.Get(6091));
        DataColumn
          column3 = 
            table.Columns.Add(ResourceStrings.Get(6100));
        DataColumn
          column4 = 
            table.Columns.Add(ResourceStrings.Get(5575));
        DataColumn
          column5 = 
            table.Columns.Add(ResourceStrings.Get(5977));
        DataColumn
          column6 = 
            table.Columns.Add(ResourceStrings.Get(5584));
        DataColumn
          column7 = 
            table.Columns.Add(ResourceStrings.Get(5984));
        if ((object)Output != null) {
          // As in the uniaxial builders, loads sets the row count and loadResults is read at the
          // same index, so the two lists must stay aligned.
          for (int count =
              Output.loads.Count, index = CoordinateScale.ToInt32(4448); index <
                  count; index += CoordinateScale.ToInt32(4480)) {
            DataRow
              row = 
                table.NewRow();

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4452), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Pu
              )
            );

            // Mu_x and Mu_y fill two separate cells, where the uniaxial builders read a single Mu
            // from the load.
            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4456), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Mu_x
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4460), 
              NimbusProvider.Run(
                this, 
                Output.loads[index].Mu_y
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4464), 
              NimbusProvider.Run(
                this, 
                ResultReader.Invoke(
                  Output.loadResults[index].result)
              )
            );

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4468), 
              NimbusProvider.Run(
                this, 
                Output.loadResults[index].result.moment.resultant));

            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4472), 
              NimbusProvider.Run(
                this, 
                SteelStrainReader.Invoke(
                  Output.loadResults[index].result)));

            // cdRatio is written as a number for every load. For a status the first builder would
            // show as a string, the number appears here as it is.
            SingletonHolder082.Invoke(
              row, 
              CoordinateScale.ToInt32(4476), 
              NimbusProvider.Run(
                this, 
                Output.loadResults[index].cdRatio));

            table.Rows.Add(
              row
            );
          }
        }
        else {

          // Keeps the caption-only case consistent with the other builders: one row with no cells
          // set.
          table.Rows.Add(
            table.NewRow()
          );
        }

        return table;
      }
      catch
      {
        return null;
      }
    }
  }
}
