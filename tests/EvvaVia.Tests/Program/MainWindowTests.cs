/*
 * Checks that each job menu item's Click event holds exactly one handler with the expected method
 * name, and that only the first canvas is enabled. ClickHandler gets the item from its private
 * field, finds the Click event key as the single static non-public ToolStripItem field whose name
 * contains Click but not Double, and looks that key up in the component's Events list.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvaVia;
using Xunit;

namespace EvvaVia.Tests.Program
{
    public class MainWindowTests
    {
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void JobCommandsAreWiredToTheirHandlers()
        {
            using (FrmMain form = new FrmMain())
            {
                Assert.Equal("cmdOpenFile_Event", ClickHandler(form, "openProjectItem"));
                Assert.Equal("cmdSaveFile_Event", ClickHandler(form, "saveProjectItem"));
                Assert.Equal("OnMaterialMenuClick", ClickHandler(form, "materialItem"));
                Assert.Equal("OpenStrand", ClickHandler(form, "settingsItem"));
                Assert.Equal("OnResistanceFactorsMenuClick", ClickHandler(form, "resistanceItem"));
                Assert.Equal("OnLoadsMenuClick", ClickHandler(form, "loadsItem"));
                Assert.Equal("OpenSlenderness", ClickHandler(form, "optionsItem"));
                Assert.Equal("OnAnalyzeClick", ClickHandler(form, "runAnalysisItem"));
                Assert.Equal("OpenPlotDiagram", ClickHandler(form, "viewResultsItem"));
                Assert.Equal("OnExportResultsClick", ClickHandler(form, "dataExportItem"));
                Assert.Equal("cmdPrint_Event", ClickHandler(form, "printItem"));
                Assert.True(form.cadControl1.Enable);
                Assert.False(form.cadControl2.Enable);
            }
        }

        private static string ClickHandler(FrmMain form, string field)
        {
            ToolStripItem item = (ToolStripItem)typeof(FrmMain).GetField(field, Instance).GetValue(form);
            // Single throws if the name filter matches no field or more than one.
            object key = typeof(ToolStripItem).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .Single(f => f.Name.Contains("Click") && !f.Name.Contains("Double")).GetValue(null);
            EventHandlerList events = (EventHandlerList)typeof(Component).GetProperty("Events", Instance).GetValue(item);
            // Single also throws when the item has no handler or several, so an extra subscription
            // fails the test.
            return events[key].GetInvocationList().Single().Method.Name;
        }
    }
}
