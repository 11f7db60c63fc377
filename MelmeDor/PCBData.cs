using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
using Interpolations.Linear;
using System.Windows.Forms;
using Weldetec.Support;

namespace MelmeDor
{
    /// <summary>
    /// Contain data about PCB.
    /// </summary>
    public class PCBData
    {
        private int count; // Number of recordings in data table.

        private List<Record> dataTable; // Data table with recordings.
        private double[,,,,,] dataArray; // Six-dimensional array for interpolation.

        // List of values in each parameter.
        private List<double> copper_weight_values;
        private List<double> notch_angle_values;
        private List<double> notch_length_values;
        private List<double> notch_width_values;
        private List<double> trace_width_values;
        private List<double> CAG_values;

        // Absolute steps between values in each parameter.
        private double step_copper_weight;
        private double step_notch_angle;
        private double step_notch_length;
        private double step_notch_width;
        private double step_trace_width;
        private double step_CAG;

        // Minimums of each parameter.
        private double min_copper_weight;
        private double min_notch_angle;
        private double min_notch_length;
        private double min_notch_width;
        private double min_trace_width;
        private double min_CAG;

        // Maximums of each parameter.
        private double max_copper_weight;
        private double max_notch_angle;
        private double max_notch_length;
        private double max_notch_width;
        private double max_trace_width;
        private double max_CAG;

        // Number of values in each parameter.
        private int count_copper_weight;
        private int count_notch_angle;
        private int count_notch_length;
        private int count_notch_width;
        private int count_trace_width;
        private int count_CAG;

        /// <summary>
        /// PCBData constructor. Load data from CSV file.
        /// </summary>
        /// <param name="filename"></param>
        public PCBData(String filename)
        {
            dataTable = new List<Record>();

            LoadDataFromCSV(filename); // Load data from CSV file.
        }

        public List<int> GetCopperWeightValues()
        {
            List<int> intValues = new List<int>();

            foreach (double copper_weight in copper_weight_values)
            {
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour, so 2.5 becomes 2.
                intValues.Add(Convert.ToInt32(copper_weight));
            }

            return intValues;
        }

        public double GetMaxNotchWidth()
        { return max_notch_width; }

        public double GetMinNotchWidth()
        { return min_notch_width; }

        public double GetMaxNotchLength()
        { return max_notch_length; }

        public double GetMinNotchLength()
        { return min_notch_length; }

        public double GetMaxTraceWidth()
        { return max_trace_width; }

        public double GetMinTraceWidth()
        { return min_trace_width; }

        public double GetMaxCAG()
        { return max_CAG; }

        /// <summary>
        /// Load data from CSV file.
        /// </summary>
        /// <param name="filename">Filename of CSV file.</param>
        private void LoadDataFromCSV(String filename)
        {
            using (StreamReader reader = new StreamReader(filename)) // Open CSV file.
            {
                // Read parameters names in first row.
                string[] parameterNames = reader.ReadLine().Split(','); // { copper_weight, notch_angle, notch_length, notch_width, trace_width, 20, 25, ... }

                count = 0; // Initialize data count.

                while (!reader.EndOfStream) // Read each line (excluding parameter names) and save data to table.
                {
                    string[] tableValues = reader.ReadLine().Split(','); // { 1, 200, 1, 0.1, 0.1, Cf_20, Cf_25, ... }

                    // Loop through CAG values.
                    for (int i = 5; i < tableValues.Length; i++)
                    {
                        dataTable.Add(new Record
                        {
                            copper_weight = Convert.ToDouble(tableValues[0], CultureInfo.InvariantCulture),
                            notch_angle = Convert.ToDouble(tableValues[1], CultureInfo.InvariantCulture),
                            notch_length = Convert.ToDouble(tableValues[2], CultureInfo.InvariantCulture),
                            notch_width = Convert.ToDouble(tableValues[3], CultureInfo.InvariantCulture),
                            trace_width = Convert.ToDouble(tableValues[4], CultureInfo.InvariantCulture),
                            CAG = Convert.ToDouble(parameterNames[i], CultureInfo.InvariantCulture),
                            Cf = Convert.ToDouble(tableValues[i], CultureInfo.InvariantCulture)
                        });

                        count++;
                    }
                }
            }

            // Sorting must happen before structuring, because the array fill reads dataTable
            // strictly in order and assigns positions purely by sequence.
            sortData(); // Sort table data by parameters.
            structureData(); // Create structured data ("6-dimensional array") for interpolation.

            // Only dataArray and the per-parameter statistics are used after loading, so the flat
            // table is dropped here to free its memory.
            dataTable = null; // Delete data table.
        }

        /// <summary>
        /// Sort table data by parameters.
        /// </summary>
        private void sortData()
        {
            // Order dataTable by CAG, then trace_width, notch_width, notch_length, notch_angle and finally copper_weight.

            dataTable = dataTable.OrderBy(item => item.CAG).ToList();
            // LINQ OrderBy is a stable sort, so each later pass keeps the earlier order among
            // equal keys. The last pass (copper_weight) therefore becomes the primary key and CAG
            // the innermost one. This matches the loop nesting in structureData; reordering these
            // lines changes which Cf lands in which cell.
            dataTable = dataTable.OrderBy(item => item.trace_width).ToList();
            dataTable = dataTable.OrderBy(item => item.notch_width).ToList();
            dataTable = dataTable.OrderBy(item => item.notch_length).ToList();
            dataTable = dataTable.OrderBy(item => item.notch_angle).ToList();
            dataTable = dataTable.OrderBy(item => item.copper_weight).ToList();
        }

