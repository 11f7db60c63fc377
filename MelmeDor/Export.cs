/*
 * Writes a stackup grid and the calculator's inputs and outputs to a PDF file that the user
 * chooses. ToPDF first checks that the grid has rows and asks for a file name. It deletes any file
 * already at that path. It then builds the logo, a title block and a table from the grid before it
 * opens the file. The input and output lines are added after the table. Failures after the delete
 * step are caught and shown in a message box instead of being thrown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using System.IO;
using iTextSharp.text.pdf;

namespace MelmeDor
{
    public static class Export
    {
        /// <summary>
        /// The decimal and int parameters are formatted here with fixed patterns; the string
        /// parameters are printed exactly as given. Each grid row adds exactly five cells, so data
        /// rows line up under the header row only when the grid has five columns.
        /// </summary>
        public static void ToPDF(DataGridView dgw, 
            string device_name, string layer_count, 
            decimal NW, decimal NL, decimal TW, int NA, 
            string device, decimal sensitivity,
            string supply_voltage, string output_dir,
            string input_range, string output_range,
            string qvo, decimal PTt, decimal Pvt, 
            string Cf_min, string Cf_typ, string Cf_max, 
            string Imax_min, string Imax_typ, string Imax_max, 
            string Sens_min, string Sens_typ, string Sens_max)
        {
            // An empty grid produces no dialog and no file, only an info message.
            if (dgw.Rows.Count > 0)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "PDF (*.pdf)|*.pdf";
                saveFileDialog1.FileName = device_name + " PCB Calculator - " + "Exported results.pdf";
                // The dialog starts in the stackups subfolder of the process's current working
                // directory, not the executable's folder.
                saveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory() + @"\stackups";

                bool error = false;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The old file is removed up front. If deletion raises an IOException, the
                    // error flag stops the export and the user sees the exception message.
                    if (File.Exists(saveFileDialog1.FileName))
                    {
                        try
                        {
                            File.Delete(saveFileDialog1.FileName);
                        }
                        catch (IOException ex)
                        {
                            error = true;
                            MessageBox.Show("It wasn't possible to write the data to the disk." + ex.Message);
                        }
                    }

                    // The error flag is set only by a failed delete, so a successful or unneeded
                    // delete lets the export continue.
                    if (!error)
                    {
                        try
                        {
                            // The logo comes from the embedded bitmap resource, handed over as
                            // its image file bytes, and is scaled to 10%.
                            iTextSharp.text.Image logo = 
                                iTextSharp.text.Image.GetInstance(
                                    (byte[])new System.Drawing.ImageConverter().ConvertTo(
                                        MelmeDor.Properties.Resources.weldetec, typeof(byte[])));
                            logo.ScalePercent(10f);

                            iTextSharp.text.Font fontTitle = 
                                FontFactory.GetFont("Helvetica-Bold", 20f);
                            iTextSharp.text.Font fontNormal = 
                                FontFactory.GetFont("Helvetica", 12f);
                            iTextSharp.text.Font fontBoldNormal = 
                                FontFactory.GetFont("Helvetica-Bold", 12f);

                            // The title block is assembled in order: two blank lines, the title, a
                            // newline, the bold "Stackup:" header, then the layer count.
                            iTextSharp.text.Paragraph parag = new iTextSharp.text.Paragraph();

                            Chunk chnkTitle = 
                                new Chunk("Weldetec " + device_name + " PCB Calculator results export" 
                                    + Environment.NewLine, fontTitle);

                            Chunk chnkHeader = new Chunk("Stackup:" + Environment.NewLine, fontBoldNormal);

                            Phrase phraseSpace = new Phrase(Environment.NewLine + Environment.NewLine);
                            Phrase phraseTitle = new Phrase(chnkTitle);
                            Phrase phraseNewLine = new Phrase(Environment.NewLine);
                            Phrase phraseHeader = new Phrase(chnkHeader);
                            Phrase phraseLayers = new Phrase("Layers: " + layer_count, fontNormal);

                            parag.Add(phraseSpace);
                            parag.Add(phraseTitle);
                            parag.Add(phraseNewLine);
                            parag.Add(phraseHeader);
                            parag.Add(phraseLayers);

                            // The table gets one column per grid column, and its first row is made
                            // from the grid's header texts.
                            PdfPTable table = new PdfPTable(dgw.Columns.Count);
                            table.DefaultCell.Padding = 3;
                            table.WidthPercentage = 100;
                            table.HorizontalAlignment = Element.ALIGN_LEFT;
                            table.SpacingBefore = 5;
                            table.SpacingAfter = 20;

                            foreach (DataGridViewColumn col in dgw.Columns)
                            {
                                PdfPCell cell = new PdfPCell(new Phrase(col.HeaderText));
                                table.AddCell(cell);
                            }
                            // Columns 0 to 3 are copied as text. A null cell value makes ToString
                            // throw, and the outer catch reports it.
                            foreach (DataGridViewRow row in dgw.Rows)
                            {
                                table.AddCell(row.Cells[0].Value.ToString());
                                table.AddCell(row.Cells[1].Value.ToString());
                                table.AddCell(row.Cells[2].Value.ToString());
                                table.AddCell(row.Cells[3].Value.ToString());
                                // The fifth column is shown only for copper rows. For example, a
                                // "True" string, as written by StackUp.FillGrid, converts to true
                                // and prints "Yes". Dielectric rows get an empty cell.
                                if ((string)row.Cells[0].Value == "Copper")
                                {
                                    table.AddCell(Convert.ToBoolean(row.Cells[4].Value) ? "Yes" : "No");
                                }
                                else
                                {
                                    table.AddCell(string.Empty);
                                }
                            }


                            // The file is opened only after the logo, paragraph and table are
                            // built. A failure while building them therefore leaves no new file,
                            // although any old one was already deleted.
                            using (FileStream stream = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                            {
                                // A4 page with 40-point margins on all four sides.
                                Document pdfDoc = new Document(PageSize.A4, 40f, 40f, 40f, 40f);
                                // The writer must be attached before Open is called, so the
                                // content added afterwards is written to this stream.
                                PdfWriter.GetInstance(pdfDoc, stream);
                                pdfDoc.Open();

                                pdfDoc.Add(logo);
                                pdfDoc.Add(parag);
                                pdfDoc.Add(table);

                                pdfDoc.Add(new Paragraph("Inputs:", fontBoldNormal));
                                pdfDoc.Add(new Paragraph("Device = " + device));
                                pdfDoc.Add(new Paragraph(Environment.NewLine + "Device Parameters:"));
                                // One decimal place: a sensitivity of 13.33 prints as "13.3".
                                pdfDoc.Add(new Paragraph(string.Format("Sensitivity = {0:0.0} mV/G", sensitivity)));
                                pdfDoc.Add(new Paragraph("Supply Voltge = " + supply_voltage));
                                pdfDoc.Add(new Paragraph("Output Directionality = " + output_dir));
                                pdfDoc.Add(new Paragraph("Differential Mag. Input Range = " + input_range));
                                pdfDoc.Add(new Paragraph("Output Voltage Range = " + output_range));
                                pdfDoc.Add(new Paragraph("Quiescent Output voltage = " + qvo));

                                pdfDoc.Add(new Paragraph(Environment.NewLine));
                                // Notch sizes keep two decimals, for example 1.234 becomes "1.23".
                                pdfDoc.Add(new Paragraph(string.Format("Notch Width = {0:0.00} mm", NW)));
                                pdfDoc.Add(new Paragraph(string.Format("Notch Length = {0:0.00} mm", NL)));
                                // The trace width and notch angle are rounded to whole numbers,
                                // for example a trace width of 1.6 prints as "2 mm".
                                pdfDoc.Add(new Paragraph(string.Format("Trace Width = {0:0} mm", TW)));
                                pdfDoc.Add(new Paragraph(string.Format("Notch Angle = {0:0}°", NA)));
                                // The tolerances are printed as whole numbers with a ± sign, so a
                                // value of 10 prints as "±10%".
                                pdfDoc.Add(new Paragraph(string.Format("PCB Thickness tolerance = ±{0:0}%", PTt)));
                                pdfDoc.Add(new Paragraph(string.Format("Package vertical tolerance = ±{0:0} µm", Pvt)));

                                pdfDoc.Add(new Paragraph(Environment.NewLine + "Outputs:", fontBoldNormal));
                                pdfDoc.Add(new Paragraph("Coupling Factor (min) = " + Cf_min + " mG/A"));
                                pdfDoc.Add(new Paragraph("Coupling Factor (typ) = " + Cf_typ + " mG/A"));
                                pdfDoc.Add(new Paragraph("Coupling Factor (max) = " + Cf_max + " mG/A"));
                                pdfDoc.Add(new Paragraph("Maximum Measurable Current (min) = " + Imax_min + " A"));
                                pdfDoc.Add(new Paragraph("Maximum Measurable Current (typ) = " + Imax_typ + " A"));
                                pdfDoc.Add(new Paragraph("Maximum Measurable Current (max) = " + Imax_max + " A"));
                                pdfDoc.Add(new Paragraph("Full System Sensitivity (min) = " + Sens_min + " mV/A"));
                                pdfDoc.Add(new Paragraph("Full System Sensitivity (typ) = " + Sens_typ + " mV/A"));
                                pdfDoc.Add(new Paragraph("Full System Sensitivity (max) = " + Sens_max + " mV/A"));

                                // Closing the document finishes the PDF structure in the stream
                                // before the using block disposes the stream.
                                pdfDoc.Close();
                                stream.Close();
                            }

                            // Success is reported only after the using block has completed without
                            // an exception.
                            MessageBox.Show("Data Exported Successfully !!!", "Info");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error :" + ex.Message);
                        }
                    }
                }

            }
            else
            {
                MessageBox.Show("No Record To Export !!!", "Info");
            }
        }
    }
}
