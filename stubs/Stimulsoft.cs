// Stand-in for the Stimulsoft report renderer (commercial, not served here): a small working replacement written
// from this program's calls. Templates (.mrt) are its own XML:
//   <StiReport><Page Height=".."><DataBand DataSourceName="dt" Height=".."><Column Name=".." Caption=".." /></DataBand></Page></StiReport>
// A data band lists the registered table of that name (RegData, by TableName); ExportDocument writes it as an
// Excel 2003 XML spreadsheet (opened by Excel and LibreOffice as .xls).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report
{
    public enum StiExportFormat { Excel }

    public static class StiOptions
    {
        public static class Designer
        {
            /// <summary>
            /// Nothing in this stub reads these designer options, unlike Stimulsoft, where they
            /// change how its designer behaves.
            /// </summary>
            public static bool DontAskSaveReport, DontSaveDesignerConfig, AllowSaveStandaloneReport = true, CodeTabVisible = true, HtmlPreviewReportVisible = true;
            public static string DesignerTitleText = "Report designer";
        }
    }

    public class StiReport
    {
        public List<StiPage> Pages = new List<StiPage> { new StiPage() };
        readonly List<DataTable> data = new List<DataTable>();
        List<KeyValuePair<StiDataBand, DataTable>> rendered;

        static string Local(string path) { return path.Replace('\\', Path.DirectorySeparatorChar); }

        public void Load(string path)
        {
            var x = XDocument.Load(Local(path)).Root;
            Pages = x.Elements("Page").Select(p => new StiPage
            {
                Height = (double?)p.Attribute("Height") ?? 29.7,
                Components = p.Elements("DataBand").Select(b => (StiComponent)new StiDataBand
                {
                    DataSourceName = (string)b.Attribute("DataSourceName"),
                    Height = (double?)b.Attribute("Height") ?? 1,
                    Columns = b.Elements("Column").Select(c => new StiDataColumn((string)c.Attribute("Name"), (string)c.Attribute("Caption"))).ToList()
                }).ToList()
            }).ToList();
            rendered = null;
        }

        public void Save(string path)
        {
            path = Local(path);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            new XDocument(new XElement("StiReport", Pages.Select(p => new XElement("Page", new XAttribute("Height", p.Height),
                p.Components.OfType<StiDataBand>().Select(b => new XElement("DataBand", new XAttribute("DataSourceName", b.DataSourceName ?? ""),
                    new XAttribute("Height", b.Height), b.Columns.Select(c => new XElement("Column", new XAttribute("Name", c.Name), new XAttribute("Caption", c.Caption))))))))).Save(path);
        }

        public void RegData(DataTable dt)
        {
            data.RemoveAll(d => string.Equals(d.TableName, dt.TableName, StringComparison.OrdinalIgnoreCase));
            data.Add(dt);
            rendered = null;
        }

        // Pairs each data band with its registered table; a band naming no registered table is an error.
        public void Render(bool showProgress)
        {
            // The showProgress argument is ignored in this stub, while Stimulsoft shows a progress
            // window when it is true.
            rendered = new List<KeyValuePair<StiDataBand, DataTable>>();
            foreach (var band in Pages.SelectMany(p => p.Components).OfType<StiDataBand>())
            {
                var dt = data.FirstOrDefault(d => string.Equals(d.TableName, band.DataSourceName, StringComparison.OrdinalIgnoreCase));
                if (dt == null) throw new InvalidOperationException("Data source '" + band.DataSourceName + "' is not registered.");
                rendered.Add(new KeyValuePair<StiDataBand, DataTable>(band, dt.Copy()));
            }
        }

        List<StiDataColumn> ColumnsOf(StiDataBand band, DataTable dt)
        {
            return band.Columns.Count > 0 ? band.Columns.Where(c => dt.Columns.Contains(c.Name)).ToList()
                : dt.Columns.Cast<DataColumn>().Select(c => new StiDataColumn(c.ColumnName, c.Caption)).ToList();
        }

        /// <summary>
        /// The format argument is ignored in this stub, unlike Stimulsoft, which picks the export
        /// by it; every export here is the same XML workbook.
        /// </summary>
        public void ExportDocument(StiExportFormat format, string path)
        {
            if (rendered == null) Render(false);
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet", xl = "urn:schemas-microsoft-com:office:excel";
            var book = new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss), new XAttribute("xmlns", ss.NamespaceName));
            int n = 0;
            foreach (var r in rendered)
            {
                var cols = ColumnsOf(r.Key, r.Value);
                var table = new XElement(ss + "Table", new XElement(ss + "Row", cols.Select(c => new XElement(ss + "Cell", new XElement(ss + "Data", new XAttribute(ss + "Type", "String"), c.Caption)))));
                foreach (DataRow row in r.Value.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    table.Add(new XElement(ss + "Row", cols.Select(c =>
                    {
                        object v = row[c.Name];
                        bool num = v is decimal || v is double || v is float || v is int || v is long || v is short;
                        return new XElement(ss + "Cell", v == DBNull.Value ? null : new XElement(ss + "Data", new XAttribute(ss + "Type", num ? "Number" : "String"),
                            num ? Convert.ToString(v, CultureInfo.InvariantCulture) : Convert.ToString(v)));
                    })));
                }
                book.Add(new XElement(ss + "Worksheet", new XAttribute(ss + "Name", r.Key.DataSourceName + (++n > 1 ? " " + n : "")), table,
                    new XElement(xl + "WorksheetOptions", new XElement(xl + "DisplayRightToLeft"))));
            }
            path = Local(path);
            new XDocument(new XDeclaration("1.0", "utf-8", null), new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), book).Save(path);
        }

        // Preview: each data band's rows in a read-only grid.
        public void Show()
        {
            if (rendered == null) Render(false);
            using (var f = new Form { Text = "Preview", Width = 800, Height = 500, RightToLeft = RightToLeft.Yes })
            {
                foreach (var r in rendered)
                {
                    var g = new DataGridView { Dock = DockStyle.Top, Height = 450 / Math.Max(1, rendered.Count), ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
                    foreach (var c in ColumnsOf(r.Key, r.Value)) g.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = c.Name, HeaderText = c.Caption });
                    g.DataSource = r.Value;
                    f.Controls.Add(g);
                }
                f.ShowDialog();
            }
        }

        // No designer here: the report is shown as it would print.
        public void Design()
        {
            Show();
            rendered = null;
        }
    }
}

namespace Stimulsoft.Report.Components
{
    public class StiComponent { public double Height { get; set; } }

    public class StiDataColumn
    {
        public string Name, Caption;
        public StiDataColumn(string name, string caption) { Name = name; Caption = string.IsNullOrEmpty(caption) ? name : caption; }
    }

    public class StiDataBand : StiComponent
    {
        public string DataSourceName { get; set; }
        public List<StiDataColumn> Columns = new List<StiDataColumn>();
    }

    public class StiPage
    {
        public double Height { get; set; } = 29.7;
        public List<StiComponent> Components { get; set; } = new List<StiComponent>();
    }
}