        /// <summary>
        /// Create structured data ("6-dimensional array") for interpolation.
        /// </summary>
        private void structureData()
        {
            // Create lists of unique values for each parameter.

            copper_weight_values = dataTable.Select(item => item.copper_weight).Distinct().ToList();
            // Distinct keeps first-occurrence order from the sorted table. Lookups use min, max
            // and step rather than positions in these lists.
            notch_angle_values = dataTable.Select(item => item.notch_angle).Distinct().ToList();
            notch_length_values = dataTable.Select(item => item.notch_length).Distinct().ToList();
            notch_width_values = dataTable.Select(item => item.notch_width).Distinct().ToList();
            trace_width_values = dataTable.Select(item => item.trace_width).Distinct().ToList();
            CAG_values = dataTable.Select(item => item.CAG).Distinct().ToList();

            // Calculate count numbers of parameters.

            count_copper_weight = copper_weight_values.Count();
            count_notch_angle = notch_angle_values.Count();
            count_notch_length = notch_length_values.Count();
            count_notch_width = notch_width_values.Count();
            count_trace_width = trace_width_values.Count();
            count_CAG = CAG_values.Count();

            // Calculate minimums of parameters.

            min_copper_weight = copper_weight_values.Min();
            min_notch_angle = notch_angle_values.Min();
            min_notch_length = notch_length_values.Min();
            min_notch_width = notch_width_values.Min();
            min_trace_width = trace_width_values.Min();
            min_CAG = CAG_values.Min();

            // Calculate maximums of parameters.

            max_copper_weight = copper_weight_values.Max();
            max_notch_angle = notch_angle_values.Max();
            max_notch_length = notch_length_values.Max();
            max_notch_width = notch_width_values.Max();
            max_trace_width = trace_width_values.Max();
            max_CAG = CAG_values.Max();

            // Calculate steps between each parameter value.

            step_copper_weight = (max_copper_weight - min_copper_weight) / (count_copper_weight - 1);
            // Index mapping treats each parameter as evenly spaced from min to max, and each
            // parameter needs at least two distinct values. For example, CAG columns 20, 25 and 30
            // give min 20 and step (30 - 20) / (3 - 1) = 5. With only one value, the step is 0 /
            // 0, which is NaN.
            step_notch_angle = (max_notch_angle - min_notch_angle) / (count_notch_angle - 1);
            step_notch_length = (max_notch_length - min_notch_length) / (count_notch_length - 1);
            step_notch_width = (max_notch_width - min_notch_width) / (count_notch_width - 1);
            step_trace_width = (max_trace_width - min_trace_width) / (count_trace_width - 1);
            step_CAG = (max_CAG - min_CAG) / (count_CAG - 1);

            // Insert values in 6-dimensional array.

            dataArray = new double[count_copper_weight,
                                   count_notch_angle,
                                   count_notch_length,
                                   count_notch_width,
                                   count_trace_width,
                                   count_CAG];

            int z = 0;

            // This fill assumes the table is a complete grid, with every combination of the six
            // parameters present exactly once. Then count equals the product of the six counts. A
            // missing or duplicated combination shifts every later value into the wrong cell or
            // runs past the end of dataTable.
            for (int i = 0; i < count_copper_weight; i++)
                for (int j = 0; j < count_notch_angle; j++)
                    for (int k = 0; k < count_notch_length; k++)
                        for (int l = 0; l < count_notch_width; l++)
                            for (int m = 0; m < count_trace_width; m++)
                                for (int n = 0; n < count_CAG; n++)
                                    dataArray[i, j, k, l, m, n] = dataTable[z++].Cf;

        }

        public double GetInterpolatedValue(double pCopperWeight, double pNotchAngle, double pNotchLength, double pNotchWidth, double pTraceWidth, double pCAG)
        {
            // Translate current data point into 6-dimensional distance.

            double x0 = (pCopperWeight - min_copper_weight) / step_copper_weight;
            // Each coordinate is a fractional grid index. For example, pCAG = 27 with min 20 and
            // step 5 gives x5 = 1.4, between the CAG columns at index 1 and 2.
            double x1 = (pNotchAngle - min_notch_angle) / step_notch_angle;
            double x2 = (pNotchLength - min_notch_length) / step_notch_length;
            double x3 = (pNotchWidth - min_notch_width) / step_notch_width;
            double x4 = (pTraceWidth - min_trace_width) / step_trace_width;
            double x5 = (pCAG - min_CAG) / step_CAG;

            // Calculate value Cf.

            return Interpolation.Interpolate6D(dataArray, new double[] { x0, x1, x2, x3, x4, x5 });
        }
    }

    /// <summary>
    /// Record structure. Match data from CSV file.
    /// </summary>
    struct Record
    {
        public double notch_angle { get; set; }
        public double notch_length { get; set; }
        public double CAG { get; set; }
        public double copper_weight { get; set; }
        public double notch_width { get; set; }
        public double trace_width { get; set; }
        public double Cf { get; set; }
    }
}
