/*
 * Saves the report as four text files in one folder, writing each line from a format string that
 * StringTable looks up by number. Save calls the writers in a fixed order: measurements,
 * annotations, settings, then sections. Each writer creates the folder if it is missing and opens
 * a new StreamWriter, which replaces any earlier file of that name, so each writer can also be
 * called on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace App
{
public class ReportDocument
{
public List<Group> Sections;
public List<IntervalSpec> Measurements;
public List<Bounds> Annotations;
public string Title;
public double LeftMargin;
public double RightMargin;
public double TopMargin;
public double BottomMargin;
public string Footer;
public double LineSpacing;
public double FontSize;
public double Opacity;
public bool ShowHeader;
public double HeaderHeight;
public double CompactHeaderHeight;
public bool UseExternalStyles;
public List<Point> ExtraRows;
public bool UseCompactLayout;
public double ColumnWidth;
public double ColumnX;
public double ColumnY;
/// <summary>
/// Starts all four lists empty, so a writer with nothing added emits only its fixed lines.
/// </summary>
public ReportDocument()
{
Sections = new List<Group>();
Measurements = new List<IntervalSpec>();
Annotations = new List<Bounds>();
ExtraRows = new List<Point>();
}
public void Save(string folder)
{
WriteMeasurements(folder);
WriteAnnotations(folder);
WriteSettings(folder);
WriteSections(folder);
}
public void WriteSections(string folder)
{
if (!Directory.Exists(folder))
Directory.CreateDirectory(folder);
string fileName = Path.Combine(folder, StringTable.Get(1079));
TextWriter writer = new StreamWriter(fileName);
foreach (Group section in Sections)
{
// Each section is written as a name line, an active-flag line, an opening line, one line per child
// point and a closing line; the closing line uses the same StringTable entry that ends
// WriteSettings.
writer.WriteLine(StringTable.Get(1102), section.Name);
writer.WriteLine(StringTable.Get(1133), section.IsActive);
writer.WriteLine(StringTable.Get(1158));
foreach (Point point in section.Children)
{
writer.WriteLine(StringTable.Get(1179), point.X, point.Y);
}writer.WriteLine(StringTable.Get(1200));
}
writer.Close();
}
public void WriteMeasurements(string folder)
{
if (!Directory.Exists(folder))
Directory.CreateDirectory(folder);
string fileName = Path.Combine(folder, StringTable.Get(1279));
TextWriter writer = new StreamWriter(fileName);
writer.WriteLine(StringTable.Get(1298));
foreach (IntervalSpec measurement in Measurements)
{
// Each interval becomes one line with Start, End, Step and Count in that order.
writer.WriteLine(StringTable.Get(847), measurement.Start, measurement.End, measurement.Step, measurement.Count);
}writer.Close();
}
public void WriteAnnotations(string folder)
{
if (!Directory.Exists(folder))
Directory.CreateDirectory(folder);
string fileName = Path.Combine(folder, StringTable.Get(1335));
TextWriter writer = new StreamWriter(fileName);
writer.WriteLine(StringTable.Get(1356));
foreach (Bounds annotation in Annotations)
{
// Writes only Left and Top, using the same StringTable entry as the point rows in WriteSettings.
writer.WriteLine(StringTable.Get(728), annotation.Left, annotation.Top);
}writer.Close();
}
public void WriteSettings(string folder)
{
if (!Directory.Exists(folder))
Directory.CreateDirectory(folder);
string fileName = Path.Combine(folder, StringTable.Get(1369));
TextWriter writer = new StreamWriter(fileName);
writer.WriteLine(StringTable.Get(1400), Title);
writer.WriteLine(StringTable.Get(1433), LeftMargin);
writer.WriteLine(StringTable.Get(1528), RightMargin);
writer.WriteLine(StringTable.Get(1619), TopMargin);
writer.WriteLine(StringTable.Get(1640), BottomMargin);
writer.WriteLine(StringTable.Get(1705), Footer);
writer.WriteLine(StringTable.Get(1748), LineSpacing);
writer.WriteLine(StringTable.Get(1811), FontSize);
writer.WriteLine(StringTable.Get(1882), Opacity);
// Only one header height is saved: HeaderHeight when ShowHeader is set, otherwise
// CompactHeaderHeight.
if (ShowHeader) {
writer.WriteLine(StringTable.Get(1941), HeaderHeight);
}
else {
writer.WriteLine(StringTable.Get(2006), CompactHeaderHeight);
}
// The compact layout saves one width value; the other layout saves the X and Y position as two
// lines instead.
if (UseCompactLayout) {
writer.WriteLine(StringTable.Get(2049), ColumnWidth);
}
else {
writer.WriteLine(StringTable.Get(2082), ColumnX);
writer.WriteLine(StringTable.Get(2139), ColumnY);
}
List<Point> points;
string header;
// When UseExternalStyles is set, ExtraRows is not written. The rows come from
// CurveModel.GeneratePoints instead, under a different header line.
if (UseExternalStyles) {
points = CurveModel.GeneratePoints();
header = StringTable.Get(2196);
}
else {
points = ExtraRows;
header = StringTable.Get(2251);
}
writer.WriteLine(header);
writer.WriteLine(StringTable.Get(2324));
foreach (Point point in points)
{
writer.WriteLine(StringTable.Get(728), point.X, point.Y);
}writer.WriteLine(StringTable.Get(1200));
writer.Close();
}
}
}
