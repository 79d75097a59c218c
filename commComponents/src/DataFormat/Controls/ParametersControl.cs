using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using commComponents.DataFormat.Formats;

namespace commComponents.DataFormat.Controls
{
    /// <summary>Edits the name/value parameters of a <see cref="UrlEncodedParameters"/> request.</summary>
    public class ParametersControl : UserControl, IDataFormatControl
    {
        private readonly Label titleLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public ParametersControl()
        {
            grid.Columns.Add("name", "Name");
            grid.Columns.Add("value", "Value");
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(grid);
            Controls.Add(titleLabel);
        }

        public void setTitle(string title)
        {
            titleLabel.Text = title;
        }

        private List<Tuple<string, string>> GetParameters()
        {
            // Rows with a blank name are skipped, including the placeholder new row. A missing
            // value becomes "". A cell whose value is not a string counts as empty.
            return grid.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow && !string.IsNullOrWhiteSpace(r.Cells[0].Value as string))
                .Select(r => Tuple.Create((string)r.Cells[0].Value, r.Cells[1].Value as string ?? string.Empty))
                .ToList();
        }

        /// <summary>The address followed by its parameters, one "name=value" a line.</summary>
        public string GetParameterizedAddressOnePerLine(string address)
        {
            List<Tuple<string, string>> parameters = GetParameters();
            if (parameters.Count == 0)
                return address;
            string query = string.Join("&" + Environment.NewLine, parameters.Select(p => p.Item1 + "=" + p.Item2));
            return string.IsNullOrEmpty(address) ? query : address + "?" + Environment.NewLine + query;
        }

        public void Pack(DataFormat df)
        {
            UrlEncodedParameters parameters = df as UrlEncodedParameters;
            if (parameters != null)
                parameters.Parameters = GetParameters();
        }

        public void Unpack(DataFormat df)
        {
            UrlEncodedParameters parameters = df as UrlEncodedParameters;
            if (parameters == null)
                return;
            // Clearing first makes unpacking replace the rows instead of appending to them.
            grid.Rows.Clear();
            foreach (Tuple<string, string> p in parameters.Parameters)
                grid.Rows.Add(p.Item1, p.Item2);
        }
    }
}
